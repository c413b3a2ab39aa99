/*
 * Loads and saves the program's settings as an XML document whose root "configuration" holds one
 * section of add key/value entries per part, mapping each key onto a field by reflection. The
 * parts table pairs each section with its ConfFail tag and its key-to-field entries, while the
 * mail and chart sections use every public field of their object, keyed by the field name in lower
 * case. LoadByParts reads each part inside LoadPart, so a missing section or a bad value is
 * recorded under its tag while the other parts still load. Save builds the whole document in
 * memory, in the same section order, and writes it in one step. Counter lists are packed into one
 * bracketed string by EncodeCounters and unpacked by DecodeCounters.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Configuration;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using System.Xml;

namespace Configurations
    {
    /// <summary>
    /// The program's settings, in the XML file countergraph.exe.config of the data folder
    /// (CommonApplicationData\Counter-Graph): one name/value section (&lt;add key= value= /&gt;) per part.
    /// </summary>
    public class General
        {
        public enum Script { None = 0 }

        public const string FileName = "countergraph.exe.config";

        // Section, the part it stands for, then its keys: "key=Field" or "Field" (key is the field name in lower case).
        private static readonly string[][] parts =
            {
            new[] { "database", "BDSettings", "file=DatabaseFile" },
            new[] { "files", "FileSettings", "directory=FilesDirectory", "logs=LogFilesFolder", "converterdestination=DestinationConverterPath", "converter=SelectedConverserPath" },
            new[] { "unitsettings", "BelmeviaConf", "maximum", "minimum", "ZeroAdviseL", "ZeroAdviseM", "ZeroAdviseX", "ZeroAdviseJ", "ZeroAdviseV", "ZeroAdviseS", "ZeroAdviseD" },
            new[] { "general", "GeneralConf", "Language", "caption=WindowCaption", "StartWorkingTime", "ChangeLanguage", "TestScript", "InitClusterLevel", "Left", "Top", "Width", "Height" },
            new[] { "counterget", "CounterGet", "numdownload=numDownload" },
            };
        // The data source of a chart, left out when a template is read.
        private static readonly string[] dataSource = { "IsPremises", "Count1Shop", "Count1Variable", "Count2Shop", "Count2Variable", "Group1Group", "ItemVariable", "Group1Variable", "Group2Variable", "arrlCountersGroup", "arrlCountersVariable1", "arrlCountersVariable2" };

        /// <summary>
        /// This initializer runs before the constructor body, so the default paths set there can be
        /// combined with it.
        /// </summary>
        public readonly string FileDataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Counter-Graph");
        public string DatabaseFile;
        public string FilesDirectory;
        public string LogFilesFolder;
        public string DestinationConverterPath = "";
        public string SelectedConverserPath = "";
        public string Language = "";
        public string WindowCaption = "Counter-Graph";
        /// <summary>First hour (0-23) of the working day shown on the charts.</summary>
        public int StartWorkingTime;
        public bool ChangeLanguage;
        public Script TestScript = Script.None;
        public int Left, Top, Width, Height;
        public int InitClusterLevel = 3;
        /// <summary>Bounds and zero warnings (Monday .. Sunday) that check the counts downloaded from a unit.</summary>
        public double maximum, minimum;
        public bool ZeroAdviseL, ZeroAdviseM, ZeroAdviseX, ZeroAdviseJ, ZeroAdviseV, ZeroAdviseS, ZeroAdviseD;
        public ConfLastChart LastChart = new ConfLastChart();
        public ConfLastChart LastClustering = new ConfLastChart();
        public ConfMail Mail = new ConfMail();
        /// <summary>
        /// This field is private, yet it is still read and written through the counterget entry,
        /// because Field also searches non-public fields.
        /// </summary>
        private int numDownload;

        public General ()
            {
            // These defaults stand until Load reads the database and files sections, and a key
            // missing from a section leaves them as set here.
            DatabaseFile = Path.Combine(FileDataPath, "countergraph.mdb");
            FilesDirectory = Path.Combine(FileDataPath, "CountFiles");
            LogFilesFolder = FileDataPath;
            }

        private string ConfigFile { get { return Path.Combine(FileDataPath, FileName); } }

        /// <summary>Loads the settings; false when the file is missing or is no settings file. A part that fails keeps its defaults.</summary>
        public bool Load ()
            {
            // A missing file gives false without touching any field, so the constructor defaults
            // remain.
            if (!File.Exists(ConfigFile))
                return false;
            Dictionary<ConfFail, string> fails = LoadByParts();
            // Only the two failures that make the document itself unusable give false. A part that
            // fails keeps whatever values it held or had already read, and the result is still
            // true.
            return !fails.ContainsKey(ConfFail.NotConfigurationFile) && !fails.ContainsKey(ConfFail.ConfFileWithoutConfigurationPath);
            }

        /// <summary>Loads the settings part by part; returns each part that failed, with its error.</summary>
        public Dictionary<ConfFail, string> LoadByParts ()
            {
            Dictionary<ConfFail, string> fails = new Dictionary<ConfFail, string>();
            XmlDocument doc = new XmlDocument();
            try
                {
                doc.Load(ConfigFile);
                }
            catch (Exception ex)
                {
                // An unreadable or malformed file stops the load before any section is read.
                fails.Add(ConfFail.NotConfigurationFile, ex.Message);
                return fails;
                }
            if (doc.DocumentElement.Name != "configuration")
                {
                fails.Add(ConfFail.ConfFileWithoutConfigurationPath, "");
                return fails;
                }
            foreach (string[] part in parts)
                {
                // The second entry of each part must be a ConfFail name, because this Enum.Parse
                // runs outside LoadPart. Reading starts at index 2, after the section and part
                // names.
                LoadPart(fails, (ConfFail)Enum.Parse(typeof(ConfFail), part[1]), delegate { ReadSection(this, Section(doc, part[0]), part, 2); });
                }
            LoadPart(fails, ConfFail.MailData, delegate { ReadSection(Mail, Section(doc, "mail"), FieldNames(Mail), 0); });
            // LastChart is replaced only when the whole chart section reads without error, because
            // the new object is assigned only after ReadChart returns.
            LoadPart(fails, ConfFail.LastGraph, delegate { LastChart = GetLastChart(doc, true); });
            LoadPart(fails, ConfFail.ClusterGraph, delegate { LastClustering = ReadChart(doc, "clusterchart", true); });
            return fails;
            }

        /// <summary>Writes all the settings into the file.</summary>
        public bool Save ()
            {
            try
                {
                Directory.CreateDirectory(FileDataPath);
                // The document goes to a memory buffer first, and any exception while building it
                // is caught below and reported as false.
                using (MemoryStream ms = new MemoryStream())
                    {
                    XmlTextWriter w = new XmlTextWriter(ms, Encoding.UTF8);
                    w.Formatting = Formatting.Indented;
                    w.WriteStartElement("configuration");
                    // Sections are written in the order Load reads them. Within the mail and chart
                    // sections the key order follows reflection, which does not matter because
                    // reading looks each key up by name.
                    foreach (string[] part in parts)
                        WriteSection(w, part[0], this, part, 2);
                    WriteSection(w, "mail", Mail, FieldNames(Mail), 0);
                    SetLastChart(w);
                    WriteSection(w, "clusterchart", LastClustering, FieldNames(LastClustering), 0);
                    w.WriteEndElement();
                    w.Flush();
                    File.WriteAllBytes(ConfigFile, ms.ToArray()); // written whole, or not at all
                    }
                return true;
                }
            catch
                {
                return false;
                }
            }

        /// <summary>Advances the number of the downloads and returns it.</summary>
        public string NextNumDownload ()
            {
            // The new count lives only in this object until Save writes the counterget section.
            numDownload++;
            return numDownload.ToString();
            }

        /// <summary>Writes the section "lastchart" with the last chart.</summary>
        public void SetLastChart (XmlTextWriter w)
            {
            // This writes only the section element, so the caller's writer must already be inside
            // the root element the section belongs to.
            WriteSection(w, "lastchart", LastChart, FieldNames(LastChart), 0);
            }

        /// <summary>Reads the section "lastchart" of a settings file or template; without its data source when loadDatasource is false.</summary>
        public static ConfLastChart GetLastChart (XmlDocument doc, bool loadDatasource)
            {
            return ReadChart(doc, "lastchart", loadDatasource);
            }

        private static ConfLastChart ReadChart (XmlDocument doc, string section, bool loadDatasource)
            {
            ConfLastChart chart = new ConfLastChart();
            List<string> fields = new List<string>(FieldNames(chart));
            // The data source fields are dropped from the entry list, so they keep the
            // ConfLastChart defaults even when the section holds them.
            if (!loadDatasource)
                fields.RemoveAll(delegate (string f) { return Array.IndexOf(dataSource, f) >= 0; });
            ReadSection(chart, Section(doc, section), fields.ToArray(), 0);
            return chart;
            }

        public static int ConvertStringToInt (string value, int defaultValue)
            {
            int result;
            // Null, empty or non-numeric text gives the default. For example, "07" gives 7 and ""
            // gives defaultValue.
            return int.TryParse(value, out result) ? result : defaultValue;
            }

        private static void LoadPart (Dictionary<ConfFail, string> fails, ConfFail part, Action load)
            {
            try
                {
                load();
                }
            catch (Exception ex)
                {
                // The indexer records the error under the part's tag. Fields already set before
                // the exception keep their new values.
                fails[part] = ex.Message;
                }
            }

        private static NameValueCollection Section (XmlDocument doc, string name)
            {
            // Only a direct child of the root element counts as the section.
            XmlNode node = doc.DocumentElement.SelectSingleNode(name);
            if (node == null)
                throw new ConfigurationErrorsException("Missing section " + name);
            // NameValueSectionHandler turns the section's add entries into the key/value
            // collection in which ReadSection looks up its keys.
            return (NameValueCollection)new NameValueSectionHandler().Create(null, null, node);
            }

        private static string[] FieldNames (object o)
            {
            // GetFields without flags yields only the public fields, so private members of Mail or
            // of a chart are not stored.
            return Array.ConvertAll(o.GetType().GetFields(), delegate (FieldInfo f) { return f.Name; });
            }

        private static void Key (string entry, out string key, out string field)
            {
            // The entry "caption=WindowCaption" gives key "caption" and field "WindowCaption".
            // Without '=', IndexOf returns -1, so "Language" gives field "Language" and key
            // "language".
            int i = entry.IndexOf('=');
            field = entry.Substring(i + 1);
            key = i < 0 ? entry.ToLowerInvariant() : entry.Substring(0, i);
            }

        private static FieldInfo Field (object o, string name)
            {
            // An entry must name an existing field of o, and the NonPublic flag is what lets
            // numDownload be found.
            return o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            }

        private static void ReadSection (object o, NameValueCollection nv, string[] entries, int first)
            {
            for (int i = first; i < entries.Length; i++)
                {
                string key, name;
                Key(entries[i], out key, out name);
                string value = nv[key];
                // A key absent from the file leaves the field at its current value.
                if (value == null)
                    continue;
                FieldInfo f = Field(o, name);
                Type t = f.FieldType;
                object v;
                // Each type is parsed in the format WriteKey writes it in: DateTime with a fixed
                // invariant pattern, enums by name regardless of case, and numbers and bools
                // through the invariant culture.
                if (t == typeof(string))
                    v = value;
                else if (t == typeof(DateTime))
                    v = DateTime.ParseExact(value, "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
                else if (t.IsEnum)
                    v = Enum.Parse(t, value, true);
                else if (t == typeof(ArrayList))
                    {
                    // DecodeCounters expects pos on the opening bracket of the list, which is the
                    // first character of the value.
                    int pos = 0;
                    v = DecodeCounters(value, ref pos);
                    }
                else
                    v = Convert.ChangeType(value, t, CultureInfo.InvariantCulture);
                f.SetValue(o, v);
                }
            }

        private static void WriteSection (XmlTextWriter w, string name, object o, string[] entries, int first)
            {
            w.WriteStartElement(name);
            WriteKeys(w, o, entries, first);
            w.WriteEndElement();
            }

        private static void WriteKeys (XmlTextWriter w, object o, string[] entries, int first)
            {
            for (int i = first; i < entries.Length; i++)
                {
                string key, name;
                Key(entries[i], out key, out name);
                WriteKey(w, key, Field(o, name).GetValue(o));
                }
            }

        private static void WriteKey (XmlTextWriter w, string key, object value)
            {
            string text;
            // Anything that is not a date or a counter list goes through Convert.ToString in the
            // invariant culture, so a double uses '.' and a bool becomes True or False.
            if (value is DateTime)
                text = ((DateTime)value).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
            else if (value is ArrayList)
                text = EncodeCounters((ArrayList)value);
            else
                text = Convert.ToString(value, CultureInfo.InvariantCulture);
            // Each value becomes an add element with key and value attributes, the form
            // NameValueSectionHandler reads back.
            w.WriteStartElement("add");
            w.WriteAttributeString("key", key);
            w.WriteAttributeString("value", text);
            w.WriteEndElement();
            }

        // A counter list holds DictionaryEntry(id, int[] mask) or DictionaryEntry(id, counter list): "[id:m,m,…;id:[id:m,…]]".
        private static string EncodeCounters (ArrayList list)
            {
            // For example, entries (5, {1,0,3}) and (7, a list holding (2, {2})) give
            // "[5:1,0,3;7:[2:2]]", and an empty list gives "[]".
            List<string> items = new List<string>();
            foreach (DictionaryEntry e in list)
                items.Add(e.Key + ":" + (e.Value is ArrayList ? EncodeCounters((ArrayList)e.Value)
                                                              : string.Join(",", Array.ConvertAll((int[])e.Value, delegate (int n) { return n.ToString(); }))));
            return "[" + string.Join(";", items.ToArray()) + "]";
            }

        private static ArrayList DecodeCounters (string text, ref int pos)
            {
            ArrayList list = new ArrayList();
            // pos arrives on '[' and is first moved past it. The loop ends at the matching ']',
            // because a nested list consumes its own brackets.
            for (pos++; text[pos] != ']'; )
                {
                int colon = text.IndexOf(':', pos);
                string name = text.Substring(pos, colon - pos);
                int number;
                // A numeric id comes back as an int, and any other id comes back as a string.
                object key = int.TryParse(name, out number) ? (object)number : name;
                object value;
                pos = colon + 1;
                // A value starting with '[' is a nested list, and after it returns, pos sits on
                // the ';' or ']' that follows it.
                if (text[pos] == '[')
                    value = DecodeCounters(text, ref pos);
                else
                    {
                    // A mask ends at the next ';' or ']'. For "[5:1,0,3]" the text "1,0,3" gives
                    // {1,0,3}, and an empty mask "5:" gives an empty array because empty pieces
                    // are dropped.
                    int end = text.IndexOfAny(new[] { ';', ']' }, pos);
                    value = Array.ConvertAll(text.Substring(pos, end - pos).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries), int.Parse);
                    pos = end;
                    }
                list.Add(new DictionaryEntry(key, value));
                if (text[pos] == ';')
                    pos++;
                }
            // This steps past the closing bracket so that the caller one level up continues with
            // the next character. For "[]", pos ends at 2 with an empty list.
            pos++;
            return list;
            }
        }
    }
