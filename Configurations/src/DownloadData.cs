using System;
using System.IO;
using System.Xml.Serialization;

namespace Configurations
    {
    /// <summary>The contents of the download schedule file.</summary>
    public class DownloadInfo
        {
        public UnitDownloadInfoXml[] units;
        public ServiceState service_state = ServiceState.Initializing;
        public int download_percent;
        }

    /// <summary>
    /// The download schedule file (downloadschedule.xml in the data folder), shared by the desktop program,
    /// which edits the scheduled downloads, and the service, which runs them and writes its state.
    /// </summary>
    public static class DownloadData
        {
        public static DownloadInfo DownloadInfoXml = new DownloadInfo();
        /// <summary>Set when DownloadInfoXml changed and is not yet written.</summary>
        public static bool fileDirty;

        private static string FilePath
            {
            get { return Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Counter-Graph"), "downloadschedule.xml"); }
            }

        /// <summary>Reads the file; a new empty schedule when there is no file.</summary>
        public static void ReadFileFromDisk ()
            {
            if (!File.Exists(FilePath))
                {
                DownloadInfoXml = new DownloadInfo();
                return;
                }
            using (FileStream fs = new FileStream(FilePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                DownloadInfoXml = (DownloadInfo)new XmlSerializer(typeof(DownloadInfo)).Deserialize(fs);
            }

        public static void WriteFileInDisk ()
            {
            Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
            using (FileStream fs = new FileStream(FilePath, FileMode.Create, FileAccess.Write, FileShare.Read))
                new XmlSerializer(typeof(DownloadInfo)).Serialize(fs, DownloadInfoXml);
            fileDirty = false;
            }

        public static DateTime GetLastWriteFiletime ()
            {
            return File.GetLastWriteTime(FilePath);
            }

        /// <summary>True when the download is scheduled and its next execution has come.</summary>
        public static bool HaveToExecuteNow (UnitDownloadInfoXml unit)
            {
            ScheduleFrequency freq = unit.GetFrequency();
            if (freq == ScheduleFrequency.NoRepeat)
                return false;
            DateTime next = unit.GetNextExecution();
            if (next == DateTime.MinValue)
                next = CalculateNextExexution(freq, unit.initHour, unit.initMinute, unit.endHour, unit.endMinute, unit.GetLastExecution(), unit.selectedDayName, unit.selectedDayNumber);
            return next != DateTime.MinValue && next <= DateTime.Now;
            }

        /// <summary>
        /// The first time after the last execution (or after now, when it never ran) at which the download runs:
        /// at the start hour (Once, Daily), on that day of the week (Weekly, dayName as in DayOfWeek),
        /// on that day of the month (Monthly, the month's last day when shorter), or every hour from the start
        /// to the end hour of each day (Hourly). NoRepeat, or no such time within a year, gives DateTime.MinValue.
        /// </summary>
        public static DateTime CalculateNextExexution (ScheduleFrequency freq, string initHour, string initMinute, string endHour, string endMinute, DateTime last, string dayName, string dayNumber)
            {
            if (freq == ScheduleFrequency.NoRepeat)
                return DateTime.MinValue;
            DateTime from = last == DateTime.MinValue ? DateTime.Now : last;
            TimeSpan start = new TimeSpan(Math.Max(0, General.ConvertStringToInt(initHour, 0)), General.ConvertStringToInt(initMinute, 0), 0);
            TimeSpan end = new TimeSpan(General.ConvertStringToInt(endHour, 23), General.ConvertStringToInt(endMinute, 59), 0);
            int day = General.ConvertStringToInt(dayNumber, 1);
            for (DateTime d = from.Date; d <= from.AddYears(1); d = d.AddDays(1))
                {
                bool runs = true;
                if (freq == ScheduleFrequency.Weekly)
                    runs = string.Equals(d.DayOfWeek.ToString(), dayName, StringComparison.OrdinalIgnoreCase);
                else if (freq == ScheduleFrequency.Monthly)
                    runs = d.Day == Math.Min(day, DateTime.DaysInMonth(d.Year, d.Month));
                if (!runs)
                    continue;
                for (TimeSpan t = start; t <= end && t.TotalDays < 1; t = t.Add(TimeSpan.FromHours(1)))
                    {
                    if (d + t > from)
                        return d + t;
                    if (freq != ScheduleFrequency.Hourly)
                        break;
                    }
                }
            return DateTime.MinValue;
            }
        }
    }
