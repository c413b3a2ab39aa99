namespace Languages {
    using System;
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    internal partial class language {
        
        /// <summary>
        ///   Looks up a localized string similar to S.
        /// </summary>
        internal static string PT_LBL_SATURDAYSHORT {
            get {
                return ResourceManager.GetString("PT_LBL_SATURDAYSHORT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Schedule.
        /// </summary>
        internal static string PT_LBL_SCHEDULE {
            get {
                return ResourceManager.GetString("PT_LBL_SCHEDULE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Schedule enabled.
        /// </summary>
        internal static string PT_LBL_SCHEDULEENABLED {
            get {
                return ResourceManager.GetString("PT_LBL_SCHEDULEENABLED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Schedule description.
        /// </summary>
        internal static string PT_LBL_SCHEDULERDESCRIPTION {
            get {
                return ResourceManager.GetString("PT_LBL_SCHEDULERDESCRIPTION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Schedule task data.
        /// </summary>
        internal static string PT_LBL_SCHEDULETASKDATA {
            get {
                return ResourceManager.GetString("PT_LBL_SCHEDULETASKDATA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select chart:.
        /// </summary>
        internal static string PT_LBL_SELECTCHART {
            get {
                return ResourceManager.GetString("PT_LBL_SELECTCHART", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Do you want to start server?.
        /// </summary>
        internal static string PT_LBL_SELECTSTARTWORKINGTIME {
            get {
                return ResourceManager.GetString("PT_LBL_SELECTSTARTWORKINGTIME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select Language : .
        /// </summary>
        internal static string PT_LBL_SELLANGUAGE {
            get {
                return ResourceManager.GetString("PT_LBL_SELLANGUAGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to September.
        /// </summary>
        internal static string PT_LBL_SEPTEMBER {
            get {
                return ResourceManager.GetString("PT_LBL_SEPTEMBER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Server.
        /// </summary>
        internal static string PT_LBL_SERVER {
            get {
                return ResourceManager.GetString("PT_LBL_SERVER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Shop.
        /// </summary>
        internal static string PT_LBL_SHOP {
            get {
                return ResourceManager.GetString("PT_LBL_SHOP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Shop property.
        /// </summary>
        internal static string PT_LBL_SHOPPPTY {
            get {
                return ResourceManager.GetString("PT_LBL_SHOPPPTY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Shops.
        /// </summary>
        internal static string PT_LBL_SHOPS {
            get {
                return ResourceManager.GetString("PT_LBL_SHOPS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Shops group.
        /// </summary>
        internal static string PT_LBL_SHOPSGROUP {
            get {
                return ResourceManager.GetString("PT_LBL_SHOPSGROUP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Start.
        /// </summary>
        internal static string PT_LBL_START {
            get {
                return ResourceManager.GetString("PT_LBL_START", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Start working time.
        /// </summary>
        internal static string PT_LBL_STARTWORKINGTIME {
            get {
                return ResourceManager.GetString("PT_LBL_STARTWORKINGTIME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to State.
        /// </summary>
        internal static string PT_LBL_STATE {
            get {
                return ResourceManager.GetString("PT_LBL_STATE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sunday.
        /// </summary>
        internal static string PT_LBL_SUNDAY {
            get {
                return ResourceManager.GetString("PT_LBL_SUNDAY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to S.
        /// </summary>
        internal static string PT_LBL_SUNDAYSHORT {
            get {
                return ResourceManager.GetString("PT_LBL_SUNDAYSHORT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This week.
        /// </summary>
        internal static string PT_LBL_THISWEEK {
            get {
                return ResourceManager.GetString("PT_LBL_THISWEEK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Thursday.
        /// </summary>
        internal static string PT_LBL_THURSDAY {
            get {
                return ResourceManager.GetString("PT_LBL_THURSDAY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to T.
        /// </summary>
        internal static string PT_LBL_THURSDAYSHORT {
            get {
                return ResourceManager.GetString("PT_LBL_THURSDAYSHORT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Time.
        /// </summary>
        internal static string PT_LBL_TIME {
            get {
                return ResourceManager.GetString("PT_LBL_TIME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Time log.
        /// </summary>
        internal static string PT_LBL_TIMELOG {
            get {
                return ResourceManager.GetString("PT_LBL_TIMELOG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Timetable.
        /// </summary>
        internal static string PT_LBL_TIMETABLE {
            get {
                return ResourceManager.GetString("PT_LBL_TIMETABLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to To.
        /// </summary>
        internal static string PT_LBL_TO {
            get {
                return ResourceManager.GetString("PT_LBL_TO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Today.
        /// </summary>
        internal static string PT_LBL_TODAY {
            get {
                return ResourceManager.GetString("PT_LBL_TODAY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Total.
        /// </summary>
        internal static string PT_LBL_TOTAL {
            get {
                return ResourceManager.GetString("PT_LBL_TOTAL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Total each day.
        /// </summary>
        internal static string PT_LBL_TOTALLEGEND {
            get {
                return ResourceManager.GetString("PT_LBL_TOTALLEGEND", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change chart parameters.
        /// </summary>
        internal static string PT_LBL_TTIP_CHANGECHARPARAMS {
            get {
                return ResourceManager.GetString("PT_LBL_TTIP_CHANGECHARPARAMS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Export data to CSV file.
        /// </summary>
        internal static string PT_LBL_TTIP_EXPORTDATA {
            get {
                return ResourceManager.GetString("PT_LBL_TTIP_EXPORTDATA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Go to.
        /// </summary>
        internal static string PT_LBL_TTIP_GOTO {
            get {
                return ResourceManager.GetString("PT_LBL_TTIP_GOTO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No tasks in day.
        /// </summary>
        internal static string PT_LBL_TTIP_NOSCHEDULETASKS {
            get {
                return ResourceManager.GetString("PT_LBL_TTIP_NOSCHEDULETASKS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Disabled.
        /// </summary>
        internal static string PT_LBL_TTIP_SCHEDULEDISABLED {
            get {
                return ResourceManager.GetString("PT_LBL_TTIP_SCHEDULEDISABLED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Next.
        /// </summary>
        internal static string PT_LBL_TTIP_SHOWNEXTINTERVAL {
            get {
                return ResourceManager.GetString("PT_LBL_TTIP_SHOWNEXTINTERVAL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Previous.
        /// </summary>
        internal static string PT_LBL_TTIP_SHOWPREVINTERVAL {
            get {
                return ResourceManager.GetString("PT_LBL_TTIP_SHOWPREVINTERVAL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to View labels.
        /// </summary>
        internal static string PT_LBL_TTIP_VIEWLABELS {
            get {
                return ResourceManager.GetString("PT_LBL_TTIP_VIEWLABELS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Zoom off.
        /// </summary>
        internal static string PT_LBL_TTIP_ZOOMOFF {
            get {
                return ResourceManager.GetString("PT_LBL_TTIP_ZOOMOFF", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tueday.
        /// </summary>
        internal static string PT_LBL_TUESDAY {
            get {
                return ResourceManager.GetString("PT_LBL_TUESDAY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to T.
        /// </summary>
        internal static string PT_LBL_TUESDAYSHORT {
            get {
                return ResourceManager.GetString("PT_LBL_TUESDAYSHORT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Type.
        /// </summary>
        internal static string PT_LBL_TYPE {
            get {
                return ResourceManager.GetString("PT_LBL_TYPE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unit.
        /// </summary>
        internal static string PT_LBL_UNIT {
            get {
                return ResourceManager.GetString("PT_LBL_UNIT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Units.
        /// </summary>
        internal static string PT_LBL_UNITS {
            get {
                return ResourceManager.GetString("PT_LBL_UNITS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Database update status.
        /// </summary>
        internal static string PT_LBL_UPDATESTATUS {
            get {
                return ResourceManager.GetString("PT_LBL_UPDATESTATUS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Username.
        /// </summary>
        internal static string PT_LBL_USERNAME {
            get {
                return ResourceManager.GetString("PT_LBL_USERNAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Workload.
        /// </summary>
        internal static string PT_LBL_USERTASKTITLE {
            get {
                return ResourceManager.GetString("PT_LBL_USERTASKTITLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Variable.
        /// </summary>
        internal static string PT_LBL_VARIABLE {
            get {
                return ResourceManager.GetString("PT_LBL_VARIABLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Variable and cluster information.
        /// </summary>
        internal static string PT_LBL_VARIABLECOUNTS {
            get {
                return ResourceManager.GetString("PT_LBL_VARIABLECOUNTS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Variable import.
        /// </summary>
        internal static string PT_LBL_VARIABLEIMPORT {
            get {
                return ResourceManager.GetString("PT_LBL_VARIABLEIMPORT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Variable importation ratio 1.
        /// </summary>
        internal static string PT_LBL_VARIABLEIMPORTEDRATIO1 {
            get {
                return ResourceManager.GetString("PT_LBL_VARIABLEIMPORTEDRATIO1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Variable importation ratio 2.
        /// </summary>
        internal static string PT_LBL_VARIABLEIMPORTEDRATIO2 {
            get {
                return ResourceManager.GetString("PT_LBL_VARIABLEIMPORTEDRATIO2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Variable importation sum.
        /// </summary>
        internal static string PT_LBL_VARIABLEIMPORTEDSUM {
            get {
                return ResourceManager.GetString("PT_LBL_VARIABLEIMPORTEDSUM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Variables.
        /// </summary>
        internal static string PT_LBL_VARIABLES {
            get {
                return ResourceManager.GetString("PT_LBL_VARIABLES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to View chart window.
        /// </summary>
        internal static string PT_LBL_VIEWCHART {
            get {
                return ResourceManager.GetString("PT_LBL_VIEWCHART", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Wednesday.
        /// </summary>
        internal static string PT_LBL_WEDNESDAY {
            get {
                return ResourceManager.GetString("PT_LBL_WEDNESDAY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to W.
        /// </summary>
        internal static string PT_LBL_WEDNESDAYSHORT {
            get {
                return ResourceManager.GetString("PT_LBL_WEDNESDAYSHORT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Week.
        /// </summary>
        internal static string PT_LBL_WEEK {
            get {
                return ResourceManager.GetString("PT_LBL_WEEK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Weeks.
        /// </summary>
        internal static string PT_LBL_WEEKS {
            get {
                return ResourceManager.GetString("PT_LBL_WEEKS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Year.
        /// </summary>
        internal static string PT_LBL_YEAR {
            get {
                return ResourceManager.GetString("PT_LBL_YEAR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Yes.
        /// </summary>
        internal static string PT_LBL_YES {
            get {
                return ResourceManager.GetString("PT_LBL_YES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Yesterday.
        /// </summary>
        internal static string PT_LBL_YESTERDAY {
            get {
                return ResourceManager.GetString("PT_LBL_YESTERDAY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ZIP.
        /// </summary>
        internal static string PT_LBL_ZIP {
            get {
                return ResourceManager.GetString("PT_LBL_ZIP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to About....
        /// </summary>
        internal static string PT_MNU_ABOUT {
            get {
                return ResourceManager.GetString("PT_MNU_ABOUT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Clusters management.
        /// </summary>
        internal static string PT_MNU_CLUSTERING {
            get {
                return ResourceManager.GetString("PT_MNU_CLUSTERING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Goals configuration.
        /// </summary>
        internal static string PT_MNU_CONFIG {
            get {
                return ResourceManager.GetString("PT_MNU_CONFIG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Global information.
        /// </summary>
        internal static string PT_MNU_CONTENT {
            get {
                return ResourceManager.GetString("PT_MNU_CONTENT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Copy to clipboard.
        /// </summary>
        internal static string PT_MNU_COPYCLIPBOARD {
            get {
                return ResourceManager.GetString("PT_MNU_COPYCLIPBOARD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to E&amp;xit.
        /// </summary>
        internal static string PT_MNU_EXIT {
            get {
                return ResourceManager.GetString("PT_MNU_EXIT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Export CSV file.
        /// </summary>
        internal static string PT_MNU_EXPORTCSV {
            get {
                return ResourceManager.GetString("PT_MNU_EXPORTCSV", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Export file.
        /// </summary>
        internal static string PT_MNU_EXPORTFILE {
            get {
                return ResourceManager.GetString("PT_MNU_EXPORTFILE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Export image.
        /// </summary>
        internal static string PT_MNU_EXPORTIMAGE {
            get {
                return ResourceManager.GetString("PT_MNU_EXPORTIMAGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &amp;File.
        /// </summary>
        internal static string PT_MNU_FILE {
            get {
                return ResourceManager.GetString("PT_MNU_FILE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to CSV file will be separated by comma, Spanish CSV by semicolon.
        /// </summary>
        internal static string PT_MNU_FILEFORMAT {
            get {
                return ResourceManager.GetString("PT_MNU_FILEFORMAT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &amp;Help.
        /// </summary>
        internal static string PT_MNU_HELP {
            get {
                return ResourceManager.GetString("PT_MNU_HELP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Open file.
        /// </summary>
        internal static string PT_MNU_OPEN {
            get {
                return ResourceManager.GetString("PT_MNU_OPEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Page setup.
        /// </summary>
        internal static string PT_MNU_PAGESETUP {
            get {
                return ResourceManager.GetString("PT_MNU_PAGESETUP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Preview / Print.
        /// </summary>
        internal static string PT_MNU_PREVIEWPRINT {
            get {
                return ResourceManager.GetString("PT_MNU_PREVIEWPRINT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Print.
        /// </summary>
        internal static string PT_MNU_PRINT {
            get {
                return ResourceManager.GetString("PT_MNU_PRINT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Default cluster configuration.
        /// </summary>
        internal static string PT_MNU_RESTORECLUSTERS {
            get {
                return ResourceManager.GetString("PT_MNU_RESTORECLUSTERS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Save as file.
        /// </summary>
        internal static string PT_MNU_SAVE {
            get {
                return ResourceManager.GetString("PT_MNU_SAVE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select time range.
        /// </summary>
        internal static string PT_MNU_SELECTCLUSTER {
            get {
                return ResourceManager.GetString("PT_MNU_SELECTCLUSTER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Day selection.
        /// </summary>
        internal static string PT_MNU_SELECTDAY {
            get {
                return ResourceManager.GetString("PT_MNU_SELECTDAY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &amp;Tools.
        /// </summary>
        internal static string PT_MNU_TOOLS {
            get {
                return ResourceManager.GetString("PT_MNU_TOOLS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Add Shop and Unit: .
        /// </summary>
        internal static string PT_MSGBOXTEXT_ADDSHOPANDUNIT {
            get {
                return ResourceManager.GetString("PT_MSGBOXTEXT_ADDSHOPANDUNIT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The goals configuration has been saved.
        /// </summary>
        internal static string PT_MSGBOXTEXT_CONFIGSAVED {
            get {
                return ResourceManager.GetString("PT_MSGBOXTEXT_CONFIGSAVED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Delete: .
        /// </summary>
        internal static string PT_MSGBOXTEXT_DELETE {
            get {
                return ResourceManager.GetString("PT_MSGBOXTEXT_DELETE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Do you want to delete element: .
        /// </summary>
        internal static string PT_MSGBOXTEXT_DELETEELEMENT {
            get {
                return ResourceManager.GetString("PT_MSGBOXTEXT_DELETEELEMENT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Do you want to delete all timelog?.
        /// </summary>
        internal static string PT_MSGBOXTEXT_DELETELOG {
            get {
                return ResourceManager.GetString("PT_MSGBOXTEXT_DELETELOG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to An attempt will be made to subtract the time intervals you have planned for breaks and long time development..
        /// </summary>
        internal static string PT_MSGBOXTEXT_DOWNLOADNOTFINISH {
            get {
                return ResourceManager.GetString("PT_MSGBOXTEXT_DOWNLOADNOTFINISH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The program&apos;s already being executed in another instance, close this or which finish to exit..
        /// </summary>
        internal static string PT_MSGBOXTEXT_EXISTINSTANCE {
            get {
                return ResourceManager.GetString("PT_MSGBOXTEXT_EXISTINSTANCE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Information.
        /// </summary>
        internal static string PT_MSGBOXTEXT_INFORMATION {
            get {
                return ResourceManager.GetString("PT_MSGBOXTEXT_INFORMATION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Only variables that can be imported from Excel.
        /// </summary>
        internal static string PT_MSGBOXTEXT_ONLYVARIABLEEXTERNALCOUNTER {
            get {
                return ResourceManager.GetString("PT_MSGBOXTEXT_ONLYVARIABLEEXTERNALCOUNTER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reset: .
        /// </summary>
        internal static string PT_MSGBOXTEXT_RESET {
            get {
                return ResourceManager.GetString("PT_MSGBOXTEXT_RESET", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Do you want to restore chart configuration?.
        /// </summary>
        internal static string PT_MSGBOXTEXT_RESTORECHARTS {
            get {
                return ResourceManager.GetString("PT_MSGBOXTEXT_RESTORECHARTS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select end time.
        /// </summary>
        internal static string PT_MSGBOXTEXT_SELECTENDDATEINTERVAL {
            get {
                return ResourceManager.GetString("PT_MSGBOXTEXT_SELECTENDDATEINTERVAL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select group variable.
        /// </summary>
        internal static string PT_MSGBOXTEXT_SELECTGROUPVARIABLE {
            get {
                return ResourceManager.GetString("PT_MSGBOXTEXT_SELECTGROUPVARIABLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select shop variable.
        /// </summary>
        internal static string PT_MSGBOXTEXT_SELECTSHOPVARIABLE {
            get {
                return ResourceManager.GetString("PT_MSGBOXTEXT_SELECTSHOPVARIABLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select introduction variable.
        /// </summary>
        internal static string PT_MSGBOXTEXT_SELECTSHOPVARIABLE2 {
            get {
                return ResourceManager.GetString("PT_MSGBOXTEXT_SELECTSHOPVARIABLE2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select start time.
        /// </summary>
        internal static string PT_MSGBOXTEXT_SELECTSTARTDATEINTERVAL {
            get {
                return ResourceManager.GetString("PT_MSGBOXTEXT_SELECTSTARTDATEINTERVAL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Introduction start time can not be higher than end time (Heure d&apos;introduction au départ ne peuvent pas dépasser l&apos;heure de fin).
        /// </summary>
        internal static string PT_MSGBOXTEXT_SELECTSTARTDATEINTERVAL2 {
            get {
                return ResourceManager.GetString("PT_MSGBOXTEXT_SELECTSTARTDATEINTERVAL2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Start process search?.
        /// </summary>
        internal static string PT_MSGBOXTEXT_STARTSEARCH {
            get {
                return ResourceManager.GetString("PT_MSGBOXTEXT_STARTSEARCH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Deleting files.
        /// </summary>
        internal static string PT_MSGBOXTITLE_DELETING {
            get {
                return ResourceManager.GetString("PT_MSGBOXTITLE_DELETING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Search.
        /// </summary>
        internal static string PT_MSGBOXTITLE_SEARCH {
            get {
                return ResourceManager.GetString("PT_MSGBOXTITLE_SEARCH", resourceCulture);
            }
        }
    }
}
