namespace Languages {
    internal partial class language {
        
        internal static string FR_MNU_SAVE {
            get {
                return ResourceManager.GetString("FR_MNU_SAVE", resourceCulture);
            }
        }
        
        internal static string FR_MNU_SELECTCLUSTER {
            get {
                return ResourceManager.GetString("FR_MNU_SELECTCLUSTER", resourceCulture);
            }
        }
        
        internal static string FR_MNU_SELECTDAY {
            get {
                return ResourceManager.GetString("FR_MNU_SELECTDAY", resourceCulture);
            }
        }
        
        internal static string FR_MNU_TOOLS {
            get {
                return ResourceManager.GetString("FR_MNU_TOOLS", resourceCulture);
            }
        }
        
        internal static string FR_MSGBOXTEXT_ADDSHOPANDUNIT {
            get {
                return ResourceManager.GetString("FR_MSGBOXTEXT_ADDSHOPANDUNIT", resourceCulture);
            }
        }
        
        internal static string FR_MSGBOXTEXT_CONFIGSAVED {
            get {
                return ResourceManager.GetString("FR_MSGBOXTEXT_CONFIGSAVED", resourceCulture);
            }
        }
        
        internal static string FR_MSGBOXTEXT_DELETE {
            get {
                return ResourceManager.GetString("FR_MSGBOXTEXT_DELETE", resourceCulture);
            }
        }
        
        internal static string FR_MSGBOXTEXT_DELETEELEMENT {
            get {
                return ResourceManager.GetString("FR_MSGBOXTEXT_DELETEELEMENT", resourceCulture);
            }
        }
        
        internal static string FR_MSGBOXTEXT_DELETELOG {
            get {
                return ResourceManager.GetString("FR_MSGBOXTEXT_DELETELOG", resourceCulture);
            }
        }
        
        internal static string FR_MSGBOXTEXT_DOWNLOADNOTFINISH {
            get {
                return ResourceManager.GetString("FR_MSGBOXTEXT_DOWNLOADNOTFINISH", resourceCulture);
            }
        }
        
        internal static string FR_MSGBOXTEXT_EXISTINSTANCE {
            get {
                return ResourceManager.GetString("FR_MSGBOXTEXT_EXISTINSTANCE", resourceCulture);
            }
        }
        
        internal static string FR_MSGBOXTEXT_INFORMATION {
            get {
                return ResourceManager.GetString("FR_MSGBOXTEXT_INFORMATION", resourceCulture);
            }
        }
        
        internal static string FR_MSGBOXTEXT_ONLYVARIABLEEXTERNALCOUNTER {
            get {
                return ResourceManager.GetString("FR_MSGBOXTEXT_ONLYVARIABLEEXTERNALCOUNTER", resourceCulture);
            }
        }
        
        internal static string FR_MSGBOXTEXT_RESET {
            get {
                return ResourceManager.GetString("FR_MSGBOXTEXT_RESET", resourceCulture);
            }
        }
        
        internal static string FR_MSGBOXTEXT_RESTORECHARTS {
            get {
                return ResourceManager.GetString("FR_MSGBOXTEXT_RESTORECHARTS", resourceCulture);
            }
        }
        
        internal static string FR_MSGBOXTEXT_SELECTENDDATEINTERVAL {
            get {
                return ResourceManager.GetString("FR_MSGBOXTEXT_SELECTENDDATEINTERVAL", resourceCulture);
            }
        }
        
        internal static string FR_MSGBOXTEXT_SELECTGROUPVARIABLE {
            get {
                return ResourceManager.GetString("FR_MSGBOXTEXT_SELECTGROUPVARIABLE", resourceCulture);
            }
        }
        
        internal static string FR_MSGBOXTEXT_SELECTSHOPVARIABLE {
            get {
                return ResourceManager.GetString("FR_MSGBOXTEXT_SELECTSHOPVARIABLE", resourceCulture);
            }
        }
        
        internal static string FR_MSGBOXTEXT_SELECTSHOPVARIABLE2 {
            get {
                return ResourceManager.GetString("FR_MSGBOXTEXT_SELECTSHOPVARIABLE2", resourceCulture);
            }
        }
        
