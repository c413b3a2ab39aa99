namespace Configurations
    {
    /// <summary>A part of the settings file that failed to load (General.LoadByParts).</summary>
    public enum ConfFail { BDSettings, FileSettings, BelmeviaConf, GeneralConf, LastGraph, ClusterGraph, MailData, CounterGet, NotConfigurationFile, ConfFileWithoutConfigurationPath }

    /// <summary>How often a scheduled download runs. Its name is stored in the schedule file; NoRepeat never runs.</summary>
    public enum ScheduleFrequency { NoRepeat, Once, Hourly, Daily, Weekly, Monthly }

    /// <summary>State of the download service, written to the schedule file.</summary>
    public enum ServiceState { Initializing, Idle, Downloading, Stopped }

    /// <summary>What a download is for; stored as "0" (shop) and "1" (group).</summary>
    public enum eDownloadItemType { None = -1, Shop = 0, Group = 1 }

    /// <summary>Download of all the data or of the new data only; stored as "0" and "1".</summary>
    public enum eDownloadType { None = -1, Full = 0, Incremental = 1 }

    /// <summary>Detail level of a chart's X axis.</summary>
    public enum TypePieChartInterval { Days, Hours, Weeks, Months, Weekday, Interval, Cont_Days }
    }
