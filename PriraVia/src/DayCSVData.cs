/*
 * Pairs a file name with the list of HourCSVData rows for it.
 */
using System.Collections.Generic;

namespace PriraVia
{
    public class DayCSVData
    {
        public string FileName { get; set; }
        public List<HourCSVData> FileCSVData { get; set; }
    }
}