        internal static string FR_MSGBOXTEXT_SELECTSTARTDATEINTERVAL {
            get {
                return ResourceManager.GetString("FR_MSGBOXTEXT_SELECTSTARTDATEINTERVAL", resourceCulture);
            }
        }
        
        internal static string FR_MSGBOXTEXT_SELECTSTARTDATEINTERVAL2 {
            get {
                return ResourceManager.GetString("FR_MSGBOXTEXT_SELECTSTARTDATEINTERVAL2", resourceCulture);
            }
        }
        
        internal static string FR_MSGBOXTEXT_STARTSEARCH {
            get {
                return ResourceManager.GetString("FR_MSGBOXTEXT_STARTSEARCH", resourceCulture);
            }
        }
        
        internal static string FR_MSGBOXTITLE_DELETING {
            get {
                return ResourceManager.GetString("FR_MSGBOXTITLE_DELETING", resourceCulture);
            }
        }
        
        internal static string FR_MSGBOXTITLE_SEARCH {
            get {
                return ResourceManager.GetString("FR_MSGBOXTITLE_SEARCH", resourceCulture);
            }
        }
        
        internal static string IT_BTN_ADD {
            get {
                return ResourceManager.GetString("IT_BTN_ADD", resourceCulture);
            }
        }
        
        internal static string IT_BTN_APPLY {
            get {
                return ResourceManager.GetString("IT_BTN_APPLY", resourceCulture);
            }
        }
        
        internal static string IT_BTN_CANCEL {
            get {
                return ResourceManager.GetString("IT_BTN_CANCEL", resourceCulture);
            }
        }
        
        internal static string IT_BTN_CLOSE {
            get {
                return ResourceManager.GetString("IT_BTN_CLOSE", resourceCulture);
            }
        }
        
        internal static string IT_BTN_DELETE {
            get {
                return ResourceManager.GetString("IT_BTN_DELETE", resourceCulture);
            }
        }
        
        internal static string IT_BTN_DOWNLOADNOW {
            get {
                return ResourceManager.GetString("IT_BTN_DOWNLOADNOW", resourceCulture);
            }
        }
        
        internal static string IT_BTN_DWNSCHEDULE {
            get {
                return ResourceManager.GetString("IT_BTN_DWNSCHEDULE", resourceCulture);
            }
        }
        
        internal static string IT_BTN_EDIT {
            get {
                return ResourceManager.GetString("IT_BTN_EDIT", resourceCulture);
            }
        }
        
        internal static string IT_BTN_FILTER {
            get {
                return ResourceManager.GetString("IT_BTN_FILTER", resourceCulture);
            }
        }
        
        internal static string IT_BTN_HIDELOG {
            get {
                return ResourceManager.GetString("IT_BTN_HIDELOG", resourceCulture);
            }
        }
        
        internal static string IT_BTN_NEW {
            get {
                return ResourceManager.GetString("IT_BTN_NEW", resourceCulture);
            }
        }
        
        internal static string IT_BTN_NEXT {
            get {
                return ResourceManager.GetString("IT_BTN_NEXT", resourceCulture);
            }
        }
        
        internal static string IT_BTN_OK {
            get {
                return ResourceManager.GetString("IT_BTN_OK", resourceCulture);
            }
        }
        
        internal static string IT_BTN_RESTORE {
            get {
                return ResourceManager.GetString("IT_BTN_RESTORE", resourceCulture);
            }
        }
        
        internal static string IT_BTN_SAVE {
            get {
                return ResourceManager.GetString("IT_BTN_SAVE", resourceCulture);
            }
        }
        
        internal static string IT_BTN_SEARCH {
            get {
                return ResourceManager.GetString("IT_BTN_SEARCH", resourceCulture);
            }
        }
        
        internal static string IT_BTN_SHOWLOG {
            get {
                return ResourceManager.GetString("IT_BTN_SHOWLOG", resourceCulture);
            }
        }
        
        internal static string IT_BTN_TEMPLATEFIRE {
            get {
                return ResourceManager.GetString("IT_BTN_TEMPLATEFIRE", resourceCulture);
            }
        }
        
        internal static string IT_BTN_TEMPLATESEA {
            get {
                return ResourceManager.GetString("IT_BTN_TEMPLATESEA", resourceCulture);
            }
        }
        
