using System;
using System.Collections.Generic;
using System.IO;

namespace JoinCSV
{
    /// <summary>
    /// A daily count file with the date taken from its name; sorts by that date.
    /// </summary>
    public class PecoFileData : IComparable<PecoFileData>
    {
        public DateTime date;
        public FileInfo fileInfo;

        public PecoFileData(DateTime date, FileInfo fileInfo)
        {
            this.date = date;
            this.fileInfo = fileInfo;
        }

        public int CompareTo(PecoFileData other)
        {
            return date.CompareTo(other.date);
        }
    }

    /// <summary>
    /// One day's hourly rows, by counter number.
    /// </summary>
    public class PecosData
    {
        public Dictionary<int, List<PecosDataHour>> pecosData = new Dictionary<int, List<PecosDataHour>>();
    }

    /// <summary>
    /// One counter's counts in one hour.
    /// </summary>
    public class PecosDataHour
    {
        public int hour;
        public int inCount;
        public int outCount;
        public int workingTime;

        public PecosDataHour(int hour, int inCount, int outCount, int workingTime)
        {
            this.hour = hour;
            this.inCount = inCount;
            this.outCount = outCount;
            this.workingTime = workingTime;
        }
    }
}
