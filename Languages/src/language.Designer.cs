namespace Languages {
    internal partial class language {
        
        internal static string EN_LBL_LASTDOWNLOADSCHEDULE {
            get {
                return ResourceManager.GetString("EN_LBL_LASTDOWNLOADSCHEDULE", resourceCulture);
            }
        }
        
        internal static string EN_LBL_LASTMANUALDOWN {
            get {
                return ResourceManager.GetString("EN_LBL_LASTMANUALDOWN", resourceCulture);
            }
        }
        
        internal static string EN_LBL_LASTWEEK {
            get {
                return ResourceManager.GetString("EN_LBL_LASTWEEK", resourceCulture);
            }
        }
        
        internal static string EN_LBL_MARCH {
            get {
                return ResourceManager.GetString("EN_LBL_MARCH", resourceCulture);
            }
        }
        
        internal static string EN_LBL_MAY {
            get {
                return ResourceManager.GetString("EN_LBL_MAY", resourceCulture);
            }
        }
        
        internal static string EN_LBL_MESSAGE {
            get {
                return ResourceManager.GetString("EN_LBL_MESSAGE", resourceCulture);
            }
        }
        
        internal static string EN_LBL_MONDAY {
            get {
                return ResourceManager.GetString("EN_LBL_MONDAY", resourceCulture);
            }
        }
        
        internal static string EN_LBL_MONDAYSHORT {
            get {
                return ResourceManager.GetString("EN_LBL_MONDAYSHORT", resourceCulture);
            }
        }
        
        internal static string EN_LBL_MONTH {
            get {
                return ResourceManager.GetString("EN_LBL_MONTH", resourceCulture);
            }
        }
        
        internal static string EN_LBL_MSITESCOUNTSNAME {
            get {
                return ResourceManager.GetString("EN_LBL_MSITESCOUNTSNAME", resourceCulture);
            }
        }
        
        internal static string EN_LBL_MSITESCOUNTSUNITS {
            get {
                return ResourceManager.GetString("EN_LBL_MSITESCOUNTSUNITS", resourceCulture);
            }
        }
        
        internal static string EN_LBL_MSITESGLOBALVARIABLE {
            get {
                return ResourceManager.GetString("EN_LBL_MSITESGLOBALVARIABLE", resourceCulture);
            }
        }
        
        internal static string EN_LBL_MSITESGLOBALVARIABLES {
            get {
                return ResourceManager.GetString("EN_LBL_MSITESGLOBALVARIABLES", resourceCulture);
            }
        }
        
        internal static string EN_LBL_MSITESIMPORTEDVARIABLE {
            get {
                return ResourceManager.GetString("EN_LBL_MSITESIMPORTEDVARIABLE", resourceCulture);
            }
        }
        
        internal static string EN_LBL_MULTISITE {
            get {
                return ResourceManager.GetString("EN_LBL_MULTISITE", resourceCulture);
            }
        }
        
        internal static string EN_LBL_MULTISITES {
            get {
                return ResourceManager.GetString("EN_LBL_MULTISITES", resourceCulture);
            }
        }
        
        internal static string EN_LBL_NAME {
            get {
                return ResourceManager.GetString("EN_LBL_NAME", resourceCulture);
            }
        }
        
        internal static string EN_LBL_NEVER {
            get {
                return ResourceManager.GetString("EN_LBL_NEVER", resourceCulture);
            }
        }
        
        internal static string EN_LBL_NO {
            get {
                return ResourceManager.GetString("EN_LBL_NO", resourceCulture);
            }
        }
        
        internal static string EN_LBL_NOTMOREEXTERNALCOUNTER {
            get {
                return ResourceManager.GetString("EN_LBL_NOTMOREEXTERNALCOUNTER", resourceCulture);
            }
        }
        
        internal static string EN_LBL_NOVEMBER {
            get {
                return ResourceManager.GetString("EN_LBL_NOVEMBER", resourceCulture);
            }
        }
        
        internal static string EN_LBL_OCTOBER {
            get {
                return ResourceManager.GetString("EN_LBL_OCTOBER", resourceCulture);
            }
        }
        
        internal static string EN_LBL_OPENLIKELASTTIME {
            get {
                return ResourceManager.GetString("EN_LBL_OPENLIKELASTTIME", resourceCulture);
            }
        }
        
        internal static string EN_LBL_OPTIONS {
            get {
                return ResourceManager.GetString("EN_LBL_OPTIONS", resourceCulture);
            }
        }
        
        internal static string EN_LBL_OUT_COUNTS {
            get {
                return ResourceManager.GetString("EN_LBL_OUT_COUNTS", resourceCulture);
            }
        }
        
        internal static string EN_LBL_PASSWORD {
            get {
                return ResourceManager.GetString("EN_LBL_PASSWORD", resourceCulture);
            }
        }
        
        internal static string EN_LBL_PERCENTAGE {
            get {
                return ResourceManager.GetString("EN_LBL_PERCENTAGE", resourceCulture);
            }
        }
        
        internal static string EN_LBL_PROPERTIES {
            get {
                return ResourceManager.GetString("EN_LBL_PROPERTIES", resourceCulture);
            }
        }
        
        internal static string EN_LBL_REMOTEMACHINES {
            get {
                return ResourceManager.GetString("EN_LBL_REMOTEMACHINES", resourceCulture);
            }
        }
        
        internal static string EN_LBL_SAMPLE {
            get {
                return ResourceManager.GetString("EN_LBL_SAMPLE", resourceCulture);
            }
        }
        
        internal static string EN_LBL_SATURDAY {
            get {
                return ResourceManager.GetString("EN_LBL_SATURDAY", resourceCulture);
            }
        }
        
        internal static string EN_LBL_SATURDAYSHORT {
            get {
                return ResourceManager.GetString("EN_LBL_SATURDAYSHORT", resourceCulture);
            }
        }
        
        internal static string EN_LBL_SCHEDULE {
            get {
                return ResourceManager.GetString("EN_LBL_SCHEDULE", resourceCulture);
            }
        }
        
        internal static string EN_LBL_SCHEDULEENABLED {
            get {
                return ResourceManager.GetString("EN_LBL_SCHEDULEENABLED", resourceCulture);
            }
        }
        
        internal static string EN_LBL_SCHEDULERDESCRIPTION {
            get {
                return ResourceManager.GetString("EN_LBL_SCHEDULERDESCRIPTION", resourceCulture);
            }
        }
        
        internal static string EN_LBL_SCHEDULETASKDATA {
            get {
                return ResourceManager.GetString("EN_LBL_SCHEDULETASKDATA", resourceCulture);
            }
        }
        
        internal static string EN_LBL_SELECTCHART {
            get {
                return ResourceManager.GetString("EN_LBL_SELECTCHART", resourceCulture);
            }
        }
        
        internal static string EN_LBL_SELECTSTARTWORKINGTIME {
            get {
                return ResourceManager.GetString("EN_LBL_SELECTSTARTWORKINGTIME", resourceCulture);
            }
        }
        
        internal static string EN_LBL_SELLANGUAGE {
            get {
                return ResourceManager.GetString("EN_LBL_SELLANGUAGE", resourceCulture);
            }
        }
        
        internal static string EN_LBL_SEPTEMBER {
            get {
                return ResourceManager.GetString("EN_LBL_SEPTEMBER", resourceCulture);
            }
        }
        
        internal static string EN_LBL_SERVER {
            get {
                return ResourceManager.GetString("EN_LBL_SERVER", resourceCulture);
            }
        }
        
        internal static string EN_LBL_SHOP {
            get {
                return ResourceManager.GetString("EN_LBL_SHOP", resourceCulture);
            }
        }
        
        internal static string EN_LBL_SHOPPPTY {
            get {
                return ResourceManager.GetString("EN_LBL_SHOPPPTY", resourceCulture);
            }
        }
        
        internal static string EN_LBL_SHOPS {
            get {
                return ResourceManager.GetString("EN_LBL_SHOPS", resourceCulture);
            }
        }
        
        internal static string EN_LBL_SHOPSGROUP {
            get {
                return ResourceManager.GetString("EN_LBL_SHOPSGROUP", resourceCulture);
            }
        }
        
        internal static string EN_LBL_START {
            get {
                return ResourceManager.GetString("EN_LBL_START", resourceCulture);
            }
        }
        
        internal static string EN_LBL_STARTWORKINGTIME {
            get {
                return ResourceManager.GetString("EN_LBL_STARTWORKINGTIME", resourceCulture);
            }
        }
        
        internal static string EN_LBL_STATE {
            get {
                return ResourceManager.GetString("EN_LBL_STATE", resourceCulture);
            }
        }
        
        internal static string EN_LBL_SUNDAY {
            get {
                return ResourceManager.GetString("EN_LBL_SUNDAY", resourceCulture);
            }
        }
        
        internal static string EN_LBL_SUNDAYSHORT {
            get {
                return ResourceManager.GetString("EN_LBL_SUNDAYSHORT", resourceCulture);
            }
        }
        
        internal static string EN_LBL_THISWEEK {
            get {
                return ResourceManager.GetString("EN_LBL_THISWEEK", resourceCulture);
            }
        }
        
        internal static string EN_LBL_THURSDAY {
            get {
                return ResourceManager.GetString("EN_LBL_THURSDAY", resourceCulture);
            }
        }
        
        internal static string EN_LBL_THURSDAYSHORT {
            get {
                return ResourceManager.GetString("EN_LBL_THURSDAYSHORT", resourceCulture);
            }
        }
        
        internal static string EN_LBL_TIME {
            get {
                return ResourceManager.GetString("EN_LBL_TIME", resourceCulture);
            }
        }
        
        internal static string EN_LBL_TIMELOG {
            get {
                return ResourceManager.GetString("EN_LBL_TIMELOG", resourceCulture);
            }
        }
        
        internal static string EN_LBL_TIMETABLE {
            get {
                return ResourceManager.GetString("EN_LBL_TIMETABLE", resourceCulture);
            }
        }
        
        internal static string EN_LBL_TO {
            get {
                return ResourceManager.GetString("EN_LBL_TO", resourceCulture);
            }
        }
        
        internal static string EN_LBL_TODAY {
            get {
                return ResourceManager.GetString("EN_LBL_TODAY", resourceCulture);
            }
        }
        
        internal static string EN_LBL_TOTAL {
            get {
                return ResourceManager.GetString("EN_LBL_TOTAL", resourceCulture);
            }
        }
        
        internal static string EN_LBL_TOTALLEGEND {
            get {
                return ResourceManager.GetString("EN_LBL_TOTALLEGEND", resourceCulture);
            }
        }
        
        internal static string EN_LBL_TTIP_CHANGECHARPARAMS {
            get {
                return ResourceManager.GetString("EN_LBL_TTIP_CHANGECHARPARAMS", resourceCulture);
            }
        }
        
        internal static string EN_LBL_TTIP_EXPORTDATA {
            get {
                return ResourceManager.GetString("EN_LBL_TTIP_EXPORTDATA", resourceCulture);
            }
        }
        
        internal static string EN_LBL_TTIP_GOTO {
            get {
                return ResourceManager.GetString("EN_LBL_TTIP_GOTO", resourceCulture);
            }
        }
        
        internal static string EN_LBL_TTIP_NOSCHEDULETASKS {
            get {
                return ResourceManager.GetString("EN_LBL_TTIP_NOSCHEDULETASKS", resourceCulture);
            }
        }
        
        internal static string EN_LBL_TTIP_SCHEDULEDISABLED {
            get {
                return ResourceManager.GetString("EN_LBL_TTIP_SCHEDULEDISABLED", resourceCulture);
            }
        }
        
        internal static string EN_LBL_TTIP_SHOWNEXTINTERVAL {
            get {
                return ResourceManager.GetString("EN_LBL_TTIP_SHOWNEXTINTERVAL", resourceCulture);
            }
        }
        
        internal static string EN_LBL_TTIP_SHOWPREVINTERVAL {
            get {
                return ResourceManager.GetString("EN_LBL_TTIP_SHOWPREVINTERVAL", resourceCulture);
            }
        }
        
        internal static string EN_LBL_TTIP_VIEWLABELS {
            get {
                return ResourceManager.GetString("EN_LBL_TTIP_VIEWLABELS", resourceCulture);
            }
        }
        
        internal static string EN_LBL_TTIP_ZOOMOFF {
            get {
                return ResourceManager.GetString("EN_LBL_TTIP_ZOOMOFF", resourceCulture);
            }
        }
        
        internal static string EN_LBL_TUESDAY {
            get {
                return ResourceManager.GetString("EN_LBL_TUESDAY", resourceCulture);
            }
        }
        
        internal static string EN_LBL_TUESDAYSHORT {
            get {
                return ResourceManager.GetString("EN_LBL_TUESDAYSHORT", resourceCulture);
            }
        }
        
        internal static string EN_LBL_TYPE {
            get {
                return ResourceManager.GetString("EN_LBL_TYPE", resourceCulture);
            }
        }
        
        internal static string EN_LBL_UNIT {
            get {
                return ResourceManager.GetString("EN_LBL_UNIT", resourceCulture);
            }
        }
        
        internal static string EN_LBL_UNITS {
            get {
                return ResourceManager.GetString("EN_LBL_UNITS", resourceCulture);
            }
        }
        
        internal static string EN_LBL_UPDATESTATUS {
            get {
                return ResourceManager.GetString("EN_LBL_UPDATESTATUS", resourceCulture);
            }
        }
        
        internal static string EN_LBL_USERNAME {
            get {
                return ResourceManager.GetString("EN_LBL_USERNAME", resourceCulture);
            }
        }
        
        internal static string EN_LBL_USERTASKTITLE {
            get {
                return ResourceManager.GetString("EN_LBL_USERTASKTITLE", resourceCulture);
            }
        }
        
        internal static string EN_LBL_VARIABLE {
            get {
                return ResourceManager.GetString("EN_LBL_VARIABLE", resourceCulture);
            }
        }
        
        internal static string EN_LBL_VARIABLECOUNTS {
            get {
                return ResourceManager.GetString("EN_LBL_VARIABLECOUNTS", resourceCulture);
            }
        }
        
        internal static string EN_LBL_VARIABLEIMPORT {
            get {
                return ResourceManager.GetString("EN_LBL_VARIABLEIMPORT", resourceCulture);
            }
        }
        
        internal static string EN_LBL_VARIABLEIMPORTEDRATIO1 {
            get {
                return ResourceManager.GetString("EN_LBL_VARIABLEIMPORTEDRATIO1", resourceCulture);
            }
        }
        
        internal static string EN_LBL_VARIABLEIMPORTEDRATIO2 {
            get {
                return ResourceManager.GetString("EN_LBL_VARIABLEIMPORTEDRATIO2", resourceCulture);
            }
        }
        
        internal static string EN_LBL_VARIABLEIMPORTEDSUM {
            get {
                return ResourceManager.GetString("EN_LBL_VARIABLEIMPORTEDSUM", resourceCulture);
            }
        }
        
        internal static string EN_LBL_VARIABLES {
            get {
                return ResourceManager.GetString("EN_LBL_VARIABLES", resourceCulture);
            }
        }
        
        internal static string EN_LBL_VIEWCHART {
            get {
                return ResourceManager.GetString("EN_LBL_VIEWCHART", resourceCulture);
            }
        }
        
        internal static string EN_LBL_WEDNESDAY {
            get {
                return ResourceManager.GetString("EN_LBL_WEDNESDAY", resourceCulture);
            }
        }
        
        internal static string EN_LBL_WEDNESDAYSHORT {
            get {
                return ResourceManager.GetString("EN_LBL_WEDNESDAYSHORT", resourceCulture);
            }
        }
        
        internal static string EN_LBL_WEEK {
            get {
                return ResourceManager.GetString("EN_LBL_WEEK", resourceCulture);
            }
        }
        
        internal static string EN_LBL_WEEKS {
            get {
                return ResourceManager.GetString("EN_LBL_WEEKS", resourceCulture);
            }
        }
        
        internal static string EN_LBL_YEAR {
            get {
                return ResourceManager.GetString("EN_LBL_YEAR", resourceCulture);
            }
        }
        
        internal static string EN_LBL_YES {
            get {
                return ResourceManager.GetString("EN_LBL_YES", resourceCulture);
            }
        }
        
        internal static string EN_LBL_YESTERDAY {
            get {
                return ResourceManager.GetString("EN_LBL_YESTERDAY", resourceCulture);
            }
        }
        
        internal static string EN_LBL_ZIP {
            get {
                return ResourceManager.GetString("EN_LBL_ZIP", resourceCulture);
            }
        }
        
        internal static string EN_MNU_ABOUT {
            get {
                return ResourceManager.GetString("EN_MNU_ABOUT", resourceCulture);
            }
        }
        
        internal static string EN_MNU_CLUSTERING {
            get {
                return ResourceManager.GetString("EN_MNU_CLUSTERING", resourceCulture);
            }
        }
        
        internal static string EN_MNU_CONFIG {
            get {
                return ResourceManager.GetString("EN_MNU_CONFIG", resourceCulture);
            }
        }
        
        internal static string EN_MNU_CONTENT {
            get {
                return ResourceManager.GetString("EN_MNU_CONTENT", resourceCulture);
            }
        }
        
        internal static string EN_MNU_COPYCLIPBOARD {
            get {
                return ResourceManager.GetString("EN_MNU_COPYCLIPBOARD", resourceCulture);
            }
        }
        
        internal static string EN_MNU_EXIT {
            get {
                return ResourceManager.GetString("EN_MNU_EXIT", resourceCulture);
            }
        }
        
        internal static string EN_MNU_EXPORTCSV {
            get {
                return ResourceManager.GetString("EN_MNU_EXPORTCSV", resourceCulture);
            }
        }
        
        internal static string EN_MNU_EXPORTFILE {
            get {
                return ResourceManager.GetString("EN_MNU_EXPORTFILE", resourceCulture);
            }
        }
        
        internal static string EN_MNU_EXPORTIMAGE {
            get {
                return ResourceManager.GetString("EN_MNU_EXPORTIMAGE", resourceCulture);
            }
        }
        
        internal static string EN_MNU_FILE {
            get {
                return ResourceManager.GetString("EN_MNU_FILE", resourceCulture);
            }
        }
        
        internal static string EN_MNU_FILEFORMAT {
            get {
                return ResourceManager.GetString("EN_MNU_FILEFORMAT", resourceCulture);
            }
        }
        
        internal static string EN_MNU_HELP {
            get {
                return ResourceManager.GetString("EN_MNU_HELP", resourceCulture);
            }
        }
        
        internal static string EN_MNU_OPEN {
            get {
                return ResourceManager.GetString("EN_MNU_OPEN", resourceCulture);
            }
        }
        
        internal static string EN_MNU_PAGESETUP {
            get {
                return ResourceManager.GetString("EN_MNU_PAGESETUP", resourceCulture);
            }
        }
        
        internal static string EN_MNU_PREVIEWPRINT {
            get {
                return ResourceManager.GetString("EN_MNU_PREVIEWPRINT", resourceCulture);
            }
        }
        
        internal static string EN_MNU_PRINT {
            get {
                return ResourceManager.GetString("EN_MNU_PRINT", resourceCulture);
            }
        }
        
        internal static string EN_MNU_RESTORECLUSTERS {
            get {
                return ResourceManager.GetString("EN_MNU_RESTORECLUSTERS", resourceCulture);
            }
        }
        
        internal static string EN_MNU_SAVE {
            get {
                return ResourceManager.GetString("EN_MNU_SAVE", resourceCulture);
            }
        }
        
        internal static string EN_MNU_SELECTCLUSTER {
            get {
                return ResourceManager.GetString("EN_MNU_SELECTCLUSTER", resourceCulture);
            }
        }
        
        internal static string EN_MNU_SELECTDAY {
            get {
                return ResourceManager.GetString("EN_MNU_SELECTDAY", resourceCulture);
            }
        }
        
        internal static string EN_MNU_TOOLS {
            get {
                return ResourceManager.GetString("EN_MNU_TOOLS", resourceCulture);
            }
        }
        
        internal static string EN_MSGBOXTEXT_ADDSHOPANDUNIT {
            get {
                return ResourceManager.GetString("EN_MSGBOXTEXT_ADDSHOPANDUNIT", resourceCulture);
            }
        }
        
        internal static string EN_MSGBOXTEXT_CONFIGSAVED {
            get {
                return ResourceManager.GetString("EN_MSGBOXTEXT_CONFIGSAVED", resourceCulture);
            }
        }
        
        internal static string EN_MSGBOXTEXT_DELETE {
            get {
                return ResourceManager.GetString("EN_MSGBOXTEXT_DELETE", resourceCulture);
            }
        }
        
        internal static string EN_MSGBOXTEXT_DELETEELEMENT {
            get {
                return ResourceManager.GetString("EN_MSGBOXTEXT_DELETEELEMENT", resourceCulture);
            }
        }
        
        internal static string EN_MSGBOXTEXT_DELETELOG {
            get {
                return ResourceManager.GetString("EN_MSGBOXTEXT_DELETELOG", resourceCulture);
            }
        }
        
        internal static string EN_MSGBOXTEXT_DOWNLOADNOTFINISH {
            get {
                return ResourceManager.GetString("EN_MSGBOXTEXT_DOWNLOADNOTFINISH", resourceCulture);
            }
        }
        
        internal static string EN_MSGBOXTEXT_EXISTINSTANCE {
            get {
                return ResourceManager.GetString("EN_MSGBOXTEXT_EXISTINSTANCE", resourceCulture);
            }
        }
        
        internal static string EN_MSGBOXTEXT_INFORMATION {
            get {
                return ResourceManager.GetString("EN_MSGBOXTEXT_INFORMATION", resourceCulture);
            }
        }
        
        internal static string EN_MSGBOXTEXT_ONLYVARIABLEEXTERNALCOUNTER {
            get {
                return ResourceManager.GetString("EN_MSGBOXTEXT_ONLYVARIABLEEXTERNALCOUNTER", resourceCulture);
            }
        }
        
        internal static string EN_MSGBOXTEXT_RESET {
            get {
                return ResourceManager.GetString("EN_MSGBOXTEXT_RESET", resourceCulture);
            }
        }
        
        internal static string EN_MSGBOXTEXT_RESTORECHARTS {
            get {
                return ResourceManager.GetString("EN_MSGBOXTEXT_RESTORECHARTS", resourceCulture);
            }
        }
        
        internal static string EN_MSGBOXTEXT_SELECTENDDATEINTERVAL {
            get {
                return ResourceManager.GetString("EN_MSGBOXTEXT_SELECTENDDATEINTERVAL", resourceCulture);
            }
        }
        
        internal static string EN_MSGBOXTEXT_SELECTGROUPVARIABLE {
            get {
                return ResourceManager.GetString("EN_MSGBOXTEXT_SELECTGROUPVARIABLE", resourceCulture);
            }
        }
        
        internal static string EN_MSGBOXTEXT_SELECTSHOPVARIABLE {
            get {
                return ResourceManager.GetString("EN_MSGBOXTEXT_SELECTSHOPVARIABLE", resourceCulture);
            }
        }
        
        internal static string EN_MSGBOXTEXT_SELECTSHOPVARIABLE2 {
            get {
                return ResourceManager.GetString("EN_MSGBOXTEXT_SELECTSHOPVARIABLE2", resourceCulture);
            }
        }
        
        internal static string EN_MSGBOXTEXT_SELECTSTARTDATEINTERVAL {
            get {
                return ResourceManager.GetString("EN_MSGBOXTEXT_SELECTSTARTDATEINTERVAL", resourceCulture);
            }
        }
        
        internal static string EN_MSGBOXTEXT_SELECTSTARTDATEINTERVAL2 {
            get {
                return ResourceManager.GetString("EN_MSGBOXTEXT_SELECTSTARTDATEINTERVAL2", resourceCulture);
            }
        }
        
        internal static string EN_MSGBOXTEXT_STARTSEARCH {
            get {
                return ResourceManager.GetString("EN_MSGBOXTEXT_STARTSEARCH", resourceCulture);
            }
        }
        
        internal static string EN_MSGBOXTITLE_DELETING {
            get {
                return ResourceManager.GetString("EN_MSGBOXTITLE_DELETING", resourceCulture);
            }
        }
        
        internal static string EN_MSGBOXTITLE_SEARCH {
            get {
                return ResourceManager.GetString("EN_MSGBOXTITLE_SEARCH", resourceCulture);
            }
        }
        
        internal static string ES_BTN_ADD {
            get {
                return ResourceManager.GetString("ES_BTN_ADD", resourceCulture);
            }
        }
        
        internal static string ES_BTN_APPLY {
            get {
                return ResourceManager.GetString("ES_BTN_APPLY", resourceCulture);
            }
        }
        
        internal static string ES_BTN_CANCEL {
            get {
                return ResourceManager.GetString("ES_BTN_CANCEL", resourceCulture);
            }
        }
        
        internal static string ES_BTN_CLOSE {
            get {
                return ResourceManager.GetString("ES_BTN_CLOSE", resourceCulture);
            }
        }
        
        internal static string ES_BTN_DELETE {
            get {
                return ResourceManager.GetString("ES_BTN_DELETE", resourceCulture);
            }
        }
        
        internal static string ES_BTN_DOWNLOADNOW {
            get {
                return ResourceManager.GetString("ES_BTN_DOWNLOADNOW", resourceCulture);
            }
        }
        
        internal static string ES_BTN_DWNSCHEDULE {
            get {
                return ResourceManager.GetString("ES_BTN_DWNSCHEDULE", resourceCulture);
            }
        }
        
        internal static string ES_BTN_EDIT {
            get {
                return ResourceManager.GetString("ES_BTN_EDIT", resourceCulture);
            }
        }
        
        internal static string ES_BTN_FILTER {
            get {
                return ResourceManager.GetString("ES_BTN_FILTER", resourceCulture);
            }
        }
        
        internal static string ES_BTN_HIDELOG {
            get {
                return ResourceManager.GetString("ES_BTN_HIDELOG", resourceCulture);
            }
        }
        
        internal static string ES_BTN_NEW {
            get {
                return ResourceManager.GetString("ES_BTN_NEW", resourceCulture);
            }
        }
        
        internal static string ES_BTN_NEXT {
            get {
                return ResourceManager.GetString("ES_BTN_NEXT", resourceCulture);
            }
        }
        
        internal static string ES_BTN_OK {
            get {
                return ResourceManager.GetString("ES_BTN_OK", resourceCulture);
            }
        }
        
        internal static string ES_BTN_RESTORE {
            get {
                return ResourceManager.GetString("ES_BTN_RESTORE", resourceCulture);
            }
        }
        
        internal static string ES_BTN_SAVE {
            get {
                return ResourceManager.GetString("ES_BTN_SAVE", resourceCulture);
            }
        }
        
        internal static string ES_BTN_SEARCH {
            get {
                return ResourceManager.GetString("ES_BTN_SEARCH", resourceCulture);
            }
        }
        
        internal static string ES_BTN_SHOWLOG {
            get {
                return ResourceManager.GetString("ES_BTN_SHOWLOG", resourceCulture);
            }
        }
        
        internal static string ES_BTN_TEMPLATEFIRE {
            get {
                return ResourceManager.GetString("ES_BTN_TEMPLATEFIRE", resourceCulture);
            }
        }
        
        internal static string ES_BTN_TEMPLATESEA {
            get {
                return ResourceManager.GetString("ES_BTN_TEMPLATESEA", resourceCulture);
            }
        }
        
        internal static string ES_BTN_UNDOFILTER {
            get {
                return ResourceManager.GetString("ES_BTN_UNDOFILTER", resourceCulture);
            }
        }
        
        internal static string ES_ERR_MSGBOXTEXT_ACCESDANIED {
            get {
                return ResourceManager.GetString("ES_ERR_MSGBOXTEXT_ACCESDANIED", resourceCulture);
            }
        }
        
        internal static string ES_ERR_MSGBOXTEXT_ADDCOUNTER {
            get {
                return ResourceManager.GetString("ES_ERR_MSGBOXTEXT_ADDCOUNTER", resourceCulture);
            }
        }
        
        internal static string ES_ERR_MSGBOXTEXT_ALPHANUMERIC {
            get {
                return ResourceManager.GetString("ES_ERR_MSGBOXTEXT_ALPHANUMERIC", resourceCulture);
            }
        }
        
        internal static string ES_ERR_MSGBOXTEXT_CONFIRMPWS {
            get {
                return ResourceManager.GetString("ES_ERR_MSGBOXTEXT_CONFIRMPWS", resourceCulture);
            }
        }
        
        internal static string ES_ERR_MSGBOXTEXT_COUNTPATH01 {
            get {
                return ResourceManager.GetString("ES_ERR_MSGBOXTEXT_COUNTPATH01", resourceCulture);
            }
        }
        
        internal static string ES_ERR_MSGBOXTEXT_COUNTPATH02 {
            get {
                return ResourceManager.GetString("ES_ERR_MSGBOXTEXT_COUNTPATH02", resourceCulture);
            }
        }
        
        internal static string ES_ERR_MSGBOXTEXT_DATABASE01 {
            get {
                return ResourceManager.GetString("ES_ERR_MSGBOXTEXT_DATABASE01", resourceCulture);
            }
        }
        
        internal static string ES_ERR_MSGBOXTEXT_DATABASE02 {
            get {
                return ResourceManager.GetString("ES_ERR_MSGBOXTEXT_DATABASE02", resourceCulture);
            }
        }
        
        internal static string ES_ERR_MSGBOXTEXT_DATABASE03 {
            get {
                return ResourceManager.GetString("ES_ERR_MSGBOXTEXT_DATABASE03", resourceCulture);
            }
        }
        
        internal static string ES_ERR_MSGBOXTEXT_DATABASE04 {
            get {
                return ResourceManager.GetString("ES_ERR_MSGBOXTEXT_DATABASE04", resourceCulture);
            }
        }
        
        internal static string ES_ERR_MSGBOXTEXT_DEFAULTSERVER {
            get {
                return ResourceManager.GetString("ES_ERR_MSGBOXTEXT_DEFAULTSERVER", resourceCulture);
            }
        }
        
        internal static string ES_ERR_MSGBOXTEXT_DELETE {
            get {
                return ResourceManager.GetString("ES_ERR_MSGBOXTEXT_DELETE", resourceCulture);
            }
        }
        
        internal static string ES_ERR_MSGBOXTEXT_DELGROUPALL {
            get {
                return ResourceManager.GetString("ES_ERR_MSGBOXTEXT_DELGROUPALL", resourceCulture);
            }
        }
        
        internal static string ES_ERR_MSGBOXTEXT_DIRECTORYEXIST {
            get {
                return ResourceManager.GetString("ES_ERR_MSGBOXTEXT_DIRECTORYEXIST", resourceCulture);
            }
        }
        
        internal static string ES_ERR_MSGBOXTEXT_DIRECTORYMOVE {
            get {
                return ResourceManager.GetString("ES_ERR_MSGBOXTEXT_DIRECTORYMOVE", resourceCulture);
            }
        }
        
        internal static string ES_ERR_MSGBOXTEXT_EMPTY {
            get {
                return ResourceManager.GetString("ES_ERR_MSGBOXTEXT_EMPTY", resourceCulture);
            }
        }
        
        internal static string ES_ERR_MSGBOXTEXT_EXCEPTION {
            get {
                return ResourceManager.GetString("ES_ERR_MSGBOXTEXT_EXCEPTION", resourceCulture);
            }
        }
        
        internal static string ES_ERR_MSGBOXTEXT_EXISTNAME {
            get {
                return ResourceManager.GetString("ES_ERR_MSGBOXTEXT_EXISTNAME", resourceCulture);
            }
        }
        
        internal static string ES_ERR_MSGBOXTEXT_IPADDRESSNOTSELECTED {
            get {
                return ResourceManager.GetString("ES_ERR_MSGBOXTEXT_IPADDRESSNOTSELECTED", resourceCulture);
            }
        }
        
        internal static string ES_ERR_MSGBOXTEXT_LISTVARIABLESUNIT {
            get {
                return ResourceManager.GetString("ES_ERR_MSGBOXTEXT_LISTVARIABLESUNIT", resourceCulture);
            }
        }
        
        internal static string ES_ERR_MSGBOXTEXT_LOADFILELOG {
            get {
                return ResourceManager.GetString("ES_ERR_MSGBOXTEXT_LOADFILELOG", resourceCulture);
            }
        }
        
        internal static string ES_ERR_MSGBOXTEXT_NOCONNECT {
            get {
                return ResourceManager.GetString("ES_ERR_MSGBOXTEXT_NOCONNECT", resourceCulture);
            }
        }
        
        internal static string ES_ERR_MSGBOXTEXT_NONODES {
            get {
                return ResourceManager.GetString("ES_ERR_MSGBOXTEXT_NONODES", resourceCulture);
            }
        }
    }
}