        internal static string IT_BTN_UNDOFILTER {
            get {
                return ResourceManager.GetString("IT_BTN_UNDOFILTER", resourceCulture);
            }
        }
        
        internal static string IT_ERR_MSGBOXTEXT_ACCESDANIED {
            get {
                return ResourceManager.GetString("IT_ERR_MSGBOXTEXT_ACCESDANIED", resourceCulture);
            }
        }
        
        internal static string IT_ERR_MSGBOXTEXT_ADDCOUNTER {
            get {
                return ResourceManager.GetString("IT_ERR_MSGBOXTEXT_ADDCOUNTER", resourceCulture);
            }
        }
        
        internal static string IT_ERR_MSGBOXTEXT_ALPHANUMERIC {
            get {
                return ResourceManager.GetString("IT_ERR_MSGBOXTEXT_ALPHANUMERIC", resourceCulture);
            }
        }
        
        internal static string IT_ERR_MSGBOXTEXT_CONFIRMPWS {
            get {
                return ResourceManager.GetString("IT_ERR_MSGBOXTEXT_CONFIRMPWS", resourceCulture);
            }
        }
        
        internal static string IT_ERR_MSGBOXTEXT_COUNTPATH01 {
            get {
                return ResourceManager.GetString("IT_ERR_MSGBOXTEXT_COUNTPATH01", resourceCulture);
            }
        }
        
        internal static string IT_ERR_MSGBOXTEXT_COUNTPATH02 {
            get {
                return ResourceManager.GetString("IT_ERR_MSGBOXTEXT_COUNTPATH02", resourceCulture);
            }
        }
        
        internal static string IT_ERR_MSGBOXTEXT_DATABASE01 {
            get {
                return ResourceManager.GetString("IT_ERR_MSGBOXTEXT_DATABASE01", resourceCulture);
            }
        }
        
        internal static string IT_ERR_MSGBOXTEXT_DATABASE02 {
            get {
                return ResourceManager.GetString("IT_ERR_MSGBOXTEXT_DATABASE02", resourceCulture);
            }
        }
        
        internal static string IT_ERR_MSGBOXTEXT_DATABASE03 {
            get {
                return ResourceManager.GetString("IT_ERR_MSGBOXTEXT_DATABASE03", resourceCulture);
            }
        }
        
        internal static string IT_ERR_MSGBOXTEXT_DATABASE04 {
            get {
                return ResourceManager.GetString("IT_ERR_MSGBOXTEXT_DATABASE04", resourceCulture);
            }
        }
        
        internal static string IT_ERR_MSGBOXTEXT_DEFAULTSERVER {
            get {
                return ResourceManager.GetString("IT_ERR_MSGBOXTEXT_DEFAULTSERVER", resourceCulture);
            }
        }
        
        internal static string IT_ERR_MSGBOXTEXT_DELETE {
            get {
                return ResourceManager.GetString("IT_ERR_MSGBOXTEXT_DELETE", resourceCulture);
            }
        }
        
        internal static string IT_ERR_MSGBOXTEXT_DELGROUPALL {
            get {
                return ResourceManager.GetString("IT_ERR_MSGBOXTEXT_DELGROUPALL", resourceCulture);
            }
        }
        
        internal static string IT_ERR_MSGBOXTEXT_DIRECTORYEXIST {
            get {
                return ResourceManager.GetString("IT_ERR_MSGBOXTEXT_DIRECTORYEXIST", resourceCulture);
            }
        }
        
        internal static string IT_ERR_MSGBOXTEXT_DIRECTORYMOVE {
            get {
                return ResourceManager.GetString("IT_ERR_MSGBOXTEXT_DIRECTORYMOVE", resourceCulture);
            }
        }
        
        internal static string IT_ERR_MSGBOXTEXT_EMPTY {
            get {
                return ResourceManager.GetString("IT_ERR_MSGBOXTEXT_EMPTY", resourceCulture);
            }
        }
        
        internal static string IT_ERR_MSGBOXTEXT_EXCEPTION {
            get {
                return ResourceManager.GetString("IT_ERR_MSGBOXTEXT_EXCEPTION", resourceCulture);
            }
        }
        
        internal static string IT_ERR_MSGBOXTEXT_EXISTNAME {
            get {
                return ResourceManager.GetString("IT_ERR_MSGBOXTEXT_EXISTNAME", resourceCulture);
            }
        }
        
