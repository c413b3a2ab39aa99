/*
 * Turns comma-separated text into per-date CSV files. The header names columns in every third
 * field, and each data row carries a name, a date, an hour and three values. ConvertData keys rows
 * by date, hour and column index in a SortedList, then walks them in order. It starts a new file
 * under a year folder whenever the date changes and writes one line per hour with three cells per
 * column, filling gaps with zeros. Convert reads FileName and feeds it to ConvertData. Settings
 * are public fields that are read on each call.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;

namespace garribex
{
    public class ConvertFile
    {
        /// <summary>
        /// Pairs of lowercased column name and column index, in header order; null until a
        /// ConvertData call gets past the header.
        /// </summary>
        private System.Collections.DictionaryEntry[] arrPecos;
        /// <summary>
        /// Counts files created across all calls on this instance; only the constructor resets it.
        /// </summary>
        private long totalFiles;

        public string FileName;
        public string PathName;
        /// <summary>
        /// Placed in front of the date in each output file name.
        /// </summary>
        public string Prefix;
        public LogFile logfile;
        /// <summary>
        /// Gates most log messages; failures to create a directory or an output file are logged
        /// regardless.
        /// </summary>
        public bool logverbose;

        public System.Collections.DictionaryEntry[] ArrPecos
        {
            get
            {
                return arrPecos;
            }
        }
        public long TotalFiles
        {
            get
            {
                return totalFiles;
            }
        }

        public ConvertFile()
        {
            FileName = "";
            PathName = ".";
            Prefix = "";
            logverbose = false;
            totalFiles = 0;
        }
        /// <summary>
        /// Passes no date map, so created files are only counted, not recorded.
        /// </summary>
        public bool ConvertData(string buffer)
        {
            Dictionary<DateTime, Dictionary<string, string>> datesSaved = null;
            return ConvertData(buffer, null, ref datesSaved);
        }
        /// <summary>
        /// Returns true once every date file has been written, and false on an empty buffer, no
        /// usable rows, or a directory or file that could not be created. When datesSaved is given,
        /// it gains an entry for each date written, mapping unitId to the file path.
        /// </summary>
        public bool ConvertData(string buffer, string unitId, ref Dictionary<DateTime, Dictionary<string, string>> datesSaved)
        {
            bool convert = false;
            // Splitting on both characters turns each "\r\n" into an extra empty entry, which the
            // filter below discards.
            string[] aBuffer = buffer.Split(new char[] { '\r', '\n' });
            // Blank lines are dropped below, so a buffer of blank lines alone has no header.
            if (buffer.Trim() != "")
            {
                StringCollection records = new StringCollection();
                for (int i = 0; i < aBuffer.Length; i++)
                {
                    if (aBuffer[i].Trim() != "")
                    {
                        records.Add(aBuffer[i]);
                    }
                }
                aBuffer = new string[records.Count];
                records.CopyTo(aBuffer, 0);

                int posBeginData = 2;

                // Convert the custom file format peco,date,head,id1,state1,pulses1,...,idn,staten,pulsesn
                // To               standard file format   head,id1,state1,pulses1,...,idn,staten,pulsesn			
                if (aBuffer[0].IndexOf("peco,date,") >= 0)
                {
                    aBuffer[0] = "PeCo1,NA,NA,PeCo2,NA,NA,PeCo3,NA,NA,PeCo4,NA,NA,PeCo5,NA,NA,PeCo6,NA,NA,PeCo7,NA,NA,PeCo8,NA,NA";
                    posBeginData = 1;
                }
                string[] sPecos = aBuffer[0].Split(',');
                ListDictionary lPecos = new ListDictionary();
                int iPeco = 0;
                int nPeco = 0;
                // Takes fields 0, 3, 6 and so on as names; the fixed header above yields peco1 to
                // peco8 with indices 0 to 7. ListDictionary.Add throws on a repeated name, which
                // ends the method with an exception.
                while (iPeco < sPecos.Length)
                {
                    lPecos.Add(sPecos[iPeco].ToLower(), nPeco);
                    iPeco += 3;
                    nPeco++;
                }
                if (lPecos.Count == 0)
                {
                    if (logverbose) AddLog(TypeLogData.Error, Languages.Language.Messages["LOG_INVALIDFILEFORMAT"]);
                    return convert;
                }

                arrPecos = new DictionaryEntry[lPecos.Count];
                lPecos.CopyTo(arrPecos, 0);

                // Keys are date plus two-digit hour plus column index: a row with name peco2, date
                // D and hour 7 gives D + "07" + "1" under the fixed header.
                SortedList slRecord = new SortedList();
                // Output cells use the current culture's list separator, while input is always
                // split on commas.
                string sSeparator = CultureInfo.CurrentCulture.TextInfo.ListSeparator;
                for (int i = posBeginData; i < aBuffer.Length; i++)
                {
                    string[] sRecord = aBuffer[i].Split(',');
                    // Rows with fewer than six fields are skipped without a log entry.
                    if (sRecord.Length >= 6)
                    {
                        sRecord[2] = sRecord[2].Length < 2 ? "0" + sRecord[2] : sRecord[2];
                        // The indexer overwrites, so the last row for the same date, hour and name
                        // wins; a name missing from the header adds nothing for the index part of
                        // the key.
                        slRecord[sRecord[1] + sRecord[2] + lPecos[sRecord[0].ToLower()]] =
                            sRecord[3] + sSeparator + sRecord[4] + sSeparator + sRecord[5];
                    }
                }
                if (slRecord.Count == 0)
                {
                    if (logverbose) AddLog(TypeLogData.Error, Languages.Language.Messages["LOG_FILENOTDATA"]);
                    return convert;
                }

                StreamWriter myStream = null;
                string currentDate = "";
                string filename = "";
                string currentHour = "";
                string tempLine, tempDate, tempHour, tempPecoIndex, tempValue;
                int indexHour = 0;
                int indexCurrentHour = 0;
                // Keys are strings in ascending order, so all rows of one date arrive together and
                // a file is opened once per date.
                foreach (DictionaryEntry recordEntry in slRecord)
                {
                    tempLine = recordEntry.Key.ToString();
                    tempDate = tempLine.Substring(0, 8);
                    tempValue = recordEntry.Value.ToString();
                    if ((tempDate) != (currentDate))
                    {
                        if (myStream != null)
                        {
                            try
                            {
                                myStream.Flush();
                                myStream.Close();
                                myStream = null;
                            }
                            catch (Exception e) { if (logverbose) AddLog(TypeLogData.Error, Languages.Language.Messages["LOG_EXCEPTIONCLOSINGFILE"], filename, e.Message); }
                        }

                        // The previous file was closed just above, so returning here leaves no
                        // stream open.
                        if (!CreateDirectory(PathName))
                        {
                            AddLog(TypeLogData.Error, Languages.Language.Messages["LOG_NOTPOSSIBLECREATEDIR"], PathName);
                            return false;
                        }
                        if (!CreateDirectory(Path.Combine(PathName, tempLine.Substring(0, 4))))
                        {
                            AddLog(TypeLogData.Error, Languages.Language.Messages["LOG_NOTPOSSIBLECREATEDIR"], Path.Combine(PathName, tempLine.Substring(0, 4)));
                            return false;
                        }

                        currentDate = tempLine.Substring(0, 8);
                        // A new file starts its own first hour line.
                        currentHour = "";
                        // The first four characters of the date name the subfolder, and the file
                        // name is Prefix followed by the eight-character date.
                        filename = Path.Combine(PathName, tempLine.Substring(0, 4)) + "\\" + Prefix + currentDate + ".csv";

                        // A failed delete is only logged; CreateText below then attempts to
                        // overwrite the file.
                        if (File.Exists(filename))
                        {
                            try
                            {
                                File.Delete(filename);
                            }
                            catch (Exception e3)
                            {
                                if (logverbose) AddLog(TypeLogData.Error, Languages.Language.Messages["LOG_EXCEPTIONDELETINGFILE"], filename, e3.Message);
                            }
                        }
                        try
                        {
                            myStream = File.CreateText(filename);
                            // The first path recorded for a unit on a date is kept; later ones for
                            // the same pair are ignored.
                            if (datesSaved != null)
                            {
                                DateTime dateConverted = DateTime.ParseExact(currentDate, "yyyyMMdd", new CultureInfo("en-US"));
                                if (!datesSaved.ContainsKey(dateConverted))
                                    datesSaved.Add(dateConverted, new Dictionary<string, string>());
                                if (!datesSaved[dateConverted].ContainsKey(unitId))
                                    datesSaved[dateConverted].Add(unitId, filename);
                            }
                        }
                        catch (Exception e4)
                        {
                            AddLog(TypeLogData.Error, Languages.Language.Messages["LOG_EXCEPTIONCREATINGFILE"], filename, e4.Message);
                            return false;
                        }
                        totalFiles++;
                        try
                        {
                            // The header line gets no line ending; each hour line begins with
                            // "\r\n" instead, so the file ends without one.
                            myStream.Write("Hour" + sSeparator);

                            bool first = false;
                            foreach (DictionaryEntry de in lPecos)
                            {
                                if (first)
                                    myStream.Write(sSeparator);
                                else
                                    first = true;

                                myStream.Write(de.Key + "In" + sSeparator);
                                myStream.Write(de.Key + "Out" + sSeparator);
                                myStream.Write(de.Key + "WorkTime");
                            }
                        }
                        catch (IOException e4) { if (logverbose) AddLog(TypeLogData.Error, Languages.Language.Messages["LOG_EXCEPTIONWRITINGFILE"], filename, e4.Message); }
                        catch (Exception e) { if (logverbose) AddLog(TypeLogData.Error, Languages.Language.Messages["LOG_INVALIDFILEFORMAT"] + filename + ". " + Languages.Language.Messages["LOG_EXCEPTION"], e.Message); }
                    }
                    try
                    {
                        // Everything after the date and hour is the column index.
                        tempPecoIndex = tempLine.Substring(10);
                        indexCurrentHour = System.Convert.ToInt32(tempPecoIndex);
                        tempHour = tempLine.Substring(8, 2);
                        if (tempHour == currentHour)
                        {
                            // Fills skipped columns with zero triplets: with indexHour 1 and index
                            // 3, columns 1 and 2 get "0;0;0" before the value.
                            for (int i = indexHour; i <= indexCurrentHour - 1; i++)
                            {
                                myStream.Write(sSeparator + "0" + sSeparator + "0" + sSeparator + "0");
                                indexHour++;
                            }
                            myStream.Write(sSeparator + tempValue);
                        }
                        else
                        {
                            // A new hour starts a new line, and its columns count from 0 again.
                            indexHour = 0;
                            currentHour = tempHour;
                            myStream.Write("\r\n" + tempHour);
                            // Columns after the last index present in an hour are not written, so
                            // such a line has fewer cells than the header.
                            if (indexCurrentHour > 0)
                            {
                                for (int i = indexHour; i <= indexCurrentHour - 1; i++)
                                {
                                    myStream.Write(sSeparator + "0" + sSeparator + "0" + sSeparator + "0");
                                    indexHour++;
                                }
                            }
                            myStream.Write(sSeparator + tempValue);
                        }
                        // indexHour now points at the column expected next on this line.
                        indexHour++;
                    }
                    catch (IOException e4) { if (logverbose) AddLog(TypeLogData.Error, Languages.Language.Messages["LOG_EXCEPTIONWRITINGFILE"], filename, e4.Message); }
                    catch (Exception e) { if (logverbose) AddLog(TypeLogData.Error, Languages.Language.Messages["LOG_INVALIDFILEFORMAT"] + filename + ". " + Languages.Language.Messages["LOG_EXCEPTION"], e.Message); }

                }
                // Closes the file of the last date, which the date-change branch never reaches.
                if (myStream != null)
                {
                    try
                    {
                        myStream.Flush();
                        myStream.Close();
                        myStream = null;
                    }
                    catch (Exception e) { if (logverbose) AddLog(TypeLogData.Error, Languages.Language.Messages["LOG_EXCEPTIONCLOSINGFILE"], filename, e.Message); }
                }
                // Set even if some write errors were logged and skipped in the loop.
                convert = true;
            }
            else
            {
                if (logverbose) AddLog(TypeLogData.Error, Languages.Language.Messages["LOG_FILENOTDATA"]);
            }

            return convert;
        }
        public bool Convert()
        {
            // On a read failure this stays empty, so ConvertData logs that there is no data and
            // returns false.
            string sBuffer = "";
            try
            {
                using (StreamReader sr = File.OpenText(FileName))
                {
                    // Lowercasing makes the header match "peco,date," and makes the column names
                    // in output headers lowercase.
                    sBuffer = sr.ReadToEnd().ToLower();
                }
            }
            catch (Exception e2) { if (logverbose) AddLog(TypeLogData.Error, Languages.Language.Messages["LOG_EXCEPTIONCONVERTINGFILE"], FileName, e2.Message); }
            return ConvertData(sBuffer);
        }

        private void AddLog(TypeLogData type, string format)
        {
            // Passes an empty string as the only format argument.
            AddLog(type, format, "");
        }

        private void AddLog(TypeLogData type, string format, params object[] data)
        {
            // Without a log file, messages are discarded.
            if (logfile != null)
            {
                logfile.AddLog(type, format, data);
            }
        }

        /// <summary>
        /// Returns true when the folder already exists or was created, and false after logging the
        /// exception.
        /// </summary>
        private bool CreateDirectory(string sPath)
        {
            bool bRet = false;
            try
            {
                if (!Directory.Exists(sPath))
                    Directory.CreateDirectory(sPath);

                bRet = true;
            }
            catch (Exception e)
            {
                // Strips line breaks so the message stays on one log line.
                AddLog(TypeLogData.Error, e.Message.Replace("\n", "").Replace("\r", ""));
            }
            return bRet;
        }
    }
}
