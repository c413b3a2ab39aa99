/*
 * Tests PGSeries sums over daily count files, and the scheduling rules in DownloadData. The series
 * test builds three days of files in two separator styles, loads them once, then queries one mask
 * through four methods. The schedule tests check CalculateNextExexution case by case, then
 * HaveToExecuteNow and a disk round trip of the schedule.
 */
using System;
using System.Collections;
using System.IO;
using Configurations;
using Xunit;

namespace Tests
{
    public class PGSeriesTests
    {
        [Fact]
        public void SumsTheMaskedCountersOverDaysHoursAndWeekdays()
        {
            string unit = Path.Combine(TestFolder.Make(), "unit");
            Directory.CreateDirectory(Path.Combine(unit, "2024"));
            // Monday 1 and Tuesday 2 January 2024, and Monday the 8th; the separator follows the culture.
            File.WriteAllLines(Path.Combine(unit, "2024", "U-20240101.csv"), new[] {
                "Hour;aIn;aOut;aWorkTime;bIn;bOut;bWorkTime", "07;100;100;60;100;100;60", "08;1;2;60;10;20;60", "10;3;4;60;30;40;60", "11;100;100;60;100;100;60" });
            File.WriteAllLines(Path.Combine(unit, "2024", "U-20240102.csv"), new[] { "Hour,aIn,aOut,aWorkTime", "09,5,6,60" });
            File.WriteAllLines(Path.Combine(unit, "2024", "U-20240108.csv"), new[] { "Hour;aIn;aOut;aWorkTime", "08;7;0;60" });
            PGSeries s = new PGSeries();
            s.LoadFiles(unit, new DateTime(2024, 1, 1), new DateTime(2024, 1, 8));
            ArrayList mask = new ArrayList { new[] { 1, 2, 0, 0, 0, 0, 0, 0 } }; // a in, b out

            double total = 1;
            s.TotalDate(new DateTime(2024, 1, 1), new DateTime(2024, 1, 2), 8, 10, ref total, mask);
            // The hours run 8 to 10 inclusive and the days 1 to 2 inclusive. The sum is 1 + 20 at
            // 08, 3 + 40 at 10 and 5 on the 2nd. It is added to the starting 1, because total is
            // passed by ref.
            Assert.Equal(1 + 1 + 20 + 3 + 40 + 5, total);

            ArrayList res;
            s.HourlyOneDay(new DateTime(2024, 1, 1), new DateTime(2024, 1, 8), 2, 8, 10, out res, mask);
            double[] hours = (double[])res[0];
            // Hours 8, 9 and 10 land at indices 2 to 4 and are summed across 1 to 8 January: 21
            // from the 1st plus 7 from the 8th at 08. Equality with the full sum shows that no
            // other slot holds anything.
            Assert.Equal(new double[] { 21 + 7, 5, 43 }, new[] { hours[2], hours[3], hours[4] });
            Assert.Equal(21 + 7 + 5 + 43, Sum(hours));

            s.DailySeveralDays(new DateTime(2024, 1, 1), new DateTime(2024, 1, 3), 8, 10, out res, mask);
            // There is one slot per day with the end date included. 64 is 1 + 20 + 3 + 40, and the
            // 3rd has no file, so it reads 0.
            Assert.Equal(new double[] { 64, 5, 0 }, (double[])res[0]);

            s.OneWeekDayInSeveralDays(new DateTime(2023, 12, 30), 2, 0, 23, out res, 1, mask);
            // The two slots are Mondays 1 and 8 January over hours 0 to 23, so rows 07 and 11
            // count. a's In is 100 + 1 + 3 + 100 = 204 and b's Out is 100 + 20 + 40 + 100 = 260.
            Assert.Equal(new double[] { 400 + 64, 7 }, (double[])res[0]);
        }

        static double Sum(double[] v) { double t = 0; foreach (double d in v) t += d; return t; }
    }