        internal static string IT_ERR_MSGBOXTEXT_IPADDRESSNOTSELECTED {
            get {
                return ResourceManager.GetString("IT_ERR_MSGBOXTEXT_IPADDRESSNOTSELECTED", resourceCulture);
            }
        }
        
        internal static string IT_ERR_MSGBOXTEXT_LISTVARIABLESUNIT {
            get {
                return ResourceManager.GetString("IT_ERR_MSGBOXTEXT_LISTVARIABLESUNIT", resourceCulture);
            }
        }
        
        internal static string IT_ERR_MSGBOXTEXT_LOADFILELOG {
            get {
                return ResourceManager.GetString("IT_ERR_MSGBOXTEXT_LOADFILELOG", resourceCulture);
            }
        }
        
        internal static string IT_ERR_MSGBOXTEXT_NOCONNECT {
            get {
                return ResourceManager.GetString("IT_ERR_MSGBOXTEXT_NOCONNECT", resourceCulture);
            }
        }
        
        internal static string IT_ERR_MSGBOXTEXT_NONODES {
            get {
                return ResourceManager.GetString("IT_ERR_MSGBOXTEXT_NONODES", resourceCulture);
            }
        }
        
        internal static string IT_ERR_MSGBOXTEXT_SELECTDWNDATA {
            get {
                return ResourceManager.GetString("IT_ERR_MSGBOXTEXT_SELECTDWNDATA", resourceCulture);
            }
        }
        
        internal static string IT_ERR_MSGBOXTEXT_SELECTDWNUNITGROUP {
            get {
                return ResourceManager.GetString("IT_ERR_MSGBOXTEXT_SELECTDWNUNITGROUP", resourceCulture);
            }
        }
        
        internal static string IT_ERR_MSGBOXTEXT_SELECTFOLDERCOUNTS {
            get {
                return ResourceManager.GetString("IT_ERR_MSGBOXTEXT_SELECTFOLDERCOUNTS", resourceCulture);
            }
        }
        
        internal static string IT_ERR_MSGBOXTEXT_SELECTVS {
            get {
                return ResourceManager.GetString("IT_ERR_MSGBOXTEXT_SELECTVS", resourceCulture);
            }
        }
        
        internal static string IT_ERR_MSGBOXTEXT_STARTDATEMAJOR {
            get {
                return ResourceManager.GetString("IT_ERR_MSGBOXTEXT_STARTDATEMAJOR", resourceCulture);
            }
        }
        
        internal static string IT_ERR_MSGBOXTEXT_TIMETABLEINCORRECT {
            get {
                return ResourceManager.GetString("IT_ERR_MSGBOXTEXT_TIMETABLEINCORRECT", resourceCulture);
            }
        }
        
        internal static string IT_ERR_MSGBOXTEXT_TWOCOUNTS {
            get {
                return ResourceManager.GetString("IT_ERR_MSGBOXTEXT_TWOCOUNTS", resourceCulture);
            }
        }
        
        internal static string IT_ERR_MSGBOXTEXT_TWODAYS {
            get {
                return ResourceManager.GetString("IT_ERR_MSGBOXTEXT_TWODAYS", resourceCulture);
            }
        }
        
        internal static string IT_ERR_MSGBOXTEXT_TWOWEEKS {
            get {
                return ResourceManager.GetString("IT_ERR_MSGBOXTEXT_TWOWEEKS", resourceCulture);
            }
        }
        
        internal static string IT_ERR_MSGBOXTEXT_UNITNOTSELECTED {
            get {
                return ResourceManager.GetString("IT_ERR_MSGBOXTEXT_UNITNOTSELECTED", resourceCulture);
            }
        }
        
        internal static string IT_ERR_MSGBOXTEXT_VARIABLEHASCOUNTER {
            get {
                return ResourceManager.GetString("IT_ERR_MSGBOXTEXT_VARIABLEHASCOUNTER", resourceCulture);
            }
        }
        
        internal static string IT_ERR_MSGBOXTEXT_VARIABLENOTSELECTED {
            get {
                return ResourceManager.GetString("IT_ERR_MSGBOXTEXT_VARIABLENOTSELECTED", resourceCulture);
            }
        }
        
