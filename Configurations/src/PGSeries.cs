using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace Configurations
    {
    /// <summary>
    /// The hourly counts of one unit, read from its per-day count files (folder\yyyy\&lt;prefix&gt;yyyyMMdd.csv,
    /// header "Hour;&lt;peco&gt;In;&lt;peco&gt;Out;&lt;peco&gt;WorkTime…", one row per hour), and their sums.
    /// A counter list holds an int[8] mask per call: for each of the 8 pecos 1 = in, 2 = out, 3 = both.
    /// The hours hFrom..hTo are counted (wrapping past midnight when hFrom &gt; hTo).
    /// </summary>
    public class PGSeries
        {
        private readonly List<KeyValuePair<DateTime, PGDataFle>> data = new List<KeyValuePair<DateTime, PGDataFle>>();

        /// <summary>The hours read, sorted by date and hour (datetime is yyyyMMddHH).</summary>
        public IEnumerable<PGDataFle> pgDataFile
            {
            get
                {
                foreach (KeyValuePair<DateTime, PGDataFle> d in data)
                    yield return d.Value;
                }
            }

        /// <summary>Reads the count files of the days from..to (a missing day is left out).</summary>
        public void LoadFiles (string unitFolder, DateTime from, DateTime to)
            {
            data.Clear();
            for (DateTime d = from.Date; d <= to.Date; d = d.AddDays(1))
                {
                string folder = Path.Combine(unitFolder, d.ToString("yyyy"));
                if (!Directory.Exists(folder))
                    continue;
                foreach (string file in Directory.GetFiles(folder, "*" + d.ToString("yyyyMMdd") + ".csv"))
                    ReadFile(file, d);
                }
            data.Sort(delegate (KeyValuePair<DateTime, PGDataFle> x, KeyValuePair<DateTime, PGDataFle> y) { return x.Key.CompareTo(y.Key); });
            }

        private void ReadFile (string file, DateTime day)
            {
            string[] lines = File.ReadAllLines(file);
            if (lines.Length == 0 || lines[0].Length < 5)
                return;
            char sep = lines[0][4]; // the separator that follows "Hour"
            for (int i = 1; i < lines.Length; i++)
                {
                string[] f = lines[i].Split(sep);
                if (f.Length < 2 || f[0].Trim().Length == 0)
                    continue;
                long[] v = new long[16];
                for (int p = 0; p < 8 && 3 * p + 2 < f.Length; p++)
                    {
                    long.TryParse(f[3 * p + 1], out v[2 * p]);
                    long.TryParse(f[3 * p + 2], out v[2 * p + 1]);
                    }
                DateTime t = day.AddHours(int.Parse(f[0]));
                data.Add(new KeyValuePair<DateTime, PGDataFle>(t, new PGDataFle(t.ToString("yyyyMMddHH"), v[0], v[1], v[2], v[3], v[4], v[5], v[6], v[7], v[8], v[9], v[10], v[11], v[12], v[13], v[14], v[15])));
                }
            }

        /// <summary>Adds to total the counts of the days from..to in the hour window.</summary>
        public void TotalDate (DateTime from, DateTime to, int hFrom, int hTo, ref double total, ArrayList indexes)
            {
            foreach (KeyValuePair<DateTime, double> c in Counts(from, to, hFrom, hTo, indexes))
                total += c.Value;
            }

        /// <summary>res[0] is a double[24]: the counts of the days from..to by hour, hour hFrom in slot offset.</summary>
        public void HourlyOneDay (DateTime from, DateTime to, int offset, int hFrom, int hTo, out ArrayList res, ArrayList indexes)
            {
            double[] slots = new double[24];
            foreach (KeyValuePair<DateTime, double> c in Counts(from, to, hFrom, hTo, indexes))
                slots[(c.Key.Hour - hFrom + 24 + offset) % 24] += c.Value;
            res = new ArrayList { slots };
            }

        /// <summary>res[0] holds one total per day from..to.</summary>
        public void DailySeveralDays (DateTime from, DateTime to, int hFrom, int hTo, out ArrayList res, ArrayList indexes)
            {
            double[] days = new double[Math.Max(0, (to.Date - from.Date).Days + 1)];
            foreach (KeyValuePair<DateTime, double> c in Counts(from, to, hFrom, hTo, indexes))
                days[(c.Key.Date - from.Date).Days] += c.Value;
            res = new ArrayList { days };
            }

        /// <summary>res[0] holds the totals of nSeries weeks' day dayOfWeek (1 = Monday .. 7 = Sunday), from the first one on or after from.</summary>
        public void OneWeekDayInSeveralDays (DateTime from, int nSeries, int hFrom, int hTo, out ArrayList res, int dayOfWeek, ArrayList indexes)
            {
            double[] days = new double[Math.Max(0, nSeries)];
            DateTime first = from.Date;
            while ((int)first.DayOfWeek != dayOfWeek % 7)
                first = first.AddDays(1);
            foreach (KeyValuePair<DateTime, double> c in Counts(first, first.AddDays(7 * (nSeries - 1)), hFrom, hTo, indexes))
                if (c.Key.DayOfWeek == first.DayOfWeek)
                    days[(c.Key.Date - first).Days / 7] += c.Value;
            res = new ArrayList { days };
            }

        // The time and masked sum of each hour read within the days from..to and the hour window.
        private IEnumerable<KeyValuePair<DateTime, double>> Counts (DateTime from, DateTime to, int hFrom, int hTo, ArrayList indexes)
            {
            foreach (KeyValuePair<DateTime, PGDataFle> d in data)
                if (d.Key.Date >= from.Date && d.Key.Date <= to.Date && InWindow(d.Key.Hour, hFrom, hTo))
                    yield return new KeyValuePair<DateTime, double>(d.Key, Sum(d.Value, indexes));
            }

        private static bool InWindow (int hour, int hFrom, int hTo)
            {
            return hFrom <= hTo ? hour >= hFrom && hour <= hTo : hour >= hFrom || hour <= hTo;
            }

        private static double Sum (PGDataFle d, ArrayList indexes)
            {
            long[] inOut = { d.peco1in, d.peco1out, d.peco2in, d.peco2out, d.peco3in, d.peco3out, d.peco4in, d.peco4out,
                             d.peco5in, d.peco5out, d.peco6in, d.peco6out, d.peco7in, d.peco7out, d.peco8in, d.peco8out };
            double sum = 0;
            foreach (int[] mask in indexes)
                for (int p = 0; p < mask.Length && p < 8; p++)
                    {
                    if (mask[p] == 1 || mask[p] == 3)
                        sum += inOut[2 * p];
                    if (mask[p] == 2 || mask[p] == 3)
                        sum += inOut[2 * p + 1];
                    }
            return sum;
            }
        }
    }
