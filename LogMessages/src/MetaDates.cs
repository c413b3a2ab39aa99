/*
 * Holds string keywords for relative date ranges: today, yesterday, this week, last week.
 */
namespace LogMessages
{
    public struct MetaDates
    {
        public const string META_TODAY = "today";
        public const string META_YESTERDAY = "yesterday";
        public const string META_THISWEEK = "thisweek";
        public const string META_LASTWEEK = "lastweek";
    }
}
