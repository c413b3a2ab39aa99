using System;
using System.IO;
using System.Threading;
using System.Diagnostics;
using System.Reflection;

using static LogMessages.MisarelMessages;
using Languages;
using Configurations;


namespace DatabaseRecover
{
    /// <summary>
    /// Restores the basic files installed with the application
    /// </summary>
    public class FactorySettings
    {

            /// <summary>Checks whether the installed basic files already exist or are broken, and compensates missing or broken
            /// files. For example, the configuration file for future installations.</summary>
        public static void VerifyInstalledFiles()
        {
            // The configuration is handled first because the test-data step reads FilesDirectory
            // from it.
            FactorySettings.VerifyConfigFile(true);
            FactorySettings.VerifyModelDB();
            FactorySettings.VerifyPostCommandsFiles();
            FactorySettings.VerifyTestData();
            FactorySettings.VerifyDefaultConverter();
        }

        /// <summary>Checks whether the "basic" configuration file exists in the data path, and creates
        /// it if missing. This file is used for loading the initial value over a new installation. 
        /// Values come either from current configuration if any, or from the XML installed with the application.
        /// <example>If the file does't exist, the method will create it.</example></summary>
        public static void VerifyConfigFile(bool showMessages)
        {
            General generalConfig = new General();
            // Check if the "basic" configuration file already exists
            // Get the name of the config file to be used. If there is a contract marker file, the contract template will be used.
            if (generalConfig.Load() == false) // appConfigFile doesn't exists!!!
            {
                // Create the current data path if it doesn't exist
                if (Directory.Exists(generalConfig.FileDataPath) == false)
                {
                    Directory.CreateDirectory(generalConfig.FileDataPath);
                }
                // Check if a contract marker file exists.
                string path = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                string file = Path.Combine(path, "galvario");
                // setup the name of the config file
                string resourceName = null;
                // The presence of the marker file beside the executable is enough to select the
                // contract template; its content is never read.
                if (File.Exists(file)) // contract found
                {
                    resourceName = "DatabaseRecover.InstallData.galvario_countergraph.exe.config";
                }
                else
                {
                    // The message appears only for the default template; the contract template is
                    // installed silently.
                    if (showMessages == true)
                    {
                        MsgError.DisplayInformation(Language.Messages["LBL_CREATE_ORIGINAL_CONF_FILE"], Language.Messages["LBL_CONFIGURATION"]);
                    }
                    resourceName = "DatabaseRecover.InstallData.countergraph.exe.config";
                }
                // copy the xml config file into common data path
                WriteResourceInFile(resourceName, Path.Combine(generalConfig.FileDataPath, "countergraph.exe.config"));
            }
            else
            {
                // An existing configuration is written back so the file in the data path reflects
                // the currently loaded values.
                generalConfig.Save();
            }
        }

