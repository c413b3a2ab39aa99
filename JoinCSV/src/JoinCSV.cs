/*
 * Builds combined CSV files from per-day CSV exports stored in numbered subfolders of a chosen
 * directory. Either join button's click scans each subfolder whose name parses to a positive
 * integer, keeps every .csv whose name carries a yyyyMMdd date just before the extension, sorts
 * the collected PecoFileData entries and passes them to one of two writers. JoinNewWay copies data
 * rows into one wide file with the date prepended, while JoinOldWay parses rows into per-date,
 * per-counter hourly records and writes one long-format row per counter and hour. Both write into
 * the chosen directory itself, which is never scanned, so earlier output is not re-read.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Globalization;
using System.Diagnostics;
using System.Reflection;

namespace JoinCSV
{
    public partial class JoinCSV : Form
    {
        public JoinCSV()
        {
            InitializeComponent();
            // Defaults the folder to the directory holding the running executable.
            txtFolder.Text = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location); 
        }

        /// <summary>
        /// Both join buttons are wired to this handler; the sender decides which writer runs.
        /// </summary>
        private void btnJoin_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(txtFolder.Text))
            {
                MessageBox.Show("Introdurre una directory per preparare l’impacchettamento" + Environment.NewLine + "Introducir un directorio para preparar los resultados" + Environment.NewLine + "Introduce a directory to prepare the packaging");
                return;
            }
            if (!Directory.Exists(txtFolder.Text))
            {
                MessageBox.Show("La directory introdotta non esiste" + Environment.NewLine + "El directorio introducido no existe" + Environment.NewLine + "The folder does not exist");
                return;
            }
            List<PecoFileData> allFiles = new List<PecoFileData>();
            DirectoryInfo parentDir = new DirectoryInfo(txtFolder.Text);
            DirectoryInfo[] subDirs = parentDir.GetDirectories();
            foreach (DirectoryInfo subDir in subDirs)
            {
                // Only folders named with a positive integer are read: "3" gives 3 and is scanned,
                // while "backup" gives the fallback 0 and is skipped.
                int folderNumber = ConvertStringToInt(subDir.Name, 0);
                if (folderNumber > 0 )
                {
                    var files = subDir.GetFiles("*.csv");
                    foreach (FileInfo file in files)
                    {
                        try
                        {
                            // The date is the 8 characters ending 4 before the end, i.e. just
                            // before ".csv", so a name like "x_yyyyMMdd.csv" yields "yyyyMMdd".
                            int dateStart = file.Name.Length - 12;
                            string sDate = file.Name.Substring(dateStart, 8);
                            // With throwException true, a name too short for Substring or a
                            // non-date in those 8 characters throws, and the empty catch drops
                            // that file.
                            DateTime date = ConvertStringdateFormatToDatetime(sDate, "yyyyMMdd", true);
                            allFiles.Add(new PecoFileData(date, file));
                        }
                        catch { }
                    }
                }
            }
            // Uses PecoFileData's own ordering; JoinOldWay keeps whichever same-date file comes
            // first in it.
            allFiles.Sort();
            Button theButton = sender as Button;
            try
            {
                // Comparing against btnJoin picks the wide output; the other button falls through
                // to JoinOldWay.
                if (theButton == btnJoin)
                    JoinNewWay(parentDir, allFiles);
                else
                    JoinOldWay(parentDir, allFiles);
                MessageBox.Show("Finito ok!!!!" + Environment.NewLine + "Terminado ok!!!!" + Environment.NewLine + "Finish ok!!!!");
            }
            catch (Exception ex)
            {
                MessageBox.Show("Finito/Fin/Finish error: " + ex.Message);
            }
            try
            {
                // Opens the chosen folder in the shell so the result file can be seen; any failure
                // to start it is ignored.
                ProcessStartInfo processStartInfo = new ProcessStartInfo();
                processStartInfo.FileName = txtFolder.Text;
                processStartInfo.WindowStyle = ProcessWindowStyle.Maximized;
                processStartInfo.Verb = "open";
                Process.Start(processStartInfo);
            }
            catch
            { 
            }
        }

        /// <summary>
        /// Writes "&lt;folder name&gt;_new.csv" in the chosen folder: a fixed header, then every
        /// non-header line of each file in list order, unchanged except for a leading date column.
        /// </summary>
        private void JoinNewWay(DirectoryInfo dirInfo, List<PecoFileData> allFiles)
        {
            string nuovoFile = Path.Combine(txtFolder.Text, dirInfo.Name + "_new.csv");
            // The output separator follows the current culture's list separator, not the separator
            // inside the copied lines.
            string sep = CultureInfo.CurrentCulture.TextInfo.ListSeparator;
            using (var writer = new StreamWriter(nuovoFile))
            {
                string headers = "Date" + sep + "Hour" + sep;
                // Header has Date and Hour followed by 8 groups of IN Count, OUT Count and Working
                // Time; the conditional omits the separator after the last group, giving 26
                // columns.
                for (int i = 1; i <= 8; i++) { headers += "IN Count" + i + sep + "OUT Count" + i + sep + "Working Time" + i + (i < 8 ? sep : ""); }
                writer.WriteLine(headers);
                foreach (PecoFileData file in allFiles)
                {
                    // The first line of every input file is treated as its header and skipped.
                    bool isHeader = true;
                    using (var reader = new StreamReader(file.fileInfo.FullName))
                    {
                        string line;
                        while ((line = reader.ReadLine()) != null)
                        {
                            if (isHeader)
                            {
                                isHeader = false;
                                continue;
                            }
                            writer.WriteLine(file.date.ToString("yyyyMMdd") + sep + line);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reads each file into a dictionary keyed by date, holding counters 1 to 8 with their
        /// hourly records, then writes one row per date, counter and hourly record into "&lt;folder
        /// name&gt;.csv".
        /// </summary>
        private void JoinOldWay(DirectoryInfo dirInfo, List<PecoFileData> allFiles)
        {
            Dictionary<DateTime, PecosData> newPecosDataCsv = new Dictionary<DateTime, PecosData>();
            // Starts as ';' and is overwritten by each data line, so the output separator is
            // whichever separator the last parsed line used.
            char sep = ';';
            foreach (PecoFileData file in allFiles)
            {
                // A second file with the same date, e.g. the same day in two numbered
                // subfolders, is skipped: the first one is kept.
                if (newPecosDataCsv.ContainsKey(file.date)) continue;
                newPecosDataCsv.Add(file.date, new PecosData());
                for (int i = 0; i < 8; i++)
                    newPecosDataCsv[file.date].pecosData.Add(i + 1, new List<PecosDataHour>());
                bool isHeader = true;
                using (var reader = new StreamReader(file.fileInfo.FullName))
                {
                    string line;
                    while ((line = reader.ReadLine()) != null)
                    {
                        if (isHeader)
                        {
                            isHeader = false;
                            continue;
                        }
                        if (line.Length < 3) continue;
                        // Takes the third character as the separator, which holds when the hour
                        // field is two characters: for "07;12;10;3600" it is ';'.
                        sep = line[2];
                        string[] vals = line.Split(sep);
                        // Lines with at most three fields cannot hold an hour plus one full
                        // triple, and lines whose first field is not a number give -1 and are
                        // skipped.
                        if (vals.Length <= 3) continue;
                        int hour = ConvertStringToInt(vals[0], -1);
                        if (hour == -1) continue;
                        // Fields after the hour come in triples; i = 1, 4, 7 … 22 gives peco = i /
                        // 3 + 1 = 1, 2, 3 … 8, each reading IN, OUT and working time, with
                        // non-numeric values becoming 0.
                        for (int i = 1; i < vals.Length; i += 3)
                        {
                            int peco = i / 3 + 1;
                            int inCount = ConvertStringToInt(vals[i], 0);
                            int outCount = ConvertStringToInt(vals[i + 1], 0);
                            int workingTime = ConvertStringToInt(vals[i + 2], 0);
                            newPecosDataCsv[file.date].pecosData[peco].Add(new PecosDataHour(hour, inCount,
                                outCount, workingTime));
                        }
                    }
                }
            }
            string nuovoFile = Path.Combine(txtFolder.Text, dirInfo.Name + ".csv");
            using (var writer = new StreamWriter(nuovoFile))
            {
                // The header uses the same sep value that the rows below use.
                string headers = "PeCo" + sep + "Date" + sep + "Hour" + sep + "IN Count" + sep + "OUT Count" + sep + "Working Time";
                writer.WriteLine(headers);
                foreach (DateTime dt in newPecosDataCsv.Keys)
                {
                    foreach (int key in newPecosDataCsv[dt].pecosData.Keys)
                    {
                        foreach (PecosDataHour data in newPecosDataCsv[dt].pecosData[key])
                        {
                            // Each row names the counter as "PeCo" plus its number and pads the
                            // hour to two digits, so hour 7 is written "07".
                            writer.WriteLine("PeCo" + key + sep
                                + dt.ToString("yyyyMMdd") + sep + data.hour.ToString("00") + sep + data.inCount + sep
                                + data.outCount + sep + data.workingTime);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The dialog opens at the current folder; the text box changes only on OK with a non-empty
        /// path.
        /// </summary>
        private void btnSearchFolder_Click(object sender, EventArgs e)
        {
            using (FolderBrowserDialog folderDialog = new FolderBrowserDialog())
            {
                folderDialog.SelectedPath = txtFolder.Text;
                DialogResult dr = folderDialog.ShowDialog();
                if (dr == DialogResult.OK && !string.IsNullOrEmpty(folderDialog.SelectedPath))
                {
                    txtFolder.Text = folderDialog.SelectedPath;
                }
            }
        }

        /// <summary>
        /// Returns DateTime.Now for a null or empty date, and also on any parse failure when
        /// throwException is false. First pads one-digit components, then tries up to four
        /// ParseExact attempts, each in a catch of the one before.
        /// </summary>
        public static DateTime ConvertStringdateFormatToDatetime(string date, string strFormat, bool throwException)
        {
            DateTime dateTime = DateTime.Now;
            if (!string.IsNullOrEmpty(date))
            {
                try
                {
                    string sdate = date;
                    int sepDateCount = 0;
                    int componentLength = 0;
                    // Walks the string counting characters since the last separator; at a
                    // separator, a one-character component gets a '0' inserted before it.
                    int charIndex = 0;
                    // After an Insert, charIndex++ keeps the index on the separator just found.
                    for (charIndex = 0; charIndex < sdate.Length; charIndex++)
                    {
                        // Date separators are '-', space, '/' and the first character of the UI
                        // and current cultures' date separators; each of the first three gets
                        // padding.
                        if (sdate[charIndex] == '-' || sdate[charIndex] == ' ' ||
                            sdate[charIndex] == '/' ||
                            sdate[charIndex] == CultureInfo.CurrentUICulture.DateTimeFormat.DateSeparator[0] ||
                            sdate[charIndex] == CultureInfo.CurrentCulture.DateTimeFormat.DateSeparator[0])
                        {
                            switch (sepDateCount)
                            {
                                case 0:
                                    if (componentLength == 1)
                                    {
                                        sdate = sdate.Insert(charIndex - 1, "0");
                                        charIndex++;
                                    }
                                    break;
                                case 1:
                                    if (componentLength == 1)
                                    {
                                        sdate = sdate.Insert(charIndex - 1, "0");
                                        charIndex++;
                                    }
                                    break;
                                case 2:
                                    if (componentLength == 1)
                                    {
                                        sdate = sdate.Insert(charIndex - 1, "0");
                                        charIndex++;
                                    }
                                    break;
                            }
                            componentLength = 0;
                            sepDateCount++;
                            continue;
                        }
                        // For time separators, padding applies only when 0, 1, 3 or 4 separators
                        // came before. For "7:5": the ':' pads to "07:5", then the tail check
                        // below makes "07:05".
                        if (sdate[charIndex] == ':' ||
                            sdate[charIndex] == CultureInfo.CurrentUICulture.DateTimeFormat.TimeSeparator[0] ||
                            sdate[charIndex] == CultureInfo.CurrentCulture.DateTimeFormat.TimeSeparator[0])
                        {
                            switch (sepDateCount)
                            {
                                case 0:
                                case 1:
                                case 3:
                                case 4:
                                    if (componentLength == 1)
                                    {
                                        sdate = sdate.Insert(charIndex - 1, "0");
                                        charIndex++;
                                    }
                                    break;
                            }
                            componentLength = 0;
                            sepDateCount++;
                            continue;
                        }
                        componentLength++;
                    }
                    // Pads a one-character final component. With "yyyyMMdd" input there are no
                    // separators and the last component is 8 long, so nothing changes.
                    if (componentLength == 1) sdate = sdate.Insert(sdate.Length - 1, "0");
                    date = sdate;
                }
                catch { if (throwException) throw; }
                // First attempt maps '/' and ':' to the current culture's separators before
                // parsing with that culture.
                try
                {
                    string sDate = date;
                    sDate = sDate.Replace("/", CultureInfo.CurrentCulture.DateTimeFormat.DateSeparator);
                    sDate = sDate.Replace(":", CultureInfo.CurrentCulture.DateTimeFormat.TimeSeparator);
                    dateTime = DateTime.ParseExact(sDate, strFormat, CultureInfo.CurrentCulture);
                }
                catch
                {
                    // Second and third attempts parse the padded string unchanged, with the UI
                    // culture and then the current culture.
                    try
                    {
                        dateTime = DateTime.ParseExact(date, strFormat, CultureInfo.CurrentUICulture);
                    }
                    catch
                    {
                        try
                        {
                            dateTime = DateTime.ParseExact(date, strFormat, CultureInfo.CurrentCulture);
                        }
                        catch
                        {
                            // Last attempt takes the first non-digit character in the date, or
                            // '.', and replaces every occurrence of the format's first character
                            // that is not H, m or s with it, then parses once more.
                            char sep = '.';
                            foreach (char c in date)
                            {
                                if (c != '0' && c != '1' && c != '2' && c != '3' && c != '4' && c != '5' && c != '6' && c != '7' && c != '8' && c != '9')
                                {
                                    sep = c;
                                    break;
                                }
                            }
                            foreach (char c in strFormat)
                            {
                                if (c == 'H' ||
                                    c == 'm' ||
                                    c == 's') continue;
                                strFormat = strFormat.Replace(c, sep);
                                break;
                            }
                            try
                            {
                                dateTime = DateTime.ParseExact(date, strFormat, CultureInfo.CurrentCulture);
                            }
                            catch
                            {
                                // Only this final failure, or a failure while padding, reaches the
                                // caller, and only when throwException is true.
                                if (throwException) throw;
                            }
                        }
                    }
                }
            }
            return dateTime;
        }

        /// <summary>
        /// Returns noneValue for null or empty input, for "unknown", "none" or "n/a" in any letter
        /// case, and when Convert.ToInt32 throws, e.g. "12a" or a value beyond the Int32 range.
        /// </summary>
        public static int ConvertStringToInt(string strValue, int noneValue)
        {
            int value = noneValue;
            try
            {
                // ToLower makes the word checks case-insensitive, so "N/A" also gives noneValue.
                if (!string.IsNullOrEmpty(strValue) && strValue.ToLower() != "unknown" &&
                    strValue.ToLower() != "none" && strValue.ToLower() != "n/a")
                {
                    // Convert.ToInt32 accepts surrounding whitespace and a leading sign, so " -5 "
                    // gives -5.
                    value = Convert.ToInt32(strValue);
                }
            }
            catch
            { }
            return value;
        }
    }
}
