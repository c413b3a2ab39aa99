using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;

namespace Configurations
    {
    /// <summary>
    /// Templates are "*.xml" files in a "Templates" folder under General.FileDataPath. A template's
    /// name is its file name without extension.
    /// </summary>
    public class PGTemplates
        {
        private const string templatesFolderName = "Templates";

        /// <summary>
        /// Return a dictionary containing key, value, where value is the full path name of template file and key is the NAME of the template
        /// (the name of the file without extension).
        /// </summary>
        public static Dictionary<string, string> GetAllTemplates ()
            {
            Dictionary<string, string> dic_templ = new Dictionary<string, string>();
            General gnrl = new General();

            // If the settings fail to load, the result is an empty dictionary.
            if (gnrl.Load())
                {
                string templatesFolder = Path.Combine(gnrl.FileDataPath,templatesFolderName);
                if (!Directory.Exists(templatesFolder))
                    {
                    Directory.CreateDirectory(templatesFolder);
                    // A folder that was just created has no files, so there is nothing to list.
                    return dic_templ;
                    }
                string[] files = Directory.GetFiles(templatesFolder,"*.xml");
                if (files != null && files.Length > 0)
                    {
                    for (int fileN = 0; fileN < files.Length; fileN++)
                        {
                        string fileName = Path.GetFileName(files[fileN]);
                        // Drops the four characters of ".xml": "Daily.xml" gives key "Daily".
                        dic_templ.Add(fileName.Substring(0,fileName.Length - 4),files[fileN]);//returns an enumarable collection with name without extension and the full path name
                        }
                    }
                }
            return dic_templ;
            }

        /// <summary>
        /// Saves the template.
        /// </summary>
        /// <param name="templateName">Name of the template. WITHOUT extension (xml is added when saving).</param>
        /// <returns>true if succesfully saved or false if not</returns>
        public static bool SaveTemplate (string templateName, bool overwriteIfExist)
            {
            bool result = false;
            General gnrl = new General();

            if (gnrl.Load())
                {
                string templatesFolder = Path.Combine(gnrl.FileDataPath, templatesFolderName);
                if (!Directory.Exists(templatesFolder))
                    {
                    Directory.CreateDirectory(templatesFolder);
                    }
                // From here the variable holds the file path, e.g. Templates\Daily.xml, not the
                // folder.
                templatesFolder = Path.Combine(templatesFolder, templateName);
                templatesFolder += ".xml";
                // An existing file is left untouched unless overwriting is asked for, and the
                // result stays false.
                if (!File.Exists(templatesFolder) || overwriteIfExist)
                    {
                    using (XmlTextWriter wrtr = new XmlTextWriter(templatesFolder, Encoding.UTF8))
                        {
                        wrtr.WriteStartElement("configuration");

                        // The file holds whatever SetLastChart writes inside the single
                        // "configuration" root.
                        gnrl.SetLastChart(wrtr);

                        wrtr.WriteEndElement();
                        }
                    result = true;
                    }
                }
            return result;
            }

        public static ConfLastChart GetTemplate (string fullPath)
            {
            // A missing file gives a fresh ConfLastChart, never null. Malformed XML throws from
            // Load and is not caught here.
            ConfLastChart chart = new ConfLastChart();

            if (File.Exists(fullPath))
                {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.Load(fullPath);

                chart = General.GetLastChart(xmlDoc, false); //I call with false do NOT load datasource.
                }
            return chart;
            }

        /// <summary>
        /// Gets the folder where templates are stored
        /// </summary>
        public static string GetTemplatesFolder ()
            {
            General gnrl = new General();
            // The result of Load is not checked here. The path is built from FileDataPath as it
            // stands.
            gnrl.Load();
            string templatesFolder = Path.Combine(gnrl.FileDataPath, templatesFolderName);
            if (!Directory.Exists(templatesFolder))
                {
                Directory.CreateDirectory(templatesFolder);
                }
            return templatesFolder;
            }
        }
    }