        /// <summary>Reinstalls the model file corresponding to the version in [%CommonUserData%]\Counter-Graph.
        /// Any existing file is deleted and replaced by the base version file.</summary>
        public static void VerifyModelDB()
        {
            string modelFile = System.IO.Path.Combine(System.Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Counter-Graph");
            modelFile = System.IO.Path.Combine(modelFile, "countergraph model_5_0.mdb");
            try
            {
                // The model database is always replaced, so any changes made to it are lost at
                // each verification.
                if (File.Exists(modelFile) == true) // delete it if it exists
                {
                    File.Delete(modelFile);
                    // The pause gives the file system time to release the deleted file before it
                    // is recreated at the same path.
                    Thread.Sleep(500);
                }
            }
            catch 
            { }
            // Failures are swallowed here and in the delete above, so a locked or unwritable file
            // leaves the old or missing database without any message.
            try
            {
                WriteResourceInFile("DatabaseRecover.InstallData.countergraph model_5_0.mdb", modelFile);
            }
            catch 
            { }
        }

        /// <summary>Checks whether the files describing the post-import commans already exist.</summary>
        public static void VerifyPostCommandsFiles()
        {
            try
            {
                string commonData = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Counter-Graph");

                string dstFileName = Path.Combine(commonData, "PostCommandsByPremises.bat");
                // Each script is installed only when absent, so edited scripts are kept.
                if (File.Exists(dstFileName) == false)
                    WriteResourceInFile("DatabaseRecover.InstallData.PostCommandsByPremises.bat", dstFileName);

                dstFileName = Path.Combine(commonData, "PostCommandsByUnit.bat");
                if (File.Exists(dstFileName) == false)
                    WriteResourceInFile("DatabaseRecover.InstallData.PostCommandsByUnit.bat", dstFileName);

                dstFileName = Path.Combine(commonData, "PostCommandsFinal.bat");
                if (File.Exists(dstFileName) == false)
                    WriteResourceInFile("DatabaseRecover.InstallData.PostCommandsFinal.bat", dstFileName);
            }
            catch (Exception ex)
            {
                // One failure stops the remaining scripts from being installed and is only traced.
                Trace.WriteLine("Error in VerifyPostCommandsFiles: " + ex.Message);
            }
        }

        /// <summary>Checks that test data usable by the replay feature is installed. If not, install it.</summary>
        public static void VerifyTestData()
        {
            // first check whether test data needs to be installed
            bool install = false;

            // Check a test data file with a date corresponding to [today] - 9 months
            Configurations.General generalConfig = new Configurations.General();
            generalConfig.Load();
            
            string dir = Path.Combine(generalConfig.FilesDirectory, "Counter Demo");
            dir = Path.Combine(dir, "Counter Demo Unit");
            // The first day of the demo series, nine months before today.
            DateTime day = DateTime.Now.AddMonths(-9); 
            
            string path = Path.Combine(dir, day.Year.ToString());
            // Only the year folder of the start date is checked; if it exists, nothing is
            // reinstalled, even when some daily files are missing.
            install = !Directory.Exists(path);

            if (install)
            {
                // create the year directory and install the data files, one day per file
                Directory.CreateDirectory(path);

                string src = "DatabaseRecover.InstallData.Counter_Demo.Counter_Demo_Unit._2010.";
                string[] resources = Assembly.GetExecutingAssembly().GetManifestResourceNames();

                for (int i = 0; i < resources.Length; i++)
                {
                    if (resources[i].EndsWith(".csv"))
                    {
                        string file = resources[i].Replace(src, "");
                        // The day is cut from a fixed position: 12 characters from the end covers
                        // 8 date digits plus ".csv", so a name like "Unit_20100315.csv" yields
                        // "20100315". Resource names that don't end in an 8-digit date before
                        // ".csv" get a wrong slice, or throw if shorter than 12 characters.
                        string date = file.Substring(file.Length - 12, 8);
                        // Each file is renamed to consecutive days starting nine months ago, so
                        // the demo data always falls in a recent window regardless of the year it
                        // was recorded in.
                        file = file.Replace(date, day.ToString("yyyyMMdd"));
                        FactorySettings.WriteResourceInFile(resources[i], Path.Combine(path, file));
                        
                        // switch to a new year directory when crossing a year boundary
                        int year = day.Year;
                        // The date advances only for .csv resources, so other embedded resources
                        // never consume a day.
                        day = day.AddDays(1);
                        int year2 = day.Year;
                        // A run that starts late in the year spills into the next one; e.g.
                        // starting on 15 December, the files from 1 January on go into a new year
                        // folder that must exist before writing.
                        if (year2 != year)
                        {
                            path = Path.Combine(dir, day.Year.ToString());
                            Directory.CreateDirectory(path);
                        }
                    }
                }

                // change the date.pgh file
                string f = Path.Combine(dir, "date.pgh");
                using (StreamWriter sw = new StreamWriter(f, false))
                {
                    // After the loop the date is one day past the last installed file, and that
                    // value is written to date.pgh.
                    sw.WriteLine(day.ToString("yyyyMMdd"));
                }

            }
        }

        /// <summary>Creates a file from an assembly.</summary>
        /// <param name="resourceName">Name of the assembly ressource</param>
        /// <param name="fileName">Name of the file</param>
        private static void WriteResourceInFile(string resourceName, string fileName) 
        {
            // The stream is null when no resource has this exact name, which makes the first Read
            // throw.
            using (Stream input = Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceName)) 
            {
                // FileMode.Create truncates an existing file, so callers check existence first
                // when the user's copy must be kept.
                using (FileStream output = new FileStream(fileName, FileMode.Create, FileAccess.Write)) 
                {
                    int count;
                    byte[] buffer = new byte[256];
                    while ((count = input.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        output.Write(buffer, 0, count);
                    }
                }
            }
            // The post-command scripts are started as programs, which they can be only when executable.
            if (fileName.EndsWith(".bat"))
                Mono.Unix.Native.Syscall.chmod(fileName, (Mono.Unix.Native.FilePermissions)Convert.ToUInt32("755", 8));
        }


        /// <summary>Checks whether there is at least a converter file [%CommonUserData%]\Counter-Graph. 
        /// If the file doesn't exist, the method will install the base version file.</summary>
        public static void VerifyDefaultConverter()
        {
            string converterFile = System.IO.Path.Combine(System.Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Counter-Graph");
            converterFile = System.IO.Path.Combine(converterFile, "DefaultConverter.converter");
            try
            {
                if (File.Exists(converterFile) == false) // install it if it does not exists
                {
			        WriteResourceInFile("DatabaseRecover.InstallData.DefaultConverter.converter", converterFile); 
                }
            }
            catch
            { }
        }
    }
}