        internal static string IT_ERR_MSGBOXTEXT_WHITHOUTIP {
            get {
                return ResourceManager.GetString("IT_ERR_MSGBOXTEXT_WHITHOUTIP", resourceCulture);
            }
        }
        
        internal static string IT_ERR_MSGBOXTITLE_DATABASE {
            get {
                return ResourceManager.GetString("IT_ERR_MSGBOXTITLE_DATABASE", resourceCulture);
            }
        }
        
        internal static string IT_ERR_MSGBOXTITLE_ERROR {
            get {
                return ResourceManager.GetString("IT_ERR_MSGBOXTITLE_ERROR", resourceCulture);
            }
        }
        
        internal static string IT_ERR_MSGBOXTITLE_INVALIDDATA {
            get {
                return ResourceManager.GetString("IT_ERR_MSGBOXTITLE_INVALIDDATA", resourceCulture);
            }
        }
        
        internal static string IT_LBL_ABOUT {
            get {
                return ResourceManager.GetString("IT_LBL_ABOUT", resourceCulture);
            }
        }
        
        internal static string IT_LBL_ACTIONSTOEXECUTE {
            get {
                return ResourceManager.GetString("IT_LBL_ACTIONSTOEXECUTE", resourceCulture);
            }
        }
        
        internal static string IT_LBL_ADDRESS {
            get {
                return ResourceManager.GetString("IT_LBL_ADDRESS", resourceCulture);
            }
        }
        
        internal static string IT_LBL_ADVANCED {
            get {
                return ResourceManager.GetString("IT_LBL_ADVANCED", resourceCulture);
            }
        }
        
        internal static string IT_LBL_ALL {
            get {
                return ResourceManager.GetString("IT_LBL_ALL", resourceCulture);
            }
        }
        
        internal static string IT_LBL_ALLDAY {
            get {
                return ResourceManager.GetString("IT_LBL_ALLDAY", resourceCulture);
            }
        }
        
        internal static string IT_LBL_ALLFIELDS {
            get {
                return ResourceManager.GetString("IT_LBL_ALLFIELDS", resourceCulture);
            }
        }
        
        internal static string IT_LBL_ALLUNITS {
            get {
                return ResourceManager.GetString("IT_LBL_ALLUNITS", resourceCulture);
            }
        }
        
        internal static string IT_LBL_ANYWHERE {
            get {
                return ResourceManager.GetString("IT_LBL_ANYWHERE", resourceCulture);
            }
        }
        
        internal static string IT_LBL_APRIL {
            get {
                return ResourceManager.GetString("IT_LBL_APRIL", resourceCulture);
            }
        }
        
        internal static string IT_LBL_ATTHEBEG {
            get {
                return ResourceManager.GetString("IT_LBL_ATTHEBEG", resourceCulture);
            }
        }
        
        internal static string IT_LBL_ATTHEEND {
            get {
                return ResourceManager.GetString("IT_LBL_ATTHEEND", resourceCulture);
            }
        }
        
        internal static string IT_LBL_AUGUST {
            get {
                return ResourceManager.GetString("IT_LBL_AUGUST", resourceCulture);
            }
        }
        
        internal static string IT_LBL_AXISXDAYS {
            get {
                return ResourceManager.GetString("IT_LBL_AXISXDAYS", resourceCulture);
            }
        }
        
        internal static string IT_LBL_AXISXHOURS {
            get {
                return ResourceManager.GetString("IT_LBL_AXISXHOURS", resourceCulture);
            }
        }
        
        internal static string IT_LBL_AXISYTOTAL {
            get {
                return ResourceManager.GetString("IT_LBL_AXISYTOTAL", resourceCulture);
            }
        }
        
        internal static string IT_LBL_CALENDARACCEPTDAY {
            get {
                return ResourceManager.GetString("IT_LBL_CALENDARACCEPTDAY", resourceCulture);
            }
        }
        
        internal static string IT_LBL_CALENDARDELDAY {
            get {
                return ResourceManager.GetString("IT_LBL_CALENDARDELDAY", resourceCulture);
            }
        }
        
        internal static string IT_LBL_CALENDARDELGROUP {
            get {
                return ResourceManager.GetString("IT_LBL_CALENDARDELGROUP", resourceCulture);
            }
        }
        
