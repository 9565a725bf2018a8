// Stand-in for Unity's PlayerPrefs: string entries kept in a text file, one "key=value" a line.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
    /// <summary>
    /// The file is env PLAYERPREFS_PATH (read at each call), else PlayerPrefs.txt in the current folder.
    /// Each line is key=value, both escaped: '\' as \\, control characters and surrogates as \uXXXX,
    /// and '=' in a key as \u003D, so any string survives. A change is written at once.
    /// </summary>
    public static class PlayerPrefs
    {
        static string FilePath => Environment.GetEnvironmentVariable("PLAYERPREFS_PATH") is { Length: > 0 } p ? p : "PlayerPrefs.txt";

        public static bool HasKey(string key) => Load().ContainsKey(key);

        public static string GetString(string key) => Load().TryGetValue(key, out var value) ? value : "";

        public static void SetString(string key, string value)
        {
            var entries = Load();
            entries[key] = value ?? "";
            var sb = new StringBuilder();
            foreach (var e in entries) sb.Append(Escape(e.Key, true)).Append('=').Append(Escape(e.Value, false)).Append('\n');
            File.WriteAllText(FilePath, sb.ToString());
        }

        static Dictionary<string, string> Load()
        {
            var entries = new Dictionary<string, string>();
            if (!File.Exists(FilePath)) return entries;
            foreach (var line in File.ReadAllLines(FilePath))
            {
                int eq = line.IndexOf('=');
                if (eq >= 0) entries[Unescape(line.Substring(0, eq))] = Unescape(line.Substring(eq + 1));
            }
            return entries;
        }

        static string Escape(string s, bool key)
        {
            var sb = new StringBuilder();
            foreach (char c in s)
            {
                if (c == '\\') sb.Append("\\\\");
                else if (c < ' ' || char.IsSurrogate(c) || (key && c == '=')) sb.Append("\\u").Append(((int)c).ToString("X4"));
                else sb.Append(c);
            }
            return sb.ToString();
        }

        static string Unescape(string s)
        {
            var sb = new StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] != '\\' || i + 1 >= s.Length) sb.Append(s[i]);
                else if (s[i + 1] == 'u' && i + 5 < s.Length && int.TryParse(s.AsSpan(i + 2, 4), System.Globalization.NumberStyles.AllowHexSpecifier, null, out int c)) { sb.Append((char)c); i += 5; }
                else sb.Append(s[++i]);
            }
            return sb.ToString();
        }
    }
}
