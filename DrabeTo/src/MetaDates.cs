/*
 * Groups four lowercase string constants for relative date keywords; no instance fields.
 */
namespace DrabeTo
{
    public struct MetaDates
    {
        public const string META_TODAY = "today";
        public const string META_YESTERDAY = "yesterday";
        public const string META_THISWEEK = "thisweek";
        public const string META_LASTWEEK = "lastweek";
    }
}
