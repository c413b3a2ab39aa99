/*
 * Declares the single-string callback delegate and the option enums for conversion;
 * MisarelDataOptions is the only combinable flag set.
 */
using System;

namespace PriraVia
{
    /// <summary>
    /// TestDataConverterControl uses this signature to receive the converter's trace, error and
    /// header-mismatch messages.
    /// </summary>
    public delegate void StringDelegate(string strParam);

    public enum ConversionGranularity
    {
        month = 0,
        day = 1,
        year = 2,
    }

    public enum ConverterColumns
    {
        MisarelData = 0,
        DateAndTime = 1,
        Shop = 2,
        Unit = 3,
    }

    public enum DateAndTimeOptions
    {
        Date = 0,
        Hour = 1,
    }

    /// <summary>
    /// Values are powers of two, so InData | OutData gives 3 and each flag can be tested on its
    /// own.
    /// </summary>
    [Flags]
    public enum MisarelDataOptions
    {
        InData = 1,
        OutData = 2,
        WorkTimeData = 4,
    }

    public enum ShopOptions
    {
        NameMisarelGraphName = 0,
        Formula = 1,
        City = 2,
        Zip = 3,
        Country = 4,
    }

    public enum UnitOptions
    {
        SerialNumber = 0,
        UnitRemoteName = 1,
        UnitMisarelGraphName = 2,
        IpAddress = 3,
        CounterType = 4,
        CounterLocation = 5,
        NumCounters = 6,
    }
}
