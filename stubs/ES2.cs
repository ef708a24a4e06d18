// Stand-in for Easy Save 2: values kept under keys in a file in Application.persistentDataPath
// (es2.json), read back by a later run. Bools, ints, lists of strings and lists of sprites, a
// sprite kept by its name. Not Easy Save's code.
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using UnityEngine;

public static class ES2
{
    static readonly SaveFile<JsonElement> file = new SaveFile<JsonElement>("es2.json");
    static Dictionary<string, JsonElement> Values => file.Values;

    internal static void Forget() => file.Forget();

    static void Put(string key, object value)
    {
        Values[key] = JsonSerializer.SerializeToElement(value);
        file.Write();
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