    public class ScheduleTests
    {
        static DateTime Next(ScheduleFrequency f, string h, string m, string eh, DateTime last, string day = "", string num = "")
        {
            // The fifth argument is held at "0" for every case.
            return DownloadData.CalculateNextExexution(f, h, m, eh, "0", last, day, num);
        }

        [Fact]
        public void NextExecutionFollowsTheFrequency()
        {
            DateTime mon = new DateTime(2024, 1, 1, 9, 15, 0);
            // At 09:15, a daily 10:30 is still ahead today, while 08:30 has passed and moves to
            // tomorrow.
            Assert.Equal(new DateTime(2024, 1, 1, 10, 30, 0), Next(ScheduleFrequency.Daily, "10", "30", "23", mon));
            Assert.Equal(new DateTime(2024, 1, 2, 8, 30, 0), Next(ScheduleFrequency.Daily, "8", "30", "23", mon));
            Assert.Equal(new DateTime(2024, 1, 1, 9, 30, 0), Next(ScheduleFrequency.Hourly, "8", "30", "11", mon));
            // At 11:15 the next :30 slot, 11:30, lies beyond end hour 11, so it rolls to 08:30 the
            // next day.
            Assert.Equal(new DateTime(2024, 1, 2, 8, 30, 0), Next(ScheduleFrequency.Hourly, "8", "30", "11", mon.AddHours(2)));
            Assert.Equal(new DateTime(2024, 1, 5, 6, 0, 0), Next(ScheduleFrequency.Weekly, "6", "0", "23", mon, "friday"));
            // The 31st is clamped to the last day of February, the 29th in 2024.
            Assert.Equal(new DateTime(2024, 2, 29, 6, 0, 0), Next(ScheduleFrequency.Monthly, "6", "0", "23", new DateTime(2024, 1, 31, 7, 0, 0), "", "31"));
            Assert.Equal(DateTime.MinValue, Next(ScheduleFrequency.NoRepeat, "6", "0", "23", mon));
            Assert.Equal(DateTime.MinValue, Next(ScheduleFrequency.Weekly, "6", "0", "23", mon, "noday"));
            Assert.True(Next(ScheduleFrequency.Once, "0", "0", "23", DateTime.MinValue) > DateTime.Now);
        }

        [Fact]
        public void ADownloadRunsWhenItsNextExecutionHasCome()
        {
            UnitDownloadInfoXml u = new UnitDownloadInfoXml { frequency = "daily", initHour = "0", initMinute = "0" };
            Assert.False(DownloadData.HaveToExecuteNow(u)); // never ran: its first run is tomorrow at 00:00
            // A last run two days back makes a daily entry due.
            u.SetLastExecution(DateTime.Now.AddDays(-2));
            Assert.True(DownloadData.HaveToExecuteNow(u));
            // An explicit next run decides whether the entry is due, both when it is in the future
            // and when it is in the past.
            u.SetNextExecution(DateTime.Now.AddMinutes(5));
            Assert.False(DownloadData.HaveToExecuteNow(u));
            u.SetNextExecution(DateTime.Now.AddMinutes(-5));
            Assert.True(DownloadData.HaveToExecuteNow(u));
            u.frequency = "NoRepeat";
            Assert.False(DownloadData.HaveToExecuteNow(u));

            using (new DataFileGuard("downloadschedule.xml"))
            {
                DownloadData.ReadFileFromDisk();
                Assert.Null(DownloadData.DownloadInfoXml.units);
                DownloadData.DownloadInfoXml.units = new[] { u };
                DownloadData.DownloadInfoXml.service_state = ServiceState.Downloading;
                DownloadData.WriteFileInDisk();
                // Clearing the in-memory copy means the second read must come from disk.
                DownloadData.DownloadInfoXml = null;
                DownloadData.ReadFileFromDisk();
                Assert.Equal(ServiceState.Downloading, DownloadData.DownloadInfoXml.service_state);
                Assert.Equal(u.nextExecution, DownloadData.DownloadInfoXml.units[0].nextExecution);
            }
        }
    }
}
