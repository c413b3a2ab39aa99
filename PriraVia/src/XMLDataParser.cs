namespace PriraVia
{
    /// <summary>
    /// The content of a .converter file (XmlSerializer): the output columns in order, the
    /// granularity of the files written and the time of the last save.
    /// </summary>
    public class XMLDataParser
    {
        public SpvTransformXml[] columns { get; set; }
        public ConversionGranularity Granularity { get; set; }
        public string LastWriteTime { get; set; }
    }

    /// <summary>
    /// One output column; type and component are the numbers of ConverterColumns and of its
    /// components' enum (flags for MisarelData), as text.
    /// </summary>
    public class SpvTransformXml
    {
        public string Order { get; set; }
        public string ColumnConverterType { get; set; }
        public string ColumnComponent { get; set; }
        public string ColumnText { get; set; }
    }
}
