using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace F210_
{
    /// <summary>
    /// INI 文件读写 ([section] 下 key=value), 以 UTF-8 (无 BOM) 保存
    /// </summary>
    public static class INIOperate
    {
        private static readonly Encoding utf8 = new UTF8Encoding(false);

        // 写入一个键值; 文件, 节或键不存在时新建
        public static void INIWriteValue(string path, string section, string key, string value)
        {
            List<string> lines = File.Exists(path) ? new List<string>(File.ReadAllLines(path, Encoding.UTF8)) : new List<string>();
            int start = FindSection(lines, section);
            if (start < 0)
            {
                lines.Add("[" + section + "]");
                lines.Add(key + "=" + value);
            }
            else
            {
                int i = start + 1;
                int insertAt = i;
                // A section ends at the next line whose first non-blank character is '['.
                for (; i < lines.Count && !lines[i].TrimStart().StartsWith("["); i++)
                {
                    if (lines[i].Trim().Length > 0)
                    {
                        // A new key goes after the last non-blank line of the section, so blank
                        // lines before the next section stay where they are.
                        insertAt = i + 1;
                    }
                    int eq = lines[i].IndexOf('=');
                    // Keys are compared trimmed and case-sensitively. Lines beginning with '=' are
                    // skipped, and only the first matching line in the section is replaced.
                    if (eq > 0 && lines[i].Substring(0, eq).Trim() == key)
                    {
                        lines[i] = key + "=" + value;
                        File.WriteAllLines(path, lines.ToArray(), utf8);
                        return;
                    }
                }
                lines.Insert(insertAt, key + "=" + value);
            }
            File.WriteAllLines(path, lines.ToArray(), utf8);
        }

        // 读取一个键值; 没有时返回 def
        public static string INIGetStringValue(string path, string section, string key, string def)
        {
            if (!File.Exists(path))
            {
                return def;
            }
            List<string> lines = new List<string>(File.ReadAllLines(path, Encoding.UTF8));
            int start = FindSection(lines, section);
            if (start < 0)
            {
                return def;
            }
            for (int i = start + 1; i < lines.Count && !lines[i].TrimStart().StartsWith("["); i++)
            {
                int eq = lines[i].IndexOf('=');
                if (eq > 0 && lines[i].Substring(0, eq).Trim() == key)
                {
                    // The value is everything after the first '=', trimmed. An empty value returns
                    // "" rather than def.
                    return lines[i].Substring(eq + 1).Trim();
                }
            }
            return def;
        }

        private static int FindSection(List<string> lines, string section)
        {
            for (int i = 0; i < lines.Count; i++)
            {
                // Section names match exactly, case-sensitively, and the first occurrence wins.
                if (lines[i].Trim() == "[" + section + "]")
                {
                    return i;
                }
            }
            return -1;
        }
    }
}
