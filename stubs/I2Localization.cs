// Stand-in for I2 Localization: the current language, the terms' translations read from the game's
// language file (Resources/I2Languages.tsv: a header "Key" and the languages, then a term a line,
// tab-separated), and the language-change event. The chosen language is kept for the next run in
// i2language.json beside the saves. Not I2's code.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;

namespace I2.Loc
{
    public delegate void OnLocalizeCallback();

    public static class LocalizationManager
    {
        static string[] languages;
        static Dictionary<string, string[]> terms;
        static readonly SaveFile<string> chosen = new SaveFile<string>("i2language.json");

        public static event OnLocalizeCallback OnLocalizeEvent;

        static void Read()
        {
            if (terms != null) return;
            var lines = File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "Resources", "I2Languages.tsv"));
            languages = lines[0].Split('\t').Skip(1).ToArray();
            terms = lines.Skip(1).Where(l => l.Trim() != "").Select(l => l.Split('\t'))
                .ToDictionary(cols => cols[0], cols => cols.Skip(1).ToArray());
        }

        internal static void Clear()
        {
            chosen.Forget();
            OnLocalizeEvent = null;
        }

        /// <summary>The language the game shows, kept across runs; the file's first one until another is set.</summary>
        public static string CurrentLanguage
        {
            get { Read(); return chosen.Values.TryGetValue("CurrentLanguage", out var language) ? language : languages[0]; }
            set
            {
                Read();
                chosen.Values["CurrentLanguage"] = value;
                chosen.Write();
                OnLocalizeEvent?.Invoke();
            }
        }

        /// <summary>The term's text in the current language, null when the term is missing.</summary>
        public static string GetTermTranslation(string Term)
        {
            Read();
            int column = Array.IndexOf(languages, CurrentLanguage);
            if (Term == null || column < 0 || !terms.TryGetValue(Term, out var texts) || column >= texts.Length) return null;
            return texts[column];
        }
    }
}
