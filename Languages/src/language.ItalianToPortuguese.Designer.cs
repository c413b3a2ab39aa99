namespace Languages
{

    internal partial class language
    {

        internal static string IT_LBL_GROUPS
        {
            get
            {
                return ResourceManager.GetString("IT_LBL_GROUPS", resourceCulture);
            }
        }

        internal static string IT_LBL_HELPDOWNLOAD
        {
            get
            {
                return ResourceManager.GetString("IT_LBL_HELPDOWNLOAD", resourceCulture);
            }
        }

        internal static string IT_LBL_HELPNOTEXIST
        {
            get
            {
                return ResourceManager.GetString("IT_LBL_HELPNOTEXIST", resourceCulture);
            }
        }

        internal static string IT_LBL_HELPVIEWCHART
        {
            get
            {
                return ResourceManager.GetString("IT_LBL_HELPVIEWCHART", resourceCulture);
            }
        }

        internal static string IT_LBL_HIDE
        {
            get
            {
                return ResourceManager.GetString("IT_LBL_HIDE", resourceCulture);
            }
        }

        internal static string IT_LBL_IMPORTED
        {
            get
            {
                return ResourceManager.GetString("IT_LBL_IMPORTED", resourceCulture);
            }
        }

        internal static string IT_LBL_IN_COUNTS
        {
            get
            {
                return ResourceManager.GetString("IT_LBL_IN_COUNTS", resourceCulture);
            }
        }

        internal static string IT_LBL_INCREMENT
        {
            get
            {
                return ResourceManager.GetString("IT_LBL_INCREMENT", resourceCulture);
            }
        }

        internal static string IT_LBL_INTERVAL
        {
            get
            {
                return ResourceManager.GetString("IT_LBL_INTERVAL", resourceCulture);
            }
        }

        internal static string IT_LBL_IPADDRESSLIST
        {
            get
            {
                return ResourceManager.GetString("IT_LBL_IPADDRESSLIST", resourceCulture);
            }
        }

        internal static string IT_LBL_IPPORT
        {
            get
            {
                return ResourceManager.GetString("IT_LBL_IPPORT", resourceCulture);
            }
        }

        internal static string IT_LBL_JANUARY
        {
            get
            {
                return ResourceManager.GetString("IT_LBL_JANUARY", resourceCulture);
            }
        }

        internal static string IT_LBL_JULY
        {
            get
            {
                return ResourceManager.GetString("IT_LBL_JULY", resourceCulture);
            }
        }

        internal static string IT_LBL_JUNE
        {
            get
            {
                return ResourceManager.GetString("IT_LBL_JUNE", resourceCulture);
            }
        }

        internal static string IT_LBL_KEY
        {
            get
            {
                return ResourceManager.GetString("IT_LBL_KEY", resourceCulture);
            }
        }

        internal static string IT_LBL_LANGENGLISH
        {
            get
            {
                return ResourceManager.GetString("IT_LBL_LANGENGLISH", resourceCulture);
            }
        }

        internal static string IT_LBL_LANGFRENCH
        {
            get
            {
                return ResourceManager.GetString("IT_LBL_LANGFRENCH", resourceCulture);
            }
        }

        internal static string IT_LBL_LANGITALIAN
        {
            get
            {
                return ResourceManager.GetString("IT_LBL_LANGITALIAN", resourceCulture);
            }
        }

        internal static string IT_LBL_LANGPORTUGUESE
        {
            get
            {
                return ResourceManager.GetString("IT_LBL_LANGPORTUGUESE", resourceCulture);
            }
        }

        internal static string IT_LBL_LANGSPANISH
        {
            get
            {
                return ResourceManager.GetString("IT_LBL_LANGSPANISH", resourceCulture);
            }
        }

        internal static string IT_LBL_LANGUAGE
        {
            get
            {
                return ResourceManager.GetString("IT_LBL_LANGUAGE", resourceCulture);
            }
        }

        internal static string IT_LBL_LAST2YEARS
        {
            get
            {
                return ResourceManager.GetString("IT_LBL_LAST2YEARS", resourceCulture);
            }
        }

        internal static string IT_LBL_LASTDOWNLOAD
        {
            get
            {
                return ResourceManager.GetString("IT_LBL_LASTDOWNLOAD", resourceCulture);
            }
        }

        internal static string IT_LBL_LASTDOWNLOADMANUAL
        {
            get
            {
                return ResourceManager.GetString("IT_LBL_LASTDOWNLOADMANUAL", resourceCulture);
            }
        }

        internal static string IT_LBL_LASTDOWNLOADSCHEDULE
        {
            get
            {
                return ResourceManager.GetString("IT_LBL_LASTDOWNLOADSCHEDULE", resourceCulture);
            }
        }

        internal static string IT_LBL_LASTMANUALDOWN
        {
            get
            {
                return ResourceManager.GetString("IT_LBL_LASTMANUALDOWN", resourceCulture);
            }
        }

        internal static string IT_LBL_LASTWEEK
        {
            get
            {
                return ResourceManager.GetString("IT_LBL_LASTWEEK", resourceCulture);
            }
        }

        internal static string IT_LBL_MARCH
        {
            get
            {
                return ResourceManager.GetString("IT_LBL_MARCH", resourceCulture);
            }
        }

        internal static string IT_LBL_MAY
        {
            get
            {
                return ResourceManager.GetString("IT_LBL_MAY", resourceCulture);
            }
        }

        internal static string IT_LBL_MESSAGE
        {
            get
            {
                return ResourceManager.GetString("IT_LBL_MESSAGE", resourceCulture);
            }
        }

        internal static string IT_LBL_MONDAY
        {
            get
            {
                return ResourceManager.GetString("IT_LBL_MONDAY", resourceCulture);
            }
        }

        internal static string IT_LBL_MONDAYSHORT
        {
            get
            {
                return ResourceManager.GetString("IT_LBL_MONDAYSHORT", resourceCulture);
            }
        }

        internal static string IT_LBL_MONTH
        {
            get
            {
                return ResourceManager.GetString("IT_LBL_MONTH", resourceCulture);
            }
        }

        internal static string IT_LBL_MSITESCOUNTSNAME
        {
            get
            {
                return ResourceManager.GetString("IT_LBL_MSITESCOUNTSNAME", resourceCulture);
            }
        }

        internal static string IT_LBL_MSITESCOUNTSUNITS
        {
            get
            {
                return ResourceManager.GetString("IT_LBL_MSITESCOUNTSUNITS", resourceCulture);
            }
        }

        internal static string IT_LBL_MSITESGLOBALVARIABLE
        {
            get
            {
                return ResourceManager.GetString("IT_LBL_MSITESGLOBALVARIABLE", resourceCulture);
            }
        }

        internal static string IT_LBL_MSITESGLOBALVARIABLES
        {
            get
            {
                return ResourceManager.GetString("IT_LBL_MSITESGLOBALVARIABLES", resourceCulture);
            }
        }

        internal static string IT_LBL_MSITESIMPORTEDVARIABLE
        {
            get
            {
                return ResourceManager.GetString("IT_LBL_MSITESIMPORTEDVARIABLE", resourceCulture);
            }
        }

        internal static string IT_LBL_MULTISITE
        {
            get
            {
                return ResourceManager.GetString("IT_LBL_MULTISITE", resourceCulture);
            }
        }

        internal static string IT_LBL_MULTISITES
        {
            get
            {
                return ResourceManager.GetString("IT_LBL_MULTISITES", resourceCulture);
            }
        }

        internal static string IT_LBL_NAME
        {
            get
            {
                return ResourceManager.GetString("IT_LBL_NAME", resourceCulture);
            }
        }

        internal static string IT_LBL_NEVER
        {
            get
            {
                return ResourceManager.GetString("IT_LBL_NEVER", resourceCulture);
            }
        }

        internal static string IT_LBL_NO
        {
            get
            {
                return ResourceManager.GetString("IT_LBL_NO", resourceCulture);
            }
        }

        internal static string IT_LBL_NOTMOREEXTERNALCOUNTER
        {
            get
            {
                return ResourceManager.GetString("IT_LBL_NOTMOREEXTERNALCOUNTER", resourceCulture);
            }
        }

        internal static string IT_LBL_NOVEMBER
        {
            get
            {
                return ResourceManager.GetString("IT_LBL_NOVEMBER", resourceCulture);
            }
        }

        internal static string IT_LBL_OCTOBER
        {
            get
            {
                return ResourceManager.GetString("IT_LBL_OCTOBER", resourceCulture);
            }
        }

        internal static string IT_LBL_OPENLIKELASTTIME
        {
            get
            {
                return ResourceManager.GetString("IT_LBL_OPENLIKELASTTIME", resourceCulture);
            }
        }

        internal static string IT_LBL_OPTIONS
        {
            get
            {
                return ResourceManager.GetString("IT_LBL_OPTIONS", resourceCulture);
            }
        }

        internal static string IT_LBL_OUT_COUNTS
        {
            get
            {
                return ResourceManager.GetString("IT_LBL_OUT_COUNTS", resourceCulture);
            }
        }

        internal static string IT_LBL_PASSWORD
        {
            get
            {
                return ResourceManager.GetString("IT_LBL_PASSWORD", resourceCulture);
            }
        }

        internal static string IT_LBL_PERCENTAGE
        {
            get
            {
                return ResourceManager.GetString("IT_LBL_PERCENTAGE", resourceCulture);
            }
        }

        internal static string IT_LBL_PROPERTIES
        {
            get
            {
                return ResourceManager.GetString("IT_LBL_PROPERTIES", resourceCulture);
            }
        }

        internal static string IT_LBL_REMOTEMACHINES
        {
            get
            {
                return ResourceManager.GetString("IT_LBL_REMOTEMACHINES", resourceCulture);
            }
        }

        internal static string IT_LBL_SAMPLE
        {
            get
            {
                return ResourceManager.GetString("IT_LBL_SAMPLE", resourceCulture);
            }
        }

        internal static string IT_LBL_SATURDAY
        {
            get
            {
                return ResourceManager.GetString("IT_LBL_SATURDAY", resourceCulture);
            }
        }

        internal static string IT_LBL_SATURDAYSHORT
        {
            get
            {
                return ResourceManager.GetString("IT_LBL_SATURDAYSHORT", resourceCulture);
            }
        }

        internal static string IT_LBL_SCHEDULE
        {
            get
            {
                return ResourceManager.GetString("IT_LBL_SCHEDULE", resourceCulture);
            }
        }

        internal static string IT_LBL_SCHEDULEENABLED
        {
            get
            {
                return ResourceManager.GetString("IT_LBL_SCHEDULEENABLED", resourceCulture);
            }
        }

        internal static string IT_LBL_SCHEDULERDESCRIPTION
        {
            get
            {
                return ResourceManager.GetString("IT_LBL_SCHEDULERDESCRIPTION", resourceCulture);
            }
        }

        internal static string IT_LBL_SCHEDULETASKDATA
        {
            get
            {
                return ResourceManager.GetString("IT_LBL_SCHEDULETASKDATA", resourceCulture);
            }
        }

        internal static string IT_LBL_SELECTCHART
        {
            get
            {
                return ResourceManager.GetString("IT_LBL_SELECTCHART", resourceCulture);
            }
        }

        internal static string IT_LBL_SELECTSTARTWORKINGTIME
        {
            get
            {
                return ResourceManager.GetString("IT_LBL_SELECTSTARTWORKINGTIME", resourceCulture);
            }
        }

        internal static string IT_LBL_SELLANGUAGE
        {
            get
            {
                return ResourceManager.GetString("IT_LBL_SELLANGUAGE", resourceCulture);
            }
        }

        internal static string IT_LBL_SEPTEMBER
        {
            get
            {
                return ResourceManager.GetString("IT_LBL_SEPTEMBER", resourceCulture);
            }
        }

        internal static string IT_LBL_SERVER
        {
            get
            {
                return ResourceManager.GetString("IT_LBL_SERVER", resourceCulture);
            }
        }

        internal static string IT_LBL_SHOP
        {
            get
            {
                return ResourceManager.GetString("IT_LBL_SHOP", resourceCulture);
            }
        }

        internal static string IT_LBL_SHOPPPTY
        {
            get
            {
                return ResourceManager.GetString("IT_LBL_SHOPPPTY", resourceCulture);
            }
        }

        internal static string IT_LBL_SHOPS
        {
            get
            {
                return ResourceManager.GetString("IT_LBL_SHOPS", resourceCulture);
            }
        }

        internal static string IT_LBL_SHOPSGROUP
        {
            get
            {
                return ResourceManager.GetString("IT_LBL_SHOPSGROUP", resourceCulture);
            }
        }

        internal static string IT_LBL_START
        {
            get
            {
                return ResourceManager.GetString("IT_LBL_START", resourceCulture);
            }
        }

        internal static string IT_LBL_STARTWORKINGTIME
        {
            get
            {
                return ResourceManager.GetString("IT_LBL_STARTWORKINGTIME", resourceCulture);
            }
        }

        internal static string IT_LBL_STATE
        {
            get
            {
                return ResourceManager.GetString("IT_LBL_STATE", resourceCulture);
            }
        }

        internal static string IT_LBL_SUNDAY
        {
            get
            {
                return ResourceManager.GetString("IT_LBL_SUNDAY", resourceCulture);
            }
        }

        internal static string IT_LBL_SUNDAYSHORT
        {
            get
            {
                return ResourceManager.GetString("IT_LBL_SUNDAYSHORT", resourceCulture);
            }
        }

        internal static string IT_LBL_THISWEEK
        {
            get
            {
                return ResourceManager.GetString("IT_LBL_THISWEEK", resourceCulture);
            }
        }

        internal static string IT_LBL_THURSDAY
        {
            get
            {
                return ResourceManager.GetString("IT_LBL_THURSDAY", resourceCulture);
            }
        }

        internal static string IT_LBL_THURSDAYSHORT
        {
            get
            {
                return ResourceManager.GetString("IT_LBL_THURSDAYSHORT", resourceCulture);
            }
        }

        internal static string IT_LBL_TIME
        {
            get
            {
                return ResourceManager.GetString("IT_LBL_TIME", resourceCulture);
            }
        }

        internal static string IT_LBL_TIMELOG
        {
            get
            {
                return ResourceManager.GetString("IT_LBL_TIMELOG", resourceCulture);
            }
        }

        internal static string IT_LBL_TIMETABLE
        {
            get
            {
                return ResourceManager.GetString("IT_LBL_TIMETABLE", resourceCulture);
            }
        }

        internal static string IT_LBL_TO
        {
            get
            {
                return ResourceManager.GetString("IT_LBL_TO", resourceCulture);
            }
        }

        internal static string IT_LBL_TODAY
        {
            get
            {
                return ResourceManager.GetString("IT_LBL_TODAY", resourceCulture);
            }
        }

        internal static string IT_LBL_TOTAL
        {
            get
            {
                return ResourceManager.GetString("IT_LBL_TOTAL", resourceCulture);
            }
        }

        internal static string IT_LBL_TOTALLEGEND
        {
            get
            {
                return ResourceManager.GetString("IT_LBL_TOTALLEGEND", resourceCulture);
            }
        }

        internal static string IT_LBL_TTIP_CHANGECHARPARAMS
        {
            get
            {
                return ResourceManager.GetString("IT_LBL_TTIP_CHANGECHARPARAMS", resourceCulture);
            }
        }

        internal static string IT_LBL_TTIP_EXPORTDATA
        {
            get
            {
                return ResourceManager.GetString("IT_LBL_TTIP_EXPORTDATA", resourceCulture);
            }
        }

        internal static string IT_LBL_TTIP_GOTO
        {
            get
            {
                return ResourceManager.GetString("IT_LBL_TTIP_GOTO", resourceCulture);
            }
        }

        internal static string IT_LBL_TTIP_NOSCHEDULETASKS
        {
            get
            {
                return ResourceManager.GetString("IT_LBL_TTIP_NOSCHEDULETASKS", resourceCulture);
            }
        }

        internal static string IT_LBL_TTIP_SCHEDULEDISABLED
        {
            get
            {
                return ResourceManager.GetString("IT_LBL_TTIP_SCHEDULEDISABLED", resourceCulture);
            }
        }

        internal static string IT_LBL_TTIP_SHOWNEXTINTERVAL
        {
            get
            {
                return ResourceManager.GetString("IT_LBL_TTIP_SHOWNEXTINTERVAL", resourceCulture);
            }
        }

        internal static string IT_LBL_TTIP_SHOWPREVINTERVAL
        {
            get
            {
                return ResourceManager.GetString("IT_LBL_TTIP_SHOWPREVINTERVAL", resourceCulture);
            }
        }

        internal static string IT_LBL_TTIP_VIEWLABELS
        {
            get
            {
                return ResourceManager.GetString("IT_LBL_TTIP_VIEWLABELS", resourceCulture);
            }
        }

        internal static string IT_LBL_TTIP_ZOOMOFF
        {
            get
            {
                return ResourceManager.GetString("IT_LBL_TTIP_ZOOMOFF", resourceCulture);
            }
        }

        internal static string IT_LBL_TUESDAY
        {
            get
            {
                return ResourceManager.GetString("IT_LBL_TUESDAY", resourceCulture);
            }
        }

        internal static string IT_LBL_TUESDAYSHORT
        {
            get
            {
                return ResourceManager.GetString("IT_LBL_TUESDAYSHORT", resourceCulture);
            }
        }

        internal static string IT_LBL_TYPE
        {
            get
            {
                return ResourceManager.GetString("IT_LBL_TYPE", resourceCulture);
            }
        }

        internal static string IT_LBL_UNIT
        {
            get
            {
                return ResourceManager.GetString("IT_LBL_UNIT", resourceCulture);
            }
        }

        internal static string IT_LBL_UNITS
        {
            get
            {
                return ResourceManager.GetString("IT_LBL_UNITS", resourceCulture);
            }
        }

        internal static string IT_LBL_UPDATESTATUS
        {
            get
            {
                return ResourceManager.GetString("IT_LBL_UPDATESTATUS", resourceCulture);
            }
        }

        internal static string IT_LBL_USERNAME
        {
            get
            {
                return ResourceManager.GetString("IT_LBL_USERNAME", resourceCulture);
            }
        }

        internal static string IT_LBL_USERTASKTITLE
        {
            get
            {
                return ResourceManager.GetString("IT_LBL_USERTASKTITLE", resourceCulture);
            }
        }

        internal static string IT_LBL_VARIABLE
        {
            get
            {
                return ResourceManager.GetString("IT_LBL_VARIABLE", resourceCulture);
            }
        }

        internal static string IT_LBL_VARIABLECOUNTS
        {
            get
            {
                return ResourceManager.GetString("IT_LBL_VARIABLECOUNTS", resourceCulture);
            }
        }

        internal static string IT_LBL_VARIABLEIMPORT
        {
            get
            {
                return ResourceManager.GetString("IT_LBL_VARIABLEIMPORT", resourceCulture);
            }
        }

        internal static string IT_LBL_VARIABLEIMPORTEDRATIO1
        {
            get
            {
                return ResourceManager.GetString("IT_LBL_VARIABLEIMPORTEDRATIO1", resourceCulture);
            }
        }

        internal static string IT_LBL_VARIABLEIMPORTEDRATIO2
        {
            get
            {
                return ResourceManager.GetString("IT_LBL_VARIABLEIMPORTEDRATIO2", resourceCulture);
            }
        }

        internal static string IT_LBL_VARIABLEIMPORTEDSUM
        {
            get
            {
                return ResourceManager.GetString("IT_LBL_VARIABLEIMPORTEDSUM", resourceCulture);
            }
        }

        internal static string IT_LBL_VARIABLES
        {
            get
            {
                return ResourceManager.GetString("IT_LBL_VARIABLES", resourceCulture);
            }
        }

        internal static string IT_LBL_VIEWCHART
        {
            get
            {
                return ResourceManager.GetString("IT_LBL_VIEWCHART", resourceCulture);
            }
        }

        internal static string IT_LBL_WEDNESDAY
        {
            get
            {
                return ResourceManager.GetString("IT_LBL_WEDNESDAY", resourceCulture);
            }
        }

        internal static string IT_LBL_WEDNESDAYSHORT
        {
            get
            {
                return ResourceManager.GetString("IT_LBL_WEDNESDAYSHORT", resourceCulture);
            }
        }

        internal static string IT_LBL_WEEK
        {
            get
            {
                return ResourceManager.GetString("IT_LBL_WEEK", resourceCulture);
            }
        }

        internal static string IT_LBL_WEEKS
        {
            get
            {
                return ResourceManager.GetString("IT_LBL_WEEKS", resourceCulture);
            }
        }

        internal static string IT_LBL_YEAR
        {
            get
            {
                return ResourceManager.GetString("IT_LBL_YEAR", resourceCulture);
            }
        }

        internal static string IT_LBL_YES
        {
            get
            {
                return ResourceManager.GetString("IT_LBL_YES", resourceCulture);
            }
        }

        internal static string IT_LBL_YESTERDAY
        {
            get
            {
                return ResourceManager.GetString("IT_LBL_YESTERDAY", resourceCulture);
            }
        }

        internal static string IT_LBL_ZIP
        {
            get
            {
                return ResourceManager.GetString("IT_LBL_ZIP", resourceCulture);
            }
        }

        internal static string IT_MNU_ABOUT
        {
            get
            {
                return ResourceManager.GetString("IT_MNU_ABOUT", resourceCulture);
            }
        }

        internal static string IT_MNU_CLUSTERING
        {
            get
            {
                return ResourceManager.GetString("IT_MNU_CLUSTERING", resourceCulture);
            }
        }

        internal static string IT_MNU_CONFIG
        {
            get
            {
                return ResourceManager.GetString("IT_MNU_CONFIG", resourceCulture);
            }
        }

        internal static string IT_MNU_CONTENT
        {
            get
            {
                return ResourceManager.GetString("IT_MNU_CONTENT", resourceCulture);
            }
        }

        internal static string IT_MNU_COPYCLIPBOARD
        {
            get
            {
                return ResourceManager.GetString("IT_MNU_COPYCLIPBOARD", resourceCulture);
            }
        }

        internal static string IT_MNU_EXIT
        {
            get
            {
                return ResourceManager.GetString("IT_MNU_EXIT", resourceCulture);
            }
        }

        internal static string IT_MNU_EXPORTCSV
        {
            get
            {
                return ResourceManager.GetString("IT_MNU_EXPORTCSV", resourceCulture);
            }
        }

        internal static string IT_MNU_EXPORTFILE
        {
            get
            {
                return ResourceManager.GetString("IT_MNU_EXPORTFILE", resourceCulture);
            }
        }

        internal static string IT_MNU_EXPORTIMAGE
        {
            get
            {
                return ResourceManager.GetString("IT_MNU_EXPORTIMAGE", resourceCulture);
            }
        }

        internal static string IT_MNU_FILE
        {
            get
            {
                return ResourceManager.GetString("IT_MNU_FILE", resourceCulture);
            }
        }

        internal static string IT_MNU_FILEFORMAT
        {
            get
            {
                return ResourceManager.GetString("IT_MNU_FILEFORMAT", resourceCulture);
            }
        }

        internal static string IT_MNU_HELP
        {
            get
            {
                return ResourceManager.GetString("IT_MNU_HELP", resourceCulture);
            }
        }

        internal static string IT_MNU_OPEN
        {
            get
            {
                return ResourceManager.GetString("IT_MNU_OPEN", resourceCulture);
            }
        }

        internal static string IT_MNU_PAGESETUP
        {
            get
            {
                return ResourceManager.GetString("IT_MNU_PAGESETUP", resourceCulture);
            }
        }

        internal static string IT_MNU_PREVIEWPRINT
        {
            get
            {
                return ResourceManager.GetString("IT_MNU_PREVIEWPRINT", resourceCulture);
            }
        }

        internal static string IT_MNU_PRINT
        {
            get
            {
                return ResourceManager.GetString("IT_MNU_PRINT", resourceCulture);
            }
        }

        internal static string IT_MNU_RESTORECLUSTERS
        {
            get
            {
                return ResourceManager.GetString("IT_MNU_RESTORECLUSTERS", resourceCulture);
            }
        }

        internal static string IT_MNU_SAVE
        {
            get
            {
                return ResourceManager.GetString("IT_MNU_SAVE", resourceCulture);
            }
        }

        internal static string IT_MNU_SELECTCLUSTER
        {
            get
            {
                return ResourceManager.GetString("IT_MNU_SELECTCLUSTER", resourceCulture);
            }
        }

        internal static string IT_MNU_SELECTDAY
        {
            get
            {
                return ResourceManager.GetString("IT_MNU_SELECTDAY", resourceCulture);
            }
        }

        internal static string IT_MNU_TOOLS
        {
            get
            {
                return ResourceManager.GetString("IT_MNU_TOOLS", resourceCulture);
            }
        }

        internal static string IT_MSGBOXTEXT_ADDSHOPANDUNIT
        {
            get
            {
                return ResourceManager.GetString("IT_MSGBOXTEXT_ADDSHOPANDUNIT", resourceCulture);
            }
        }

        internal static string IT_MSGBOXTEXT_CONFIGSAVED
        {
            get
            {
                return ResourceManager.GetString("IT_MSGBOXTEXT_CONFIGSAVED", resourceCulture);
            }
        }

        internal static string IT_MSGBOXTEXT_DELETE
        {
            get
            {
                return ResourceManager.GetString("IT_MSGBOXTEXT_DELETE", resourceCulture);
            }
        }

        internal static string IT_MSGBOXTEXT_DELETEELEMENT
        {
            get
            {
                return ResourceManager.GetString("IT_MSGBOXTEXT_DELETEELEMENT", resourceCulture);
            }
        }

        internal static string IT_MSGBOXTEXT_DELETELOG
        {
            get
            {
                return ResourceManager.GetString("IT_MSGBOXTEXT_DELETELOG", resourceCulture);
            }
        }

        internal static string IT_MSGBOXTEXT_DOWNLOADNOTFINISH
        {
            get
            {
                return ResourceManager.GetString("IT_MSGBOXTEXT_DOWNLOADNOTFINISH", resourceCulture);
            }
        }

        internal static string IT_MSGBOXTEXT_EXISTINSTANCE
        {
            get
            {
                return ResourceManager.GetString("IT_MSGBOXTEXT_EXISTINSTANCE", resourceCulture);
            }
        }

        internal static string IT_MSGBOXTEXT_INFORMATION
        {
            get
            {
                return ResourceManager.GetString("IT_MSGBOXTEXT_INFORMATION", resourceCulture);
            }
        }

        internal static string IT_MSGBOXTEXT_ONLYVARIABLEEXTERNALCOUNTER
        {
            get
            {
                return ResourceManager.GetString("IT_MSGBOXTEXT_ONLYVARIABLEEXTERNALCOUNTER", resourceCulture);
            }
        }

        internal static string IT_MSGBOXTEXT_RESET
        {
            get
            {
                return ResourceManager.GetString("IT_MSGBOXTEXT_RESET", resourceCulture);
            }
        }

        internal static string IT_MSGBOXTEXT_RESTORECHARTS
        {
            get
            {
                return ResourceManager.GetString("IT_MSGBOXTEXT_RESTORECHARTS", resourceCulture);
            }
        }

        internal static string IT_MSGBOXTEXT_SELECTENDDATEINTERVAL
        {
            get
            {
                return ResourceManager.GetString("IT_MSGBOXTEXT_SELECTENDDATEINTERVAL", resourceCulture);
            }
        }

        internal static string IT_MSGBOXTEXT_SELECTGROUPVARIABLE
        {
            get
            {
                return ResourceManager.GetString("IT_MSGBOXTEXT_SELECTGROUPVARIABLE", resourceCulture);
            }
        }

        internal static string IT_MSGBOXTEXT_SELECTSHOPVARIABLE
        {
            get
            {
                return ResourceManager.GetString("IT_MSGBOXTEXT_SELECTSHOPVARIABLE", resourceCulture);
            }
        }

        internal static string IT_MSGBOXTEXT_SELECTSHOPVARIABLE2
        {
            get
            {
                return ResourceManager.GetString("IT_MSGBOXTEXT_SELECTSHOPVARIABLE2", resourceCulture);
            }
        }

        internal static string IT_MSGBOXTEXT_SELECTSTARTDATEINTERVAL
        {
            get
            {
                return ResourceManager.GetString("IT_MSGBOXTEXT_SELECTSTARTDATEINTERVAL", resourceCulture);
            }
        }

        internal static string IT_MSGBOXTEXT_SELECTSTARTDATEINTERVAL2
        {
            get
            {
                return ResourceManager.GetString("IT_MSGBOXTEXT_SELECTSTARTDATEINTERVAL2", resourceCulture);
            }
        }

        internal static string IT_MSGBOXTEXT_STARTSEARCH
        {
            get
            {
                return ResourceManager.GetString("IT_MSGBOXTEXT_STARTSEARCH", resourceCulture);
            }
        }

        internal static string IT_MSGBOXTITLE_DELETING
        {
            get
            {
                return ResourceManager.GetString("IT_MSGBOXTITLE_DELETING", resourceCulture);
            }
        }

        internal static string IT_MSGBOXTITLE_SEARCH
        {
            get
            {
                return ResourceManager.GetString("IT_MSGBOXTITLE_SEARCH", resourceCulture);
            }
        }

        internal static string PT_BTN_ADD
        {
            get
            {
                return ResourceManager.GetString("PT_BTN_ADD", resourceCulture);
            }
        }

        internal static string PT_BTN_APPLY
        {
            get
            {
                return ResourceManager.GetString("PT_BTN_APPLY", resourceCulture);
            }
        }

        internal static string PT_BTN_CANCEL
        {
            get
            {
                return ResourceManager.GetString("PT_BTN_CANCEL", resourceCulture);
            }
        }

        internal static string PT_BTN_CLOSE
        {
            get
            {
                return ResourceManager.GetString("PT_BTN_CLOSE", resourceCulture);
            }
        }

        internal static string PT_BTN_DELETE
        {
            get
            {
                return ResourceManager.GetString("PT_BTN_DELETE", resourceCulture);
            }
        }

        internal static string PT_BTN_DOWNLOADNOW
        {
            get
            {
                return ResourceManager.GetString("PT_BTN_DOWNLOADNOW", resourceCulture);
            }
        }

        internal static string PT_BTN_DWNSCHEDULE
        {
            get
            {
                return ResourceManager.GetString("PT_BTN_DWNSCHEDULE", resourceCulture);
            }
        }

        internal static string PT_BTN_EDIT
        {
            get
            {
                return ResourceManager.GetString("PT_BTN_EDIT", resourceCulture);
            }
        }

        internal static string PT_BTN_FILTER
        {
            get
            {
                return ResourceManager.GetString("PT_BTN_FILTER", resourceCulture);
            }
        }

        internal static string PT_BTN_HIDELOG
        {
            get
            {
                return ResourceManager.GetString("PT_BTN_HIDELOG", resourceCulture);
            }
        }

        internal static string PT_BTN_NEW
        {
            get
            {
                return ResourceManager.GetString("PT_BTN_NEW", resourceCulture);
            }
        }

        internal static string PT_BTN_NEXT
        {
            get
            {
                return ResourceManager.GetString("PT_BTN_NEXT", resourceCulture);
            }
        }

        internal static string PT_BTN_OK
        {
            get
            {
                return ResourceManager.GetString("PT_BTN_OK", resourceCulture);
            }
        }

        internal static string PT_BTN_RESTORE
        {
            get
            {
                return ResourceManager.GetString("PT_BTN_RESTORE", resourceCulture);
            }
        }

        internal static string PT_BTN_SAVE
        {
            get
            {
                return ResourceManager.GetString("PT_BTN_SAVE", resourceCulture);
            }
        }

        internal static string PT_BTN_SEARCH
        {
            get
            {
                return ResourceManager.GetString("PT_BTN_SEARCH", resourceCulture);
            }
        }

        internal static string PT_BTN_SHOWLOG
        {
            get
            {
                return ResourceManager.GetString("PT_BTN_SHOWLOG", resourceCulture);
            }
        }

        internal static string PT_BTN_TEMPLATEFIRE
        {
            get
            {
                return ResourceManager.GetString("PT_BTN_TEMPLATEFIRE", resourceCulture);
            }
        }

        internal static string PT_BTN_TEMPLATESEA
        {
            get
            {
                return ResourceManager.GetString("PT_BTN_TEMPLATESEA", resourceCulture);
            }
        }

        internal static string PT_BTN_UNDOFILTER
        {
            get
            {
                return ResourceManager.GetString("PT_BTN_UNDOFILTER", resourceCulture);
            }
        }

        internal static string PT_ERR_MSGBOXTEXT_ACCESDANIED
        {
            get
            {
                return ResourceManager.GetString("PT_ERR_MSGBOXTEXT_ACCESDANIED", resourceCulture);
            }
        }

        internal static string PT_ERR_MSGBOXTEXT_ADDCOUNTER
        {
            get
            {
                return ResourceManager.GetString("PT_ERR_MSGBOXTEXT_ADDCOUNTER", resourceCulture);
            }
        }

        internal static string PT_ERR_MSGBOXTEXT_ALPHANUMERIC
        {
            get
            {
                return ResourceManager.GetString("PT_ERR_MSGBOXTEXT_ALPHANUMERIC", resourceCulture);
            }
        }

        internal static string PT_ERR_MSGBOXTEXT_CONFIRMPWS
        {
            get
            {
                return ResourceManager.GetString("PT_ERR_MSGBOXTEXT_CONFIRMPWS", resourceCulture);
            }
        }

        internal static string PT_ERR_MSGBOXTEXT_COUNTPATH01
        {
            get
            {
                return ResourceManager.GetString("PT_ERR_MSGBOXTEXT_COUNTPATH01", resourceCulture);
            }
        }
    }
}
