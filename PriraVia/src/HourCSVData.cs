namespace PriraVia
{
    /// <summary>
    /// One hour of data; each Misarel array holds values for that hour.
    /// </summary>
    public class HourCSVData
    {
        public string Hour { get; set; }
        public string[] MisarelIn { get; set; }
        public string[] MisarelOut { get; set; }
        public string[] MisarelWorkingTime { get; set; }
    }
}