        internal static string IT_LBL_CALENDARFROM {
            get {
                return ResourceManager.GetString("IT_LBL_CALENDARFROM", resourceCulture);
            }
        }
        
        internal static string IT_LBL_CALENDARHOURS {
            get {
                return ResourceManager.GetString("IT_LBL_CALENDARHOURS", resourceCulture);
            }
        }
        
        internal static string IT_LBL_CALENDARLEVEL {
            get {
                return ResourceManager.GetString("IT_LBL_CALENDARLEVEL", resourceCulture);
            }
        }
        
        internal static string IT_LBL_CALENDARTOTMONTHS {
            get {
                return ResourceManager.GetString("IT_LBL_CALENDARTOTMONTHS", resourceCulture);
            }
        }
        
        internal static string IT_LBL_CHANGEDAYOFWEEK {
            get {
                return ResourceManager.GetString("IT_LBL_CHANGEDAYOFWEEK", resourceCulture);
            }
        }
        
        internal static string IT_LBL_CHART {
            get {
                return ResourceManager.GetString("IT_LBL_CHART", resourceCulture);
            }
        }
        
        internal static string IT_LBL_CHART01 {
            get {
                return ResourceManager.GetString("IT_LBL_CHART01", resourceCulture);
            }
        }
        
        internal static string IT_LBL_CHART02 {
            get {
                return ResourceManager.GetString("IT_LBL_CHART02", resourceCulture);
            }
        }
        
        internal static string IT_LBL_CHART03 {
            get {
                return ResourceManager.GetString("IT_LBL_CHART03", resourceCulture);
            }
        }
        
        internal static string IT_LBL_CHART04 {
            get {
                return ResourceManager.GetString("IT_LBL_CHART04", resourceCulture);
            }
        }
        
        internal static string IT_LBL_CHART05 {
            get {
                return ResourceManager.GetString("IT_LBL_CHART05", resourceCulture);
            }
        }
        
        internal static string IT_LBL_CHARTBACK {
            get {
                return ResourceManager.GetString("IT_LBL_CHARTBACK", resourceCulture);
            }
        }
        
        internal static string IT_LBL_CHARTPARAMETERS {
            get {
                return ResourceManager.GetString("IT_LBL_CHARTPARAMETERS", resourceCulture);
            }
        }
        
        internal static string IT_LBL_CHARTPPTY {
            get {
                return ResourceManager.GetString("IT_LBL_CHARTPPTY", resourceCulture);
            }
        }
        
        internal static string IT_LBL_CHARTS {
            get {
                return ResourceManager.GetString("IT_LBL_CHARTS", resourceCulture);
            }
        }
        
        internal static string IT_LBL_CHARTSTYLE {
            get {
                return ResourceManager.GetString("IT_LBL_CHARTSTYLE", resourceCulture);
            }
        }
        
        internal static string IT_LBL_CITY {
            get {
                return ResourceManager.GetString("IT_LBL_CITY", resourceCulture);
            }
        }
        
        internal static string IT_LBL_CLUSTERING {
            get {
                return ResourceManager.GetString("IT_LBL_CLUSTERING", resourceCulture);
            }
        }
        
        internal static string IT_LBL_CLUSTERINGLONG {
            get {
                return ResourceManager.GetString("IT_LBL_CLUSTERINGLONG", resourceCulture);
            }
        }
        
        internal static string IT_LBL_CLUSTSELECT {
            get {
                return ResourceManager.GetString("IT_LBL_CLUSTSELECT", resourceCulture);
            }
        }
        
        internal static string IT_LBL_COLOR {
            get {
                return ResourceManager.GetString("IT_LBL_COLOR", resourceCulture);
            }
        }
        
        internal static string IT_LBL_COLORSTYLE {
            get {
                return ResourceManager.GetString("IT_LBL_COLORSTYLE", resourceCulture);
            }
        }
        
        internal static string IT_LBL_COMMENTS {
            get {
                return ResourceManager.GetString("IT_LBL_COMMENTS", resourceCulture);
            }
        }
        
        internal static string IT_LBL_COMMUNICATION {
            get {
                return ResourceManager.GetString("IT_LBL_COMMUNICATION", resourceCulture);
            }
        }
        
