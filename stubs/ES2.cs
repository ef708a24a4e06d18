// Stand-in for Easy Save 2: values kept under keys in a file in Application.persistentDataPath
// (es2.json), read back by a later run. Bools, ints, lists of strings and lists of sprites, a
// sprite kept by its name. Not Easy Save's code.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using UnityEngine;

public static class ES2
{
    static Dictionary<string, JsonElement> values;
    static string Path_ => Path.Combine(Application.persistentDataPath, "es2.json");

    static Dictionary<string, JsonElement> Values => values ??= File.Exists(Path_)
        ? JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(Path_))
        : new Dictionary<string, JsonElement>();

    internal static void Forget() => values = null;

    static void Put(string key, object value)
    {
        Values[key] = JsonSerializer.SerializeToElement(value);
        File.WriteAllText(Path_, JsonSerializer.Serialize(Values));
    }

    public static void Save(bool value, string key) => Put(key, value);
    public static void Save(int value, string key) => Put(key, value);
    public static void Save(List<string> value, string key) => Put(key, value);
    public static void Save(List<Sprite> value, string key) => Put(key, value.Select(s => s == null ? null : s.name).ToList());

    public static bool Exists(string key) => Values.ContainsKey(key);

    public static T Load<T>(string key) => Values[key].Deserialize<T>();

    /// <summary>A new list each call; a sprite comes back as the game's sprite of that name.</summary>
    public static List<T> LoadList<T>(string key)
    {
        if (typeof(T) == typeof(Sprite))
            return Values[key].Deserialize<List<string>>()
                .Select(n => (T)(object)(n == null ? null : Resources.Load<Sprite>(n) ?? new Sprite { name = n })).ToList();
        return Values[key].Deserialize<List<T>>();
    }
}
