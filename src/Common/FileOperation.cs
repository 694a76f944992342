/*
 * Every call loads the whole file again and every write rewrites all of it, so nothing is cached
 * between calls. FindSection returns the first matching header, and FindKey scans only from there
 * to the next header, so a lookup uses the first section and the first key of a given name. The
 * integer and hex readers parse what File_ReadString returns, and the chip helpers read fixed keys
 * of the IniCommon tables through it.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace JS_Visual_Programmer.Common
{
    /// <summary>
    /// Profile (INI) file access with the Windows profile rules, in managed code: "[section]" and
    /// "key=value" lines, names compared without case. A missing file, section or key reads as ""
    /// or 0, and a write creates what is missing and keeps the rest of the file.
    /// </summary>
    public class FileOperation
    {
        public string File_ReadString(string section, string key, string path)
        {
            string[] lines = ReadLines(path);
            // A missing section gives -1, which FindKey passes straight through, so a missing
            // section and a missing key both end in the empty result.
            int keyLine = FindKey(lines, FindSection(lines, section), key);
            if (keyLine < 0)
            {
                return "";
            }
            // The value is everything after the first '=', trimmed, so the line "a = b=c " reads
            // as "b=c".
            return lines[keyLine].Substring(lines[keyLine].IndexOf('=') + 1).Trim();
        }

        public void File_WriteString(string section, string key, string value, string path)
        {
            List<string> lines = new List<string>(ReadLines(path));
            int sectionLine = FindSection(lines.ToArray(), section);
            if (sectionLine < 0)
            {
                // A missing section is appended at the end of the file together with its key.
                lines.Add("[" + section + "]");
                lines.Add(key + "=" + value);
            }
            else
            {
                int keyLine = FindKey(lines.ToArray(), sectionLine, key);
                if (keyLine >= 0)
                {
                    // The whole line is replaced, so any spacing around the old name or value is
                    // lost.
                    lines[keyLine] = key + "=" + value;
                }
                else
                {
                    // New keys go after the last non-empty line of the section.
                    int end = sectionLine + 1;
                    for (int i = sectionLine + 1; i < lines.Count && !IsSection(lines[i]); i++)
                    {
                        if (lines[i].Trim().Length != 0)
                        {
                            end = i + 1;
                        }
                    }
                    // For the lines [a], x=1, an empty line and [b], end becomes 2, so the key
                    // lands after x=1 and the empty line stays before [b].
                    lines.Insert(end, key + "=" + value);
                }
            }
            File.WriteAllLines(path, lines.ToArray());
        }

        public int File_ReadInteger(string section, string key, string path)
        {
            int value;
            // Parsing uses the current culture and fails on hex text, on non-numbers and on values
            // outside int's range, and each of these reads as 0.
            if (int.TryParse(File_ReadString(section, key, path), out value))
            {
                return value;
            }
            return 0;
        }

        public void File_WriteInteger(string section, string key, ulong value, string path)
        {
            File_WriteString(section, key, value.ToString(), path);
        }

        public uint File_ReadHex(string section, string key, string path)
        {
            // The cast keeps only the low 32 bits in an unchecked context, so 0x100000001 reads as
            // 1.
            return (uint)File_ReadHex_64(section, key, path);
        }

        public ulong File_ReadHex_64(string section, string key, string path)
        {
            string text = File_ReadString(section, key, path);
            // Only one leading 0x or 0X is removed, and the rest must be bare hex digits, because
            // AllowHexSpecifier accepts no sign or prefix.
            if (text.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
            {
                text = text.Substring(2);
            }
            ulong value;
            if (ulong.TryParse(text, NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out value))
            {
                return value;
            }
            return 0;
        }

        /// <summary>
        /// The series names chip_series_type_1..N of the series table, N = chip_all_num.
        /// </summary>
        public string[] Get_ChipSeriesName(string path)
        {
            // Entry 0 of the table is the count key and entries 1 to count are the names, so a
            // missing or zero count gives an empty array.
            int count = File_ReadInteger(IniCommon.config_node[0], IniCommon.ui_config_chip_series_sel_table[0], path);
            string[] names = new string[count];
            for (int i = 0; i < count; i++)
            {
                names[i] = File_ReadString(IniCommon.config_node[0], IniCommon.ui_config_chip_series_sel_table[i + 1], path);
            }
            return names;
        }

        public string Get_ChipCore(string path)
        {
            return File_ReadString(IniCommon.config_node[11], IniCommon.ui_chip_core_table[0], path);
        }

        private static string[] ReadLines(string path)
        {
            // A missing file reads as no lines, so every read returns "" and a write creates the
            // file.
            return File.Exists(path) ? File.ReadAllLines(path) : new string[0];
        }

        private static bool IsSection(string line)
        {
            string text = line.Trim();
            return text.StartsWith("[") && text.EndsWith("]");
        }

        private static int FindSection(string[] lines, string section)
        {
            for (int i = 0; i < lines.Length; i++)
            {
                // Brackets and spaces are stripped before the case-insensitive comparison, so "[
                // Foo ]" matches "foo".
                if (IsSection(lines[i]) && string.Equals(lines[i].Trim().Trim('[', ']').Trim(), section, StringComparison.OrdinalIgnoreCase))
                {
                    return i;
                }
            }
            return -1;
        }

        private static int FindKey(string[] lines, int sectionLine, string key)
        {
            if (sectionLine < 0)
            {
                return -1;
            }
            for (int i = sectionLine + 1; i < lines.Length && !IsSection(lines[i]); i++)
            {
                int equal = lines[i].IndexOf('=');
                // Requiring equal > 0 skips lines that have no '=' or an empty name, and names are
                // trimmed before the comparison.
                if (equal > 0 && string.Equals(lines[i].Substring(0, equal).Trim(), key, StringComparison.OrdinalIgnoreCase))
                {
                    return i;
                }
            }
            return -1;
        }
    }
}