        internal static string IT_LBL_CONFHELP_CHARTS {
            get {
                return ResourceManager.GetString("IT_LBL_CONFHELP_CHARTS", resourceCulture);
            }
        }
        
        internal static string IT_LBL_CONFHELP_GROUPS {
            get {
                return ResourceManager.GetString("IT_LBL_CONFHELP_GROUPS", resourceCulture);
            }
        }
        
        internal static string IT_LBL_CONFHELP_OPTIONS {
            get {
                return ResourceManager.GetString("IT_LBL_CONFHELP_OPTIONS", resourceCulture);
            }
        }
        
        internal static string IT_LBL_CONFHELP_UNITS {
            get {
                return ResourceManager.GetString("IT_LBL_CONFHELP_UNITS", resourceCulture);
            }
        }
        
        internal static string IT_LBL_CONFIGURATION {
            get {
                return ResourceManager.GetString("IT_LBL_CONFIGURATION", resourceCulture);
            }
        }
        
        internal static string IT_LBL_CONFIRM {
            get {
                return ResourceManager.GetString("IT_LBL_CONFIRM", resourceCulture);
            }
        }
        
        internal static string IT_LBL_CONNECTIONFAILED {
            get {
                return ResourceManager.GetString("IT_LBL_CONNECTIONFAILED", resourceCulture);
            }
        }
        
        internal static string IT_LBL_CONNECTIONS {
            get {
                return ResourceManager.GetString("IT_LBL_CONNECTIONS", resourceCulture);
            }
        }
        
        internal static string IT_LBL_COUNT {
            get {
                return ResourceManager.GetString("IT_LBL_COUNT", resourceCulture);
            }
        }
        
        internal static string IT_LBL_COUNTER {
            get {
                return ResourceManager.GetString("IT_LBL_COUNTER", resourceCulture);
            }
        }
        
        internal static string IT_LBL_COUNTERS {
            get {
                return ResourceManager.GetString("IT_LBL_COUNTERS", resourceCulture);
            }
        }
        
        internal static string IT_LBL_COUNTHELP {
            get {
                return ResourceManager.GetString("IT_LBL_COUNTHELP", resourceCulture);
            }
        }
        
        internal static string IT_LBL_COUNTLIST {
            get {
                return ResourceManager.GetString("IT_LBL_COUNTLIST", resourceCulture);
            }
        }
        
        internal static string IT_LBL_COUNTPATH {
            get {
                return ResourceManager.GetString("IT_LBL_COUNTPATH", resourceCulture);
            }
        }
        
        internal static string IT_LBL_COUNTRY {
            get {
                return ResourceManager.GetString("IT_LBL_COUNTRY", resourceCulture);
            }
        }
        
        internal static string IT_LBL_COUNTSPPTY {
            get {
                return ResourceManager.GetString("IT_LBL_COUNTSPPTY", resourceCulture);
            }
        }
        
        internal static string IT_LBL_CRITERIA {
            get {
                return ResourceManager.GetString("IT_LBL_CRITERIA", resourceCulture);
            }
        }
        
        internal static string IT_LBL_DATA {
            get {
                return ResourceManager.GetString("IT_LBL_DATA", resourceCulture);
            }
        }
        
        internal static string IT_LBL_DATE {
            get {
                return ResourceManager.GetString("IT_LBL_DATE", resourceCulture);
            }
        }
        
        internal static string IT_LBL_DAY {
            get {
                return ResourceManager.GetString("IT_LBL_DAY", resourceCulture);
            }
        }
        
        internal static string IT_LBL_DAYWEEK {
            get {
                return ResourceManager.GetString("IT_LBL_DAYWEEK", resourceCulture);
            }
        }
        
        internal static string IT_LBL_DBFILE {
            get {
                return ResourceManager.GetString("IT_LBL_DBFILE", resourceCulture);
            }
        }
        
        internal static string IT_LBL_DECEMBER {
            get {
                return ResourceManager.GetString("IT_LBL_DECEMBER", resourceCulture);
            }
        }
        
        internal static string IT_LBL_DEFAULT {
            get {
                return ResourceManager.GetString("IT_LBL_DEFAULT", resourceCulture);
            }
        }
        
