/*
 * Reads and writes key=value settings grouped under [section] headers in a text file, rereading
 * the whole file on every call. Each public call goes through ReadLines, then FindSection and
 * FindKey, which match section and key names case-insensitively. A write rewrites the whole file
 * as UTF-8 without a byte-order mark. A missing file reads as empty, and a write then creates it.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace FenvoVel
{
    /// <summary>
    /// INI文件读写: [section] 下的 key=value
    /// </summary>
    public static class Profile
    {
        /// <summary>
        /// Returns the text after the first '=' of the matching line, trimmed, or an empty string
        /// when the section or key is absent; for example, the line "Port = COM3 " gives "COM3".
        /// </summary>
        public static string ReadStringValue(string section, string key, string path)
        {
            List<string> lines = ReadLines(path);
            int index = FindKey(lines, section, key);
            if (index < 0)
                return "";
            string line = lines[index];
            return line.Substring(line.IndexOf('=') + 1).Trim();
        }

        /// <summary>
        /// A missing key, an empty value and non-numeric text all give 0, because TryParse leaves
        /// value at 0 when it fails.
        /// </summary>
        public static int ReadIntValue(string section, string key, string path)
        {
            int value;
            int.TryParse(ReadStringValue(section, key, path), out value);
            return value;
        }

        public static void WriteStringValue(string section, string key, string value, string path)
        {
            List<string> lines = ReadLines(path);
            int index = FindKey(lines, section, key);
            if (index >= 0)
            {
                // An existing line is replaced in place and rewritten with the caller's spelling
                // of the key and no spaces around '='.
                lines[index] = key + "=" + value;
            }
            else
            {
                int start = FindSection(lines, section);
                if (start < 0)
                {
                    // A section that is not found is appended at the end of the file, and the new
                    // key then follows it directly.
                    lines.Add("[" + section + "]");
                    start = lines.Count - 1;
                }
                // A new key goes at the end of its section. end first runs to the next line
                // starting with '[' or to the end of the file, then backs up over trailing blank
                // lines so the entry lands before the blank gap. For lines [A], x=1, "", [B] and
                // section A, end stops at 3, backs up to 2, and the key is inserted at index 2.
                int end = start + 1;
                while (end < lines.Count && !lines[end].Trim().StartsWith("["))
                    end++;
                while (end > start + 1 && lines[end - 1].Trim() == "")
                    end--;
                lines.Insert(end, key + "=" + value);
            }
            File.WriteAllLines(path, lines.ToArray(), new UTF8Encoding(false));
        }

        public static void WriteIntValue(string section, string key, int value, string path)
        {
            WriteStringValue(section, key, value.ToString(), path);
        }

        private static List<string> ReadLines(string path)
        {
            return File.Exists(path) ? new List<string>(File.ReadAllLines(path)) : new List<string>();
        }

        private static int FindSection(List<string> lines, string section)
        {
            for (int i = 0; i < lines.Count; i++)
            {
                if (string.Equals(lines[i].Trim(), "[" + section + "]", System.StringComparison.OrdinalIgnoreCase))
                    return i;
            }
            return -1;
        }

        private static int FindKey(List<string> lines, string section, string key)
        {
            int start = FindSection(lines, section);
            if (start < 0)
                return -1;
            // The scan stops at the next line starting with '[', so a key in a later section is
            // never matched. Lines with no '=', or with '=' as their first character, are skipped.
            for (int i = start + 1; i < lines.Count && !lines[i].Trim().StartsWith("["); i++)
            {
                int eq = lines[i].IndexOf('=');
                if (eq > 0 && string.Equals(lines[i].Substring(0, eq).Trim(), key, System.StringComparison.OrdinalIgnoreCase))
                    return i;
            }
            return -1;
        }
    }
}
