using System;

using System.Globalization;

namespace Configurations
{
    public class UnitDownloadInfoXml
    {
        public string isLocalOrGroup;
        public string localId;
        public string localName;
        public string groupId;
        public string groupName;
        public string incremental;
        public string initHour;
        public string initMinute;
        public string endHour;
        public string endMinute;
        public string frequency;
        public string lastExecution;
        public string nextExecution;
        public int downloadId = -1;
        public string selectedDayName;
        public string selectedDayNumber;

        public ScheduleFrequency GetFrequency ()
            {
            // A null, empty or unknown name gives NoRepeat. Names match case-insensitively.
            ScheduleFrequency Fr = ScheduleFrequency.NoRepeat;
            try
                {
                if (!String.IsNullOrEmpty (frequency))
                    {
                    Fr = (ScheduleFrequency) Enum.Parse (typeof (ScheduleFrequency),
                                                         frequency,
                                                         true);
                    }
                }
            catch
                {
                Fr = ScheduleFrequency.NoRepeat;
                }
            return Fr;
            }

        public static DateTime ConvertFullStringdateFormatToDatetime (string date)
            {
            // This is returned if the first parse fails and the string is not 19 characters long.
            // A failure in the last attempt is not caught and reaches the caller.
            DateTime parsedDate = DateTime.Now;

            //First attempt to process string using Display date format
            try
                {
                // The same format SetLastExecution and SetNextExecution write. Under
                // CurrentCulture, ':' stands for that culture's time separator.
                parsedDate = DateTime.ParseExact (date,"yyyy-MM-dd HH:mm:ss",CultureInfo.CurrentCulture);
                }
            catch
                {
                /*Older versions stored the autodownload date with the display date format
                in settings file. For example for language Spain is: dd/MM/yyyy HH:mm:ss and for Italy is yyyy/MM/dd HH:mm:ss, this makes
                impossible to identify separators an insert them in custom format string yyyy-MM-dd HH:mm:ss (the one proposed in
                this class.)
                A workaround is trying to process string using yyyy-MM-dd HH:mm:ss replacing separators in string to date.
                */
                if (date.Length == 19) // String has the expected length
                    {
                    //Attempt to process string using yyyy-MM-dd HH:mm:ss
                    try
                        {
                        string new_date = date;
                        // Replaces every occurrence of the character at index 4. With "2020/03/15
                        // 10:20:30", all '/' become '-', giving "2020-03-15 10:20:30".
                        new_date = new_date.Replace(new_date[4],'-');
                        // In a 19-character yyyy?MM?dd HH?mm?ss string, index 13 is the separator
                        // between hour and minute.
                        new_date = new_date.Replace(new_date[13],':');
                        parsedDate = DateTime.ParseExact(new_date,"yyyy-MM-dd HH:mm:ss",CultureInfo.CurrentCulture);

                        }
                    catch
                        {
                        // One last attempt to avoid some kind of invariant using yyyy-MM-dd HH:mm:ss and conversions to current culture formats
                        General gnr = new General ();
                        gnr.Load ();
                        // gnr.Language must be a valid culture name. Otherwise this throws out of
                        // the method.
                        CultureInfo cult = CultureInfo.CreateSpecificCulture (gnr.Language);

                        string new_date = date;
                        new_date = new_date.Replace(new_date[4].ToString(),cult.DateTimeFormat.DateSeparator);
                        // Index 13 is read after the date separators were swapped. It still points
                        // at the hour-minute separator only when DateSeparator is one character.
                        new_date = new_date.Replace(new_date[13].ToString(),cult.DateTimeFormat.TimeSeparator);
                        parsedDate = DateTime.ParseExact(new_date,"yyyy"+cult.DateTimeFormat.DateSeparator+"MM"+cult.DateTimeFormat.DateSeparator+"dd HH"+cult.DateTimeFormat.TimeSeparator+"mm"+cult.DateTimeFormat.TimeSeparator+"ss",cult);
                        }                  

                    }
                }
            return parsedDate;
            }

        public DateTime GetLastExecution ()
            {
            // An empty value or any parse failure gives MinValue. A non-19-character string that
            // fails the first parse gives DateTime.Now instead.
            DateTime lastExecut = DateTime.MinValue;
            try
                {
                if (!String.IsNullOrEmpty (lastExecution))
                    {
                    lastExecut = ConvertFullStringdateFormatToDatetime(lastExecution);          
                    
                    }
                }
            catch
                {
                lastExecut = DateTime.MinValue;
                }
            return lastExecut;
            }

        public string SetLastExecution (DateTime time)
            {
            // Writes the exact format read by the first attempt in
            // ConvertFullStringdateFormatToDatetime. HH is 24-hour.
            string fmt = time.ToString ("yyyy-MM-dd HH:mm:ss");
            lastExecution = fmt;
            return fmt;
            }

        public DateTime GetNextExecution ()
            {
            DateTime nextExecut = DateTime.MinValue;
            try
                {
                if (!String.IsNullOrEmpty (nextExecution))
                    {
                    nextExecut = ConvertFullStringdateFormatToDatetime(nextExecution);
                    }
                }
            catch
                {
                nextExecut = DateTime.MinValue;
                }
            return nextExecut;
            }

        public string SetNextExecution (DateTime time)
            {
            string fmt = time.ToString ("yyyy-MM-dd HH:mm:ss");
            nextExecution = fmt;
            return fmt;
            }
        }
    }