        internal static string IT_LBL_DEFAULT_TOTALIN_COMMENT {
            get {
                return ResourceManager.GetString("IT_LBL_DEFAULT_TOTALIN_COMMENT", resourceCulture);
            }
        }
        
        internal static string IT_LBL_DEFAULT_TOTALIN_COUNT {
            get {
                return ResourceManager.GetString("IT_LBL_DEFAULT_TOTALIN_COUNT", resourceCulture);
            }
        }
        
        internal static string IT_LBL_DEFAULT_TOTALOUT_COMMENT {
            get {
                return ResourceManager.GetString("IT_LBL_DEFAULT_TOTALOUT_COMMENT", resourceCulture);
            }
        }
        
        internal static string IT_LBL_DEFAULT_TOTALOUT_COUNT {
            get {
                return ResourceManager.GetString("IT_LBL_DEFAULT_TOTALOUT_COUNT", resourceCulture);
            }
        }
        
        internal static string IT_LBL_DEFAULTLEVELS {
            get {
                return ResourceManager.GetString("IT_LBL_DEFAULTLEVELS", resourceCulture);
            }
        }
        
        internal static string IT_LBL_DOWNLOAD {
            get {
                return ResourceManager.GetString("IT_LBL_DOWNLOAD", resourceCulture);
            }
        }
        
        internal static string IT_LBL_DOWNLOADERROR {
            get {
                return ResourceManager.GetString("IT_LBL_DOWNLOADERROR", resourceCulture);
            }
        }
        
        internal static string IT_LBL_DOWNLOADOK {
            get {
                return ResourceManager.GetString("IT_LBL_DOWNLOADOK", resourceCulture);
            }
        }
        
        internal static string IT_LBL_DOWNLOADS {
            get {
                return ResourceManager.GetString("IT_LBL_DOWNLOADS", resourceCulture);
            }
        }
        
        internal static string IT_LBL_DOWNLOADSCHEDULE {
            get {
                return ResourceManager.GetString("IT_LBL_DOWNLOADSCHEDULE", resourceCulture);
            }
        }
        
        internal static string IT_LBL_DOWNLOADTYPE {
            get {
                return ResourceManager.GetString("IT_LBL_DOWNLOADTYPE", resourceCulture);
            }
        }
        
        internal static string IT_LBL_DURATION {
            get {
                return ResourceManager.GetString("IT_LBL_DURATION", resourceCulture);
            }
        }
        
        internal static string IT_LBL_END {
            get {
                return ResourceManager.GetString("IT_LBL_END", resourceCulture);
            }
        }
        
        internal static string IT_LBL_EXTERNALCOUNT {
            get {
                return ResourceManager.GetString("IT_LBL_EXTERNALCOUNT", resourceCulture);
            }
        }
        
        internal static string IT_LBL_FEBRUARY {
            get {
                return ResourceManager.GetString("IT_LBL_FEBRUARY", resourceCulture);
            }
        }
        
        internal static string IT_LBL_FIELD {
            get {
                return ResourceManager.GetString("IT_LBL_FIELD", resourceCulture);
            }
        }
        
        internal static string IT_LBL_FIRSTDAYWEEK {
            get {
                return ResourceManager.GetString("IT_LBL_FIRSTDAYWEEK", resourceCulture);
            }
        }
        
        internal static string IT_LBL_FISRTDAYWEEK {
            get {
                return ResourceManager.GetString("IT_LBL_FISRTDAYWEEK", resourceCulture);
            }
        }
        
        internal static string IT_LBL_FRIDAY {
            get {
                return ResourceManager.GetString("IT_LBL_FRIDAY", resourceCulture);
            }
        }
        
        internal static string IT_LBL_FRIDAYSHORT {
            get {
                return ResourceManager.GetString("IT_LBL_FRIDAYSHORT", resourceCulture);
            }
        }
        
        internal static string IT_LBL_GENERAL {
            get {
                return ResourceManager.GetString("IT_LBL_GENERAL", resourceCulture);
            }
        }
        
        internal static string IT_LBL_GROUP {
            get {
                return ResourceManager.GetString("IT_LBL_GROUP", resourceCulture);
            }
        }
        
        internal static string IT_LBL_GROUPPPTY {
            get {
                return ResourceManager.GetString("IT_LBL_GROUPPPTY", resourceCulture);
            }
        }
    }
}
