using System;
using System.Collections.Generic;
using System.IO;

namespace Code
{
    /// <summary>
    /// An INI file of [SECTION] headers and KEY=value lines. Section and key names match without
    /// regard to case, and values are read without surrounding blanks.
    /// </summary>
    public class INI_File
    {
        public string FilePath { get; private set; }

        public INI_File(string filePath)
        {
            FilePath = filePath;
        }

        /// <summary>
        /// Gives "" when the file, the section or the key is absent.
        /// </summary>
        public string Read(string section, string key)
        {
            if (!File.Exists(FilePath))
            {
                return "";
            }
            List<string> lines = new List<string>(File.ReadAllLines(FilePath));
            int insertAt;
            int index = FindKey(lines, section, key, out insertAt);
            return index < 0 ? "" : lines[index].Substring(lines[index].IndexOf('=') + 1).Trim();
        }

        /// <summary>
        /// Sets the key, creating the file, the section or the key where missing.
        /// </summary>
        public void Write(string section, string key, string value)
        {
            List<string> lines = File.Exists(FilePath) ? new List<string>(File.ReadAllLines(FilePath)) : new List<string>();
            int insertAt;
            int index = FindKey(lines, section, key, out insertAt);
            if (index >= 0)
            {
                lines[index] = key + "=" + value;
            }
            else if (insertAt >= 0)
            {
                lines.Insert(insertAt, key + "=" + value);
            }
            else
            {
                lines.Add("[" + section + "]");
                lines.Add(key + "=" + value);
            }
            File.WriteAllLines(FilePath, lines);
        }

        /// <summary>
        /// Gives the line of the key within the section, or -1. insertAt is the line after the
        /// section's last entry, where a missing key goes, or -1 when the section is missing.
        /// </summary>
        static int FindKey(List<string> lines, string section, string key, out int insertAt)
        {
            insertAt = -1;
            bool inSection = false;
            for (int i = 0; i < lines.Count; i++)
            {
                string line = lines[i].Trim();
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    inSection = string.Equals(line.Substring(1, line.Length - 2).Trim(), section, StringComparison.OrdinalIgnoreCase);
                    if (inSection)
                    {
                        insertAt = i + 1;
                    }
                    continue;
                }
                if (!inSection || line.Length == 0)
                {
                    continue;
                }
                insertAt = i + 1;
                int equals = line.IndexOf('=');
                if (equals > 0 && string.Equals(line.Substring(0, equals).Trim(), key, StringComparison.OrdinalIgnoreCase))
                {
                    return i;
                }
            }
            return -1;
        }
    }
}
