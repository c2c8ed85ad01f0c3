/*
 * Holds a .reg file in memory as a list of sections, each a key path with its values, kept in the
 * order each path first appeared. The reading constructor parses the whole file at once and closes
 * the reader, after which the RegFacade queries are answered from the sections. The writing
 * constructor starts empty; SetValue, DeleteValue, CreateKey and DeleteKey fill the sections, and
 * nothing reaches the stream until Close writes the header and every section. GetSection makes a
 * section on demand, while FindSection only looks one up. A deleted value is marked by a sentinel
 * object, and a deleted key by a flag on its section.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.IO;
using System.Text;

namespace SybeVo.Win32.EasyReg
{
    /// <summary>
    /// A .reg file. Over a StreamReader it reads the whole file and answers reads from it; over
    /// a StreamWriter it records what is sent and writes it out on Close. Key and value names
    /// are matched without regard to case, as the registry does.
    /// </summary>
    public class RegFileFacade : RegFacade
    {
        /// <summary>
        /// Close writes this as the file's first line, and Parse skips it wherever it appears.
        /// </summary>
        private const string Header = "Windows Registry Editor Version 5.00";

        // Marks a "name"=- line: the value is to be deleted.
        private static readonly object DeletedValue = new object();

        /// <summary>
        /// Path is the full path as written between the brackets, Deleted marks a [-path] section,
        /// and Values keeps names in file order, with the empty name for the default value written
        /// as @.
        /// </summary>
        private class Section
        {
            public string Path;
            public bool Deleted;
            public OrderedDictionary Values = new OrderedDictionary(StringComparer.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Null for a reading facade and after Close, which is how Close knows to do nothing.
        /// </summary>
        private StreamWriter writer;
        /// <summary>
        /// sectionOrder fixes the output order and the order GetSubKeyNames reports; sections finds
        /// a path regardless of case.
        /// </summary>
        private ArrayList sectionOrder = new ArrayList();
        private Hashtable sections = new Hashtable(StringComparer.OrdinalIgnoreCase);

        //====================================================================
        // コンストラクタ
        //====================================================================
        public RegFileFacade(StreamWriter writer)
        {
            this.writer = writer;
        }

        public RegFileFacade(StreamReader reader)
        {
            try
            {
                // A malformed line surfaces as a FormatException from the constructor; the finally
                // closes the reader either way.
                Parse(reader);
            }
            finally
            {
                reader.Close();
            }
        }

        //====================================================================
        // 読み込み
        //====================================================================
        private void Parse(StreamReader reader)
        {
            Section current = null;
            string pending = string.Empty;
            string line;

            while ((line = reader.ReadLine()) != null)
            {
                // Lines are trimmed before joining, so a continued line's indentation is dropped:
                // "hex(7):41,00,\" then "  00,00" becomes "hex(7):41,00,00,00".
                line = pending + line.Trim();
                pending = string.Empty;

                // A hex list goes on to the next line after a trailing backslash.
                if (line.EndsWith(@"\") && !line.StartsWith("["))
                {
                    pending = line.Substring(0, line.Length - 1);
                    continue;
                }

                // Blank lines, comments and the header line are skipped only after any
                // continuation has been joined.
                if (line.Length == 0 || line.StartsWith(";") || line.Equals(Header))
                {
                    continue;
                }

                if (line.StartsWith("[-") && line.EndsWith("]"))
                {
                    // "[-HKEY_CURRENT_USER\X]" gives the path HKEY_CURRENT_USER\X; values listed
                    // under it are stored but ignored by ValueState and GetValueNames.
                    current = GetSection(line.Substring(2, line.Length - 3));
                    current.Deleted = true;
                }
                else if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    // A path seen twice reuses its section, so the values of both places merge.
                    current = GetSection(line.Substring(1, line.Length - 2));
                }
                else if (current == null)
                {
                    // A value line before any section header.
                    throw new FormatException(line);
                }
                else
                {
                    int pos = 0;
                    string name = string.Empty;
                    if (line.StartsWith("@"))
                    {
                        // @ is the default value and leaves the name empty.
                        pos = 1;
                    }
                    else
                    {
                        name = ReadQuoted(line, ref pos);
                    }
                    // The name must be followed directly by '=', so a line such as "a" = "b" with
                    // spaces is rejected.
                    if (pos >= line.Length || line[pos] != '=')
                    {
                        throw new FormatException(line);
                    }
                    // A repeated name replaces the earlier data but keeps its first position.
                    current.Values[name] = ParseData(line.Substring(pos + 1));
                }
            }
        }

        // Reads a quoted string starting at pos and leaves pos after its closing quote.
        private static string ReadQuoted(string line, ref int pos)
        {
            StringBuilder sb = new StringBuilder();

            // pos must sit on the opening quote.
            if (line[pos] != '"')
            {
                throw new FormatException(line);
            }
            for (pos++; pos < line.Length; pos++)
            {
                if (line[pos] == '"')
                {
                    pos++;
                    return sb.ToString();
                }
                if (line[pos] == '\\')
                {
                    // A backslash takes the next character literally, so "a\"b" reads as a"b and
                    // "c:\\x" as c:\x.
                    pos++;
                }
                sb.Append(line[pos]);
            }
            // The line ended before a closing quote.
            throw new FormatException(line);
        }

        private static object ParseData(string text)
        {
            // The "name"=- form records a deletion.
            if (text.Equals("-"))
            {
                return DeletedValue;
            }
            if (text.StartsWith("\""))
            {
                int pos = 0;
                // Anything after the closing quote is ignored.
                return ReadQuoted(text, ref pos);
            }
            if (text.StartsWith("dword:"))
            {
                // Hexadecimal: "dword:0000000a" gives 10, and "dword:ffffffff" gives -1, since
                // base-16 parsing into an int wraps the high bit.
                return Convert.ToInt32(text.Substring(6), 16);
            }
            if (text.StartsWith("hex(7):"))
            {
                // A multi-string as comma-separated UTF-16LE bytes.
                string[] hex = text.Substring(7).Split(',');
                byte[] bytes = new byte[hex.Length];
                for (int i = 0; i < hex.Length; i++)
                {
                    bytes[i] = Convert.ToByte(hex[i].Trim(), 16);
                }
                // Each string ends with a null, and the list with one more.
                string all = Encoding.Unicode.GetString(bytes).TrimEnd('\0');
                // "hex(7):00,00" decodes to a single null, trimmed to nothing, and gives an empty
                // array.
                if (all.Length == 0)
                {
                    return new string[0];
                }
                // Bytes for "a\0b\0\0" trim to "a\0b" and split into {"a", "b"}.
                return all.Split('\0');
            }
            // Any other data form, such as hex: or hex(2):, is rejected.
            throw new FormatException(text);
        }

        //====================================================================
        // 書き込み
        //====================================================================
        public void Close()
        {
            // A reading facade, or one already closed, writes nothing, so a second Close is
            // harmless.
            if (writer == null)
            {
                return;
            }

            writer.WriteLine(Header);
            // Each section starts with a blank line, in the order its path was first used.
            foreach (Section section in sectionOrder)
            {
                writer.WriteLine();
                if (section.Deleted)
                {
                    // A deleted key is written as [-path] alone; DeleteKey has already cleared its
                    // values.
                    writer.WriteLine("[-" + section.Path + "]");
                    continue;
                }
                writer.WriteLine("[" + section.Path + "]");
                foreach (DictionaryEntry entry in section.Values)
                {
                    string name = (string)entry.Key;
                    if (name.Length == 0)
                    {
                        // The empty name is the key's default value.
                        name = "@";
                    }
                    else
                    {
                        name = Quote(name);
                    }
                    writer.WriteLine(name + "=" + FormatData(entry.Value));
                }
            }
            // This also closes the stream passed to the constructor.
            writer.Close();
            writer = null;
        }

        private static string Quote(string text)
        {
            // The inverse of ReadQuoted: c:\x is written as "c:\\x" and a"b as "a\"b".
            return "\"" + text.Replace(@"\", @"\\").Replace("\"", "\\\"") + "\"";
        }

        private static string FormatData(object data)
        {
            // Compared by reference, so only the sentinel, never real data, writes as "-".
            if (data == DeletedValue)
            {
                return "-";
            }
            if (data is int)
            {
                // 10 is written as dword:0000000a and -1 as dword:ffffffff, which ParseData reads
                // back as -1.
                return "dword:" + ((int)data).ToString("x8");
            }
            if (data is string[])
            {
                StringBuilder all = new StringBuilder();
                foreach (string s in (string[])data)
                {
                    all.Append(s + "\0");
                }
                // Each string ends with a null and the list with one more: {"a"} becomes
                // hex(7):61,00,00,00,00,00.
                all.Append("\0");

                byte[] bytes = Encoding.Unicode.GetBytes(all.ToString());
                string[] hex = new string[bytes.Length];
                for (int i = 0; i < bytes.Length; i++)
                {
                    hex[i] = bytes[i].ToString("x2");
                }
                return "hex(7):" + string.Join(",", hex);
            }
            // Anything else, including a bool, is written as a quoted string through
            // Convert.ToString.
            return Quote(Convert.ToString(data));
        }

        //====================================================================
        // RegFacade
        //====================================================================
        private static string FullPath(RegBaseKey baseKey, string key)
        {
            // Any base key other than CurrentUser maps to HKEY_LOCAL_MACHINE.
            string root = "HKEY_LOCAL_MACHINE";
            if (baseKey == RegBaseKey.CurrentUser)
            {
                root = "HKEY_CURRENT_USER";
            }
            // An empty key names the root itself.
            if (key.Length == 0)
            {
                return root;
            }
            return root + @"\" + key;
        }

        private Section FindSection(RegBaseKey baseKey, string key)
        {
            // Null when the file has no such section; the lookup ignores case.
            return (Section)sections[FullPath(baseKey, key)];
        }

        private Section GetSection(string path)
        {
            Section section = (Section)sections[path];
            if (section == null)
            {
                section = new Section();
                section.Path = path;
                sections[path] = section;
                sectionOrder.Add(section);
            }
            return section;
        }

        public override RegCommandOperation KeyState(RegBaseKey baseKey, string key)
        {
            Section section = FindSection(baseKey, key);
            if (section == null)
            {
                return RegCommandOperation.None;
            }
            if (section.Deleted)
            {
                return RegCommandOperation.Delete;
            }
            return RegCommandOperation.Create;
        }

        public override RegCommandOperation ValueState(RegBaseKey baseKey, string key, string name)
        {
            Section section = FindSection(baseKey, key);
            // A value under a deleted key counts as unmentioned.
            if (section == null || section.Deleted || !section.Values.Contains(name))
            {
                return RegCommandOperation.None;
            }
            if (section.Values[name] == DeletedValue)
            {
                return RegCommandOperation.Delete;
            }
            return RegCommandOperation.Create;
        }

        public override object GetValue(RegBaseKey baseKey, string key, string name)
        {
            // Missing or deleted values give null, which the converters turn into their defaults.
            if (ValueState(baseKey, key, name) != RegCommandOperation.Create)
            {
                return null;
            }
            return FindSection(baseKey, key).Values[name];
        }

        public override string[] GetSubKeyNames(RegBaseKey baseKey, string key)
        {
            // For HKEY_CURRENT_USER\A, sections A\B and A\B\C both yield B, once; a deleted
            // section is passed over, though a live one below it still yields its first segment.
            string prefix = FullPath(baseKey, key) + @"\";
            ArrayList names = new ArrayList();

            foreach (Section section in sectionOrder)
            {
                if (section.Deleted || !section.Path.StartsWith(prefix, StringComparison.OrdinalIgnoreCase))
                {
                    continue;
                }
                string name = section.Path.Substring(prefix.Length).Split('\\')[0];
                if (!names.Contains(name))
                {
                    names.Add(name);
                }
            }
            return (string[])names.ToArray(typeof(string));
        }

        public override string[] GetValueNames(RegBaseKey baseKey, string key)
        {
            ArrayList names = new ArrayList();
            Section section = FindSection(baseKey, key);

            if (section != null && !section.Deleted)
            {
                foreach (DictionaryEntry entry in section.Values)
                {
                    // Deleted values are left out, and a missing or deleted key gives an empty
                    // array.
                    if (entry.Value != DeletedValue)
                    {
                        names.Add(entry.Key);
                    }
                }
            }
            return (string[])names.ToArray(typeof(string));
        }

        public override void CreateKey(RegBaseKey baseKey, string key)
        {
            // Clears the deletion flag, so a [-path] section is written as [path] again, keeping
            // any values it holds.
            GetSection(FullPath(baseKey, key)).Deleted = false;
        }

        public override void DeleteKey(RegBaseKey baseKey, string key)
        {
            Section section = GetSection(FullPath(baseKey, key));
            // The flag stays set, so values set later under this key are ignored by the queries
            // and left out by Close until CreateKey clears it.
            section.Deleted = true;
            section.Values.Clear();
        }

        public override void SetValue(RegBaseKey baseKey, string key, string name, object data)
        {
            // Makes the section if needed; a later value of the same name replaces this one.
            GetSection(FullPath(baseKey, key)).Values[name] = data;
        }

        public override void DeleteValue(RegBaseKey baseKey, string key, string name)
        {
            // Records the deletion, so Close writes "name"=- rather than leaving the value out.
            GetSection(FullPath(baseKey, key)).Values[name] = DeletedValue;
        }
    }
}
