/*
 * Exposes a fixed set of localized texts as static read-only string properties, each of which
 * fetches one named string from the assembly's embedded resources whenever it is read. A single
 * ResourceManager, built on first use and kept in a static field, serves every property. A second
 * static field holds an optional culture that every lookup passes along. Each read goes through
 * the ResourceManager getter and then calls GetString with the property's own key and that
 * culture. This class caches no string values, so a culture change takes effect on the very next
 * property read.
 */
namespace Languages {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal partial class language {
        
        /// <summary>
        /// Starts null and is set once, inside the ResourceManager getter. Every string property
        /// goes through that getter rather than reading this field, so none of them can see it
        /// null.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        
        /// <summary>
        /// Stays null unless the Culture setter assigns it. While it is null, GetString falls back
        /// to the calling thread's CurrentUICulture, so leaving it unset lets each thread get text
        /// in its own UI language.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        /// <summary>
        /// All members are static, so an instance carries no state and constructing one gives the
        /// caller nothing. The attribute silences the analyzer warning about this constructor never
        /// being called.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal language() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            // Every string property calls this getter first. The first string read anywhere in the
            // class therefore creates the manager, and later reads reuse the stored one.
            get {
                // ReferenceEquals compares references directly, so no overloaded equality can
                // change the outcome. Once the field has been assigned, this branch is skipped for
                // the rest of the process.
                if ((object.ReferenceEquals(resourceMan, null))) {
                    // The base name must match the manifest name of the embedded resource,
                    // namespace plus class. If either is renamed without updating this literal,
                    // lookups fail with MissingManifestResourceException once no resources for the
                    // name can be found. Passing this class's assembly makes the manager search
                    // that assembly's neutral resources and its satellite assemblies.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Languages.language", typeof(language).Assembly);
                    // The manager is built into a local and then assigned, so the field only ever
                    // holds a fully constructed instance.
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            // Returns null until a culture is assigned. Callers can read it to tell whether
            // lookups are pinned to one culture or follow the current thread.
            get {
                return resourceCulture;
            }
            set {
                // The field is static, so an assignment changes the language of every later lookup
                // on every thread, not just the caller's. Assigning null restores the fallback to
                // each thread's CurrentUICulture.
                resourceCulture = value;
            }
        }
        
        /// <summary>
        /// Every property below has the same shape: a getter with no setter that passes a literal
        /// key to GetString. The literal must equal the resource key exactly, because
        /// ResourceManager compares keys case-sensitively unless IgnoreCase is set, and it is not
        /// set here. If no resource set in the fallback chain holds the key, GetString returns null
        /// rather than throwing, so display code should allow for null.
        /// </summary>
        internal static string EN_BTN_ADD {
            get {
                // Worked lookup: with Culture unset and a thread UI culture of fr-FR, this call
                // searches the fr-FR resources, then fr, then the neutral resources in the main
                // assembly, and returns the first EN_BTN_ADD entry it finds. The EN_ prefix in the
                // key does not limit which culture answers; only the fallback chain decides that.
                return ResourceManager.GetString("EN_BTN_ADD", resourceCulture);
            }
        }
        
        /// <summary>
        /// Each read repeats the GetString call. A caller that needs the same text many times, for
        /// example inside a loop, can store it in a local instead of reading the property again.
        /// </summary>
        internal static string EN_BTN_APPLY {
            get {
                return ResourceManager.GetString("EN_BTN_APPLY", resourceCulture);
            }
        }
        
        internal static string EN_BTN_CANCEL {
            get {
                return ResourceManager.GetString("EN_BTN_CANCEL", resourceCulture);
            }
        }
        
        internal static string EN_BTN_CLOSE {
            get {
                return ResourceManager.GetString("EN_BTN_CLOSE", resourceCulture);
            }
        }
        
        internal static string EN_BTN_DELETE {
            get {
                return ResourceManager.GetString("EN_BTN_DELETE", resourceCulture);
            }
        }
        
        /// <summary>
        /// The property name and the key literal are spelled identically. A rename has to change
        /// both together, and the entry in the resource file too, or the getter returns null.
        /// </summary>
        internal static string EN_BTN_DOWNLOADNOW {
            get {
                return ResourceManager.GetString("EN_BTN_DOWNLOADNOW", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key abbreviates differently from the neighbouring download button key. Lookups match
        /// the literal exactly, so keep the spelling as it stands.
        /// </summary>
        internal static string EN_BTN_DWNSCHEDULE {
            get {
                return ResourceManager.GetString("EN_BTN_DWNSCHEDULE", resourceCulture);
            }
        }
        
        internal static string EN_BTN_EDIT {
            get {
                return ResourceManager.GetString("EN_BTN_EDIT", resourceCulture);
            }
        }
        
        internal static string EN_BTN_FILTER {
            get {
                return ResourceManager.GetString("EN_BTN_FILTER", resourceCulture);
            }
        }
        
        /// <summary>
        /// This key and EN_BTN_SHOWLOG are independent lookups. Nothing in this class switches
        /// between them, so code that toggles one control's caption reads whichever property fits
        /// its current state.
        /// </summary>
        internal static string EN_BTN_HIDELOG {
            get {
                return ResourceManager.GetString("EN_BTN_HIDELOG", resourceCulture);
            }
        }
        
        internal static string EN_BTN_NEW {
            get {
                return ResourceManager.GetString("EN_BTN_NEW", resourceCulture);
            }
        }
        
        internal static string EN_BTN_NEXT {
            get {
                return ResourceManager.GetString("EN_BTN_NEXT", resourceCulture);
            }
        }
        
        internal static string EN_BTN_OK {
            get {
                return ResourceManager.GetString("EN_BTN_OK", resourceCulture);
            }
        }
        
        internal static string EN_BTN_RESTORE {
            get {
                return ResourceManager.GetString("EN_BTN_RESTORE", resourceCulture);
            }
        }
        
        internal static string EN_BTN_SAVE {
            get {
                return ResourceManager.GetString("EN_BTN_SAVE", resourceCulture);
            }
        }
        
        internal static string EN_BTN_SEARCH {
            get {
                return ResourceManager.GetString("EN_BTN_SEARCH", resourceCulture);
            }
        }
        
        /// <summary>
        /// Counterpart lookup to EN_BTN_HIDELOG. Both go through the same culture, so after a
        /// Culture change the two captions stay in the same language.
        /// </summary>
        internal static string EN_BTN_SHOWLOG {
            get {
                return ResourceManager.GetString("EN_BTN_SHOWLOG", resourceCulture);
            }
        }
        
        /// <summary>
        /// This key and EN_BTN_TEMPLATESEA share a stem but resolve separately. A missing entry for
        /// one does not affect the other.
        /// </summary>
        internal static string EN_BTN_TEMPLATEFIRE {
            get {
                return ResourceManager.GetString("EN_BTN_TEMPLATEFIRE", resourceCulture);
            }
        }
        
        internal static string EN_BTN_TEMPLATESEA {
            get {
                return ResourceManager.GetString("EN_BTN_TEMPLATESEA", resourceCulture);
            }
        }
        
        internal static string EN_BTN_UNDOFILTER {
            get {
                return ResourceManager.GetString("EN_BTN_UNDOFILTER", resourceCulture);
            }
        }
        
        /// <summary>
        /// The returned text is handed back unchanged. If a resource value holds composite format
        /// items, the caller must pass it through string.Format itself, because this getter fills
        /// in nothing.
        /// </summary>
        internal static string EN_ERR_MSGBOXTEXT_ACCESDANIED {
            get {
                return ResourceManager.GetString("EN_ERR_MSGBOXTEXT_ACCESDANIED", resourceCulture);
            }
        }
        
        internal static string EN_ERR_MSGBOXTEXT_ADDCOUNTER {
            get {
                return ResourceManager.GetString("EN_ERR_MSGBOXTEXT_ADDCOUNTER", resourceCulture);
            }
        }
        
        internal static string EN_ERR_MSGBOXTEXT_ALPHANUMERIC {
            get {
                return ResourceManager.GetString("EN_ERR_MSGBOXTEXT_ALPHANUMERIC", resourceCulture);
            }
        }
        
        internal static string EN_ERR_MSGBOXTEXT_CONFIRMPWS {
            get {
                return ResourceManager.GetString("EN_ERR_MSGBOXTEXT_CONFIRMPWS", resourceCulture);
            }
        }
        
        /// <summary>
        /// The numeric suffix is part of the key. This key and EN_ERR_MSGBOXTEXT_COUNTPATH02 are
        /// unrelated as far as this class is concerned, and no member here combines them.
        /// </summary>
        internal static string EN_ERR_MSGBOXTEXT_COUNTPATH01 {
            get {
                return ResourceManager.GetString("EN_ERR_MSGBOXTEXT_COUNTPATH01", resourceCulture);
            }
        }
        
        internal static string EN_ERR_MSGBOXTEXT_COUNTPATH02 {
            get {
                return ResourceManager.GetString("EN_ERR_MSGBOXTEXT_COUNTPATH02", resourceCulture);
            }
        }
        
        /// <summary>
        /// The keys with the suffixes 01 to 04 are four separate lookups. Any order or joining of
        /// them when shown is up to the caller.
        /// </summary>
        internal static string EN_ERR_MSGBOXTEXT_DATABASE01 {
            get {
                return ResourceManager.GetString("EN_ERR_MSGBOXTEXT_DATABASE01", resourceCulture);
            }
        }
        
        internal static string EN_ERR_MSGBOXTEXT_DATABASE02 {
            get {
                return ResourceManager.GetString("EN_ERR_MSGBOXTEXT_DATABASE02", resourceCulture);
            }
        }
        
        internal static string EN_ERR_MSGBOXTEXT_DATABASE03 {
            get {
                return ResourceManager.GetString("EN_ERR_MSGBOXTEXT_DATABASE03", resourceCulture);
            }
        }
        
        internal static string EN_ERR_MSGBOXTEXT_DATABASE04 {
            get {
                return ResourceManager.GetString("EN_ERR_MSGBOXTEXT_DATABASE04", resourceCulture);
            }
        }
        
        internal static string EN_ERR_MSGBOXTEXT_DEFAULTSERVER {
            get {
                return ResourceManager.GetString("EN_ERR_MSGBOXTEXT_DEFAULTSERVER", resourceCulture);
            }
        }
        
        /// <summary>
        /// The returned string is read-only text. Changing what users see means editing the
        /// resource entry, not this getter.
        /// </summary>
        internal static string EN_ERR_MSGBOXTEXT_DELETE {
            get {
                return ResourceManager.GetString("EN_ERR_MSGBOXTEXT_DELETE", resourceCulture);
            }
        }
        
        internal static string EN_ERR_MSGBOXTEXT_DELGROUPALL {
            get {
                return ResourceManager.GetString("EN_ERR_MSGBOXTEXT_DELGROUPALL", resourceCulture);
            }
        }
        
        internal static string EN_ERR_MSGBOXTEXT_DIRECTORYEXIST {
            get {
                return ResourceManager.GetString("EN_ERR_MSGBOXTEXT_DIRECTORYEXIST", resourceCulture);
            }
        }
        
        internal static string EN_ERR_MSGBOXTEXT_DIRECTORYMOVE {
            get {
                return ResourceManager.GetString("EN_ERR_MSGBOXTEXT_DIRECTORYMOVE", resourceCulture);
            }
        }
        
        internal static string EN_ERR_MSGBOXTEXT_EMPTY {
            get {
                return ResourceManager.GetString("EN_ERR_MSGBOXTEXT_EMPTY", resourceCulture);
            }
        }
        
        internal static string EN_ERR_MSGBOXTEXT_EXCEPTION {
            get {
                return ResourceManager.GetString("EN_ERR_MSGBOXTEXT_EXCEPTION", resourceCulture);
            }
        }
        
        internal static string EN_ERR_MSGBOXTEXT_EXISTNAME {
            get {
                return ResourceManager.GetString("EN_ERR_MSGBOXTEXT_EXISTNAME", resourceCulture);
            }
        }
        
        /// <summary>
        /// A failed lookup comes back as null, not as an empty string. A caller that uses the
        /// result directly as message box text should check for null first.
        /// </summary>
        internal static string EN_ERR_MSGBOXTEXT_IPADDRESSNOTSELECTED {
            get {
                return ResourceManager.GetString("EN_ERR_MSGBOXTEXT_IPADDRESSNOTSELECTED", resourceCulture);
            }
        }
        
        internal static string EN_ERR_MSGBOXTEXT_LISTVARIABLESUNIT {
            get {
                return ResourceManager.GetString("EN_ERR_MSGBOXTEXT_LISTVARIABLESUNIT", resourceCulture);
            }
        }
        
        internal static string EN_ERR_MSGBOXTEXT_LOADFILELOG {
            get {
                return ResourceManager.GetString("EN_ERR_MSGBOXTEXT_LOADFILELOG", resourceCulture);
            }
        }
        
        internal static string EN_ERR_MSGBOXTEXT_NOCONNECT {
            get {
                return ResourceManager.GetString("EN_ERR_MSGBOXTEXT_NOCONNECT", resourceCulture);
            }
        }
        
        internal static string EN_ERR_MSGBOXTEXT_NONODES {
            get {
                return ResourceManager.GetString("EN_ERR_MSGBOXTEXT_NONODES", resourceCulture);
            }
        }
        
        internal static string EN_ERR_MSGBOXTEXT_SELECTDWNDATA {
            get {
                return ResourceManager.GetString("EN_ERR_MSGBOXTEXT_SELECTDWNDATA", resourceCulture);
            }
        }
        
        internal static string EN_ERR_MSGBOXTEXT_SELECTDWNUNITGROUP {
            get {
                return ResourceManager.GetString("EN_ERR_MSGBOXTEXT_SELECTDWNUNITGROUP", resourceCulture);
            }
        }
        
        internal static string EN_ERR_MSGBOXTEXT_SELECTFOLDERCOUNTS {
            get {
                return ResourceManager.GetString("EN_ERR_MSGBOXTEXT_SELECTFOLDERCOUNTS", resourceCulture);
            }
        }
        
        internal static string EN_ERR_MSGBOXTEXT_SELECTVS {
            get {
                return ResourceManager.GetString("EN_ERR_MSGBOXTEXT_SELECTVS", resourceCulture);
            }
        }
        
        internal static string EN_ERR_MSGBOXTEXT_STARTDATEMAJOR {
            get {
                return ResourceManager.GetString("EN_ERR_MSGBOXTEXT_STARTDATEMAJOR", resourceCulture);
            }
        }
        
        /// <summary>
        /// These message texts follow the same culture as every other property. An error raised on
        /// a worker thread therefore uses that thread's CurrentUICulture unless Culture has been
        /// set.
        /// </summary>
        internal static string EN_ERR_MSGBOXTEXT_TIMETABLEINCORRECT {
            get {
                return ResourceManager.GetString("EN_ERR_MSGBOXTEXT_TIMETABLEINCORRECT", resourceCulture);
            }
        }
        
        internal static string EN_ERR_MSGBOXTEXT_TWOCOUNTS {
            get {
                return ResourceManager.GetString("EN_ERR_MSGBOXTEXT_TWOCOUNTS", resourceCulture);
            }
        }
        
        internal static string EN_ERR_MSGBOXTEXT_TWODAYS {
            get {
                return ResourceManager.GetString("EN_ERR_MSGBOXTEXT_TWODAYS", resourceCulture);
            }
        }
        
        internal static string EN_ERR_MSGBOXTEXT_TWOWEEKS {
            get {
                return ResourceManager.GetString("EN_ERR_MSGBOXTEXT_TWOWEEKS", resourceCulture);
            }
        }
        
        internal static string EN_ERR_MSGBOXTEXT_UNITNOTSELECTED {
            get {
                return ResourceManager.GetString("EN_ERR_MSGBOXTEXT_UNITNOTSELECTED", resourceCulture);
            }
        }
        
        internal static string EN_ERR_MSGBOXTEXT_VARIABLEHASCOUNTER {
            get {
                return ResourceManager.GetString("EN_ERR_MSGBOXTEXT_VARIABLEHASCOUNTER", resourceCulture);
            }
        }
        
        internal static string EN_ERR_MSGBOXTEXT_VARIABLENOTSELECTED {
            get {
                return ResourceManager.GetString("EN_ERR_MSGBOXTEXT_VARIABLENOTSELECTED", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key literal keeps its spelling as it stands. Correcting it here alone would leave
        /// the resource entry unmatched and make the getter return null.
        /// </summary>
        internal static string EN_ERR_MSGBOXTEXT_WHITHOUTIP {
            get {
                return ResourceManager.GetString("EN_ERR_MSGBOXTEXT_WHITHOUTIP", resourceCulture);
            }
        }
        
        /// <summary>
        /// Keys with the ERR_MSGBOXTITLE prefix sit beside the ERR_MSGBOXTEXT keys, but this class
        /// does not pair any title with any message; each caller chooses both.
        /// </summary>
        internal static string EN_ERR_MSGBOXTITLE_DATABASE {
            get {
                return ResourceManager.GetString("EN_ERR_MSGBOXTITLE_DATABASE", resourceCulture);
            }
        }
        
        internal static string EN_ERR_MSGBOXTITLE_ERROR {
            get {
                return ResourceManager.GetString("EN_ERR_MSGBOXTITLE_ERROR", resourceCulture);
            }
        }
        
        internal static string EN_ERR_MSGBOXTITLE_INVALIDDATA {
            get {
                return ResourceManager.GetString("EN_ERR_MSGBOXTITLE_INVALIDDATA", resourceCulture);
            }
        }
        
        /// <summary>
        /// The LBL-prefixed keys begin here and make up most of the class. Like every entry above,
        /// each is a single uncached GetString call with the shared culture.
        /// </summary>
        internal static string EN_LBL_ABOUT {
            get {
                return ResourceManager.GetString("EN_LBL_ABOUT", resourceCulture);
            }
        }
        
        internal static string EN_LBL_ACTIONSTOEXECUTE {
            get {
                return ResourceManager.GetString("EN_LBL_ACTIONSTOEXECUTE", resourceCulture);
            }
        }
        
        internal static string EN_LBL_ADDRESS {
            get {
                return ResourceManager.GetString("EN_LBL_ADDRESS", resourceCulture);
            }
        }
        
        internal static string EN_LBL_ADVANCED {
            get {
                return ResourceManager.GetString("EN_LBL_ADVANCED", resourceCulture);
            }
        }
        
        internal static string EN_LBL_ALL {
            get {
                return ResourceManager.GetString("EN_LBL_ALL", resourceCulture);
            }
        }
        
        internal static string EN_LBL_ALLDAY {
            get {
                return ResourceManager.GetString("EN_LBL_ALLDAY", resourceCulture);
            }
        }
        
        internal static string EN_LBL_ALLFIELDS {
            get {
                return ResourceManager.GetString("EN_LBL_ALLFIELDS", resourceCulture);
            }
        }
        
        internal static string EN_LBL_ALLUNITS {
            get {
                return ResourceManager.GetString("EN_LBL_ALLUNITS", resourceCulture);
            }
        }
        
        internal static string EN_LBL_ANYWHERE {
            get {
                return ResourceManager.GetString("EN_LBL_ANYWHERE", resourceCulture);
            }
        }
        
        /// <summary>
        /// The month keys appear in alphabetical order of their names, not in calendar order. Code
        /// that fills a month list must arrange them itself; it cannot rely on the order of these
        /// properties.
        /// </summary>
        internal static string EN_LBL_APRIL {
            get {
                return ResourceManager.GetString("EN_LBL_APRIL", resourceCulture);
            }
        }
        
        internal static string EN_LBL_ATTHEBEG {
            get {
                return ResourceManager.GetString("EN_LBL_ATTHEBEG", resourceCulture);
            }
        }
        
        internal static string EN_LBL_ATTHEEND {
            get {
                return ResourceManager.GetString("EN_LBL_ATTHEEND", resourceCulture);
            }
        }
        
        internal static string EN_LBL_AUGUST {
            get {
                return ResourceManager.GetString("EN_LBL_AUGUST", resourceCulture);
            }
        }
        
        /// <summary>
        /// This key and EN_LBL_AXISXHOURS are separate lookups. Which one labels an axis depends on
        /// the caller; nothing here chooses between them.
        /// </summary>
        internal static string EN_LBL_AXISXDAYS {
            get {
                return ResourceManager.GetString("EN_LBL_AXISXDAYS", resourceCulture);
            }
        }
        
        internal static string EN_LBL_AXISXHOURS {
            get {
                return ResourceManager.GetString("EN_LBL_AXISXHOURS", resourceCulture);
            }
        }
        
        internal static string EN_LBL_AXISYTOTAL {
            get {
                return ResourceManager.GetString("EN_LBL_AXISYTOTAL", resourceCulture);
            }
        }
        
        /// <summary>
        /// The CALENDAR-prefixed keys are independent lookups. No member here groups them or
        /// relates them to the month and weekday entries.
        /// </summary>
        internal static string EN_LBL_CALENDARACCEPTDAY {
            get {
                return ResourceManager.GetString("EN_LBL_CALENDARACCEPTDAY", resourceCulture);
            }
        }
        
        internal static string EN_LBL_CALENDARDELDAY {
            get {
                return ResourceManager.GetString("EN_LBL_CALENDARDELDAY", resourceCulture);
            }
        }
        
        internal static string EN_LBL_CALENDARDELGROUP {
            get {
                return ResourceManager.GetString("EN_LBL_CALENDARDELGROUP", resourceCulture);
            }
        }
        
        internal static string EN_LBL_CALENDARFROM {
            get {
                return ResourceManager.GetString("EN_LBL_CALENDARFROM", resourceCulture);
            }
        }
        
        internal static string EN_LBL_CALENDARHOURS {
            get {
                return ResourceManager.GetString("EN_LBL_CALENDARHOURS", resourceCulture);
            }
        }
        
        internal static string EN_LBL_CALENDARLEVEL {
            get {
                return ResourceManager.GetString("EN_LBL_CALENDARLEVEL", resourceCulture);
            }
        }
        
        internal static string EN_LBL_CALENDARTOTMONTHS {
            get {
                return ResourceManager.GetString("EN_LBL_CALENDARTOTMONTHS", resourceCulture);
            }
        }
        
        internal static string EN_LBL_CHANGEDAYOFWEEK {
            get {
                return ResourceManager.GetString("EN_LBL_CHANGEDAYOFWEEK", resourceCulture);
            }
        }
        
        internal static string EN_LBL_CHART {
            get {
                return ResourceManager.GetString("EN_LBL_CHART", resourceCulture);
            }
        }
        
        /// <summary>
        /// The numbered chart keys 01 to 05 are five independent entries. Nothing here maps a chart
        /// kind or index number to one of them, so callers must name the property they want.
        /// </summary>
        internal static string EN_LBL_CHART01 {
            get {
                return ResourceManager.GetString("EN_LBL_CHART01", resourceCulture);
            }
        }
        
        internal static string EN_LBL_CHART02 {
            get {
                return ResourceManager.GetString("EN_LBL_CHART02", resourceCulture);
            }
        }
        
        internal static string EN_LBL_CHART03 {
            get {
                return ResourceManager.GetString("EN_LBL_CHART03", resourceCulture);
            }
        }
        
        internal static string EN_LBL_CHART04 {
            get {
                return ResourceManager.GetString("EN_LBL_CHART04", resourceCulture);
            }
        }
        
        internal static string EN_LBL_CHART05 {
            get {
                return ResourceManager.GetString("EN_LBL_CHART05", resourceCulture);
            }
        }
        
        internal static string EN_LBL_CHARTBACK {
            get {
                return ResourceManager.GetString("EN_LBL_CHARTBACK", resourceCulture);
            }
        }
        
        internal static string EN_LBL_CHARTPARAMETERS {
            get {
                return ResourceManager.GetString("EN_LBL_CHARTPARAMETERS", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key ends with the same PPTY suffix as EN_LBL_COUNTSPPTY and EN_LBL_GROUPPPTY. Each
        /// still resolves on its own.
        /// </summary>
        internal static string EN_LBL_CHARTPPTY {
            get {
                return ResourceManager.GetString("EN_LBL_CHARTPPTY", resourceCulture);
            }
        }
        
        internal static string EN_LBL_CHARTS {
            get {
                return ResourceManager.GetString("EN_LBL_CHARTS", resourceCulture);
            }
        }
        
        internal static string EN_LBL_CHARTSTYLE {
            get {
                return ResourceManager.GetString("EN_LBL_CHARTSTYLE", resourceCulture);
            }
        }
        
        internal static string EN_LBL_CITY {
            get {
                return ResourceManager.GetString("EN_LBL_CITY", resourceCulture);
            }
        }
        
        internal static string EN_LBL_CLUSTERING {
            get {
                return ResourceManager.GetString("EN_LBL_CLUSTERING", resourceCulture);
            }
        }
        
        internal static string EN_LBL_CLUSTERINGLONG {
            get {
                return ResourceManager.GetString("EN_LBL_CLUSTERINGLONG", resourceCulture);
            }
        }
        
        internal static string EN_LBL_CLUSTSELECT {
            get {
                return ResourceManager.GetString("EN_LBL_CLUSTSELECT", resourceCulture);
            }
        }
        
        internal static string EN_LBL_COLOR {
            get {
                return ResourceManager.GetString("EN_LBL_COLOR", resourceCulture);
            }
        }
        
        internal static string EN_LBL_COLORSTYLE {
            get {
                return ResourceManager.GetString("EN_LBL_COLORSTYLE", resourceCulture);
            }
        }
        
        internal static string EN_LBL_COMMENTS {
            get {
                return ResourceManager.GetString("EN_LBL_COMMENTS", resourceCulture);
            }
        }
        
        internal static string EN_LBL_COMMUNICATION {
            get {
                return ResourceManager.GetString("EN_LBL_COMMUNICATION", resourceCulture);
            }
        }
        
        /// <summary>
        /// The CONFHELP-prefixed keys are separate texts. A missing translation of one falls back
        /// to the neutral resource for that key only.
        /// </summary>
        internal static string EN_LBL_CONFHELP_CHARTS {
            get {
                return ResourceManager.GetString("EN_LBL_CONFHELP_CHARTS", resourceCulture);
            }
        }
        
        internal static string EN_LBL_CONFHELP_GROUPS {
            get {
                return ResourceManager.GetString("EN_LBL_CONFHELP_GROUPS", resourceCulture);
            }
        }
        
        internal static string EN_LBL_CONFHELP_OPTIONS {
            get {
                return ResourceManager.GetString("EN_LBL_CONFHELP_OPTIONS", resourceCulture);
            }
        }
        
        internal static string EN_LBL_CONFHELP_UNITS {
            get {
                return ResourceManager.GetString("EN_LBL_CONFHELP_UNITS", resourceCulture);
            }
        }
        
        internal static string EN_LBL_CONFIGURATION {
            get {
                return ResourceManager.GetString("EN_LBL_CONFIGURATION", resourceCulture);
            }
        }
        
        /// <summary>
        /// As with every property, a Culture change between two reads of this key can return
        /// different text. Cache the result only if the language must not change mid-operation.
        /// </summary>
        internal static string EN_LBL_CONFIRM {
            get {
                return ResourceManager.GetString("EN_LBL_CONFIRM", resourceCulture);
            }
        }
        
        internal static string EN_LBL_CONNECTIONFAILED {
            get {
                return ResourceManager.GetString("EN_LBL_CONNECTIONFAILED", resourceCulture);
            }
        }
        
        internal static string EN_LBL_CONNECTIONS {
            get {
                return ResourceManager.GetString("EN_LBL_CONNECTIONS", resourceCulture);
            }
        }
        
        internal static string EN_LBL_COUNT {
            get {
                return ResourceManager.GetString("EN_LBL_COUNT", resourceCulture);
            }
        }
        
        /// <summary>
        /// This key, EN_LBL_COUNTERS and EN_LBL_COUNT are three distinct keys. Nothing here chooses
        /// singular or plural; the caller picks the property.
        /// </summary>
        internal static string EN_LBL_COUNTER {
            get {
                return ResourceManager.GetString("EN_LBL_COUNTER", resourceCulture);
            }
        }
        
        internal static string EN_LBL_COUNTERS {
            get {
                return ResourceManager.GetString("EN_LBL_COUNTERS", resourceCulture);
            }
        }
        
        internal static string EN_LBL_COUNTHELP {
            get {
                return ResourceManager.GetString("EN_LBL_COUNTHELP", resourceCulture);
            }
        }
        
        internal static string EN_LBL_COUNTLIST {
            get {
                return ResourceManager.GetString("EN_LBL_COUNTLIST", resourceCulture);
            }
        }
        
        internal static string EN_LBL_COUNTPATH {
            get {
                return ResourceManager.GetString("EN_LBL_COUNTPATH", resourceCulture);
            }
        }
        
        internal static string EN_LBL_COUNTRY {
            get {
                return ResourceManager.GetString("EN_LBL_COUNTRY", resourceCulture);
            }
        }
        
        internal static string EN_LBL_COUNTSPPTY {
            get {
                return ResourceManager.GetString("EN_LBL_COUNTSPPTY", resourceCulture);
            }
        }
        
        internal static string EN_LBL_CRITERIA {
            get {
                return ResourceManager.GetString("EN_LBL_CRITERIA", resourceCulture);
            }
        }
        
        internal static string EN_LBL_DATA {
            get {
                return ResourceManager.GetString("EN_LBL_DATA", resourceCulture);
            }
        }
        
        internal static string EN_LBL_DATE {
            get {
                return ResourceManager.GetString("EN_LBL_DATE", resourceCulture);
            }
        }
        
        internal static string EN_LBL_DAY {
            get {
                return ResourceManager.GetString("EN_LBL_DAY", resourceCulture);
            }
        }
        
        internal static string EN_LBL_DAYWEEK {
            get {
                return ResourceManager.GetString("EN_LBL_DAYWEEK", resourceCulture);
            }
        }
        
        internal static string EN_LBL_DBFILE {
            get {
                return ResourceManager.GetString("EN_LBL_DBFILE", resourceCulture);
            }
        }
        
        internal static string EN_LBL_DECEMBER {
            get {
                return ResourceManager.GetString("EN_LBL_DECEMBER", resourceCulture);
            }
        }
        
        internal static string EN_LBL_DEFAULT {
            get {
                return ResourceManager.GetString("EN_LBL_DEFAULT", resourceCulture);
            }
        }
        
        /// <summary>
        /// The four DEFAULT_TOTALIN and DEFAULT_TOTALOUT keys form two COMMENT and COUNT pairs by
        /// name only. Each is fetched by its own call, and no member here relates them.
        /// </summary>
        internal static string EN_LBL_DEFAULT_TOTALIN_COMMENT {
            get {
                return ResourceManager.GetString("EN_LBL_DEFAULT_TOTALIN_COMMENT", resourceCulture);
            }
        }
        
        internal static string EN_LBL_DEFAULT_TOTALIN_COUNT {
            get {
                return ResourceManager.GetString("EN_LBL_DEFAULT_TOTALIN_COUNT", resourceCulture);
            }
        }
        
        internal static string EN_LBL_DEFAULT_TOTALOUT_COMMENT {
            get {
                return ResourceManager.GetString("EN_LBL_DEFAULT_TOTALOUT_COMMENT", resourceCulture);
            }
        }
        
        internal static string EN_LBL_DEFAULT_TOTALOUT_COUNT {
            get {
                return ResourceManager.GetString("EN_LBL_DEFAULT_TOTALOUT_COUNT", resourceCulture);
            }
        }
        
        internal static string EN_LBL_DEFAULTLEVELS {
            get {
                return ResourceManager.GetString("EN_LBL_DEFAULTLEVELS", resourceCulture);
            }
        }
        
        internal static string EN_LBL_DOWNLOAD {
            get {
                return ResourceManager.GetString("EN_LBL_DOWNLOAD", resourceCulture);
            }
        }
        
        /// <summary>
        /// This key and EN_LBL_DOWNLOADOK are unrelated lookups. The caller decides which one to
        /// show from its own result, since this class sees no download outcome.
        /// </summary>
        internal static string EN_LBL_DOWNLOADERROR {
            get {
                return ResourceManager.GetString("EN_LBL_DOWNLOADERROR", resourceCulture);
            }
        }
        
        internal static string EN_LBL_DOWNLOADOK {
            get {
                return ResourceManager.GetString("EN_LBL_DOWNLOADOK", resourceCulture);
            }
        }
        
        internal static string EN_LBL_DOWNLOADS {
            get {
                return ResourceManager.GetString("EN_LBL_DOWNLOADS", resourceCulture);
            }
        }
        
        internal static string EN_LBL_DOWNLOADSCHEDULE {
            get {
                return ResourceManager.GetString("EN_LBL_DOWNLOADSCHEDULE", resourceCulture);
            }
        }
        
        internal static string EN_LBL_DOWNLOADTYPE {
            get {
                return ResourceManager.GetString("EN_LBL_DOWNLOADTYPE", resourceCulture);
            }
        }
        
        internal static string EN_LBL_DURATION {
            get {
                return ResourceManager.GetString("EN_LBL_DURATION", resourceCulture);
            }
        }
        
        internal static string EN_LBL_END {
            get {
                return ResourceManager.GetString("EN_LBL_END", resourceCulture);
            }
        }
        
        internal static string EN_LBL_EXTERNALCOUNT {
            get {
                return ResourceManager.GetString("EN_LBL_EXTERNALCOUNT", resourceCulture);
            }
        }
        
        internal static string EN_LBL_FEBRUARY {
            get {
                return ResourceManager.GetString("EN_LBL_FEBRUARY", resourceCulture);
            }
        }
        
        internal static string EN_LBL_FIELD {
            get {
                return ResourceManager.GetString("EN_LBL_FIELD", resourceCulture);
            }
        }
        
        /// <summary>
        /// This key and EN_LBL_FISRTDAYWEEK are two different keys behind two different properties.
        /// Each returns only its own entry, so moving a caller from one to the other can change the
        /// text shown if the resource values differ.
        /// </summary>
        internal static string EN_LBL_FIRSTDAYWEEK {
            get {
                return ResourceManager.GetString("EN_LBL_FIRSTDAYWEEK", resourceCulture);
            }
        }
        
        internal static string EN_LBL_FISRTDAYWEEK {
            get {
                return ResourceManager.GetString("EN_LBL_FISRTDAYWEEK", resourceCulture);
            }
        }
        
        internal static string EN_LBL_FRIDAY {
            get {
                return ResourceManager.GetString("EN_LBL_FRIDAY", resourceCulture);
            }
        }
        
        /// <summary>
        /// The short weekday form is a separate key from EN_LBL_FRIDAY. It is not derived by
        /// truncating the full name, so each form needs its own entry in every translated resource
        /// set.
        /// </summary>
        internal static string EN_LBL_FRIDAYSHORT {
            get {
                return ResourceManager.GetString("EN_LBL_FRIDAYSHORT", resourceCulture);
            }
        }
        
        internal static string EN_LBL_GENERAL {
            get {
                return ResourceManager.GetString("EN_LBL_GENERAL", resourceCulture);
            }
        }
        
        internal static string EN_LBL_GROUP {
            get {
                return ResourceManager.GetString("EN_LBL_GROUP", resourceCulture);
            }
        }
        
        internal static string EN_LBL_GROUPPPTY {
            get {
                return ResourceManager.GetString("EN_LBL_GROUPPPTY", resourceCulture);
            }
        }
        
        internal static string EN_LBL_GROUPS {
            get {
                return ResourceManager.GetString("EN_LBL_GROUPS", resourceCulture);
            }
        }
        
        internal static string EN_LBL_HELPDOWNLOAD {
            get {
                return ResourceManager.GetString("EN_LBL_HELPDOWNLOAD", resourceCulture);
            }
        }
        
        /// <summary>
        /// Like all the others, this getter returns null when the key is absent. That is distinct
        /// from any text the resource itself might hold.
        /// </summary>
        internal static string EN_LBL_HELPNOTEXIST {
            get {
                return ResourceManager.GetString("EN_LBL_HELPNOTEXIST", resourceCulture);
            }
        }
        
        internal static string EN_LBL_HELPVIEWCHART {
            get {
                return ResourceManager.GetString("EN_LBL_HELPVIEWCHART", resourceCulture);
            }
        }
        
        internal static string EN_LBL_HIDE {
            get {
                return ResourceManager.GetString("EN_LBL_HIDE", resourceCulture);
            }
        }
        
        internal static string EN_LBL_IMPORTED {
            get {
                return ResourceManager.GetString("EN_LBL_IMPORTED", resourceCulture);
            }
        }
        
        internal static string EN_LBL_IN_COUNTS {
            get {
                return ResourceManager.GetString("EN_LBL_IN_COUNTS", resourceCulture);
            }
        }
        
        internal static string EN_LBL_INCREMENT {
            get {
                return ResourceManager.GetString("EN_LBL_INCREMENT", resourceCulture);
            }
        }
        
        internal static string EN_LBL_INTERVAL {
            get {
                return ResourceManager.GetString("EN_LBL_INTERVAL", resourceCulture);
            }
        }
        
        internal static string EN_LBL_IPADDRESSLIST {
            get {
                return ResourceManager.GetString("EN_LBL_IPADDRESSLIST", resourceCulture);
            }
        }
        
        /// <summary>
        /// Only the label text comes from resources. Any address or port value shown next to it is
        /// supplied by the caller.
        /// </summary>
        internal static string EN_LBL_IPPORT {
            get {
                return ResourceManager.GetString("EN_LBL_IPPORT", resourceCulture);
            }
        }
        
        internal static string EN_LBL_JANUARY {
            get {
                return ResourceManager.GetString("EN_LBL_JANUARY", resourceCulture);
            }
        }
        
        internal static string EN_LBL_JULY {
            get {
                return ResourceManager.GetString("EN_LBL_JULY", resourceCulture);
            }
        }
        
        internal static string EN_LBL_JUNE {
            get {
                return ResourceManager.GetString("EN_LBL_JUNE", resourceCulture);
            }
        }
        
        internal static string EN_LBL_KEY {
            get {
                return ResourceManager.GetString("EN_LBL_KEY", resourceCulture);
            }
        }
        
        /// <summary>
        /// The language-name keys are looked up through the same culture as everything else. A
        /// language picker built from them shows every name in the currently selected language, not
        /// each language in its own.
        /// </summary>
        internal static string EN_LBL_LANGENGLISH {
            get {
                return ResourceManager.GetString("EN_LBL_LANGENGLISH", resourceCulture);
            }
        }
        
        internal static string EN_LBL_LANGFRENCH {
            get {
                return ResourceManager.GetString("EN_LBL_LANGFRENCH", resourceCulture);
            }
        }
        
        internal static string EN_LBL_LANGITALIAN {
            get {
                return ResourceManager.GetString("EN_LBL_LANGITALIAN", resourceCulture);
            }
        }
        
        internal static string EN_LBL_LANGPORTUGUESE {
            get {
                return ResourceManager.GetString("EN_LBL_LANGPORTUGUESE", resourceCulture);
            }
        }
        
        internal static string EN_LBL_LANGSPANISH {
            get {
                return ResourceManager.GetString("EN_LBL_LANGSPANISH", resourceCulture);
            }
        }
        
        /// <summary>
        /// After switching languages through the Culture setter, reading this property again
        /// returns the label in the new language. Labels that were already read and stored keep
        /// their old text until they are read again.
        /// </summary>
        internal static string EN_LBL_LANGUAGE {
            get {
                return ResourceManager.GetString("EN_LBL_LANGUAGE", resourceCulture);
            }
        }
        
        /// <summary>
        /// The number in the key is literal text. Nothing in this class computes a date range from
        /// it.
        /// </summary>
        internal static string EN_LBL_LAST2YEARS {
            get {
                return ResourceManager.GetString("EN_LBL_LAST2YEARS", resourceCulture);
            }
        }
        
        internal static string EN_LBL_LASTDOWNLOAD {
            get {
                return ResourceManager.GetString("EN_LBL_LASTDOWNLOAD", resourceCulture);
            }
        }
        
        /// <summary>
        /// This is the last lookup in the class and follows the same pattern as every other
        /// property. A key added to the resource file becomes reachable only through a new property
        /// built the same way, with a matching key literal.
        /// </summary>
        internal static string EN_LBL_LASTDOWNLOADMANUAL {
            get {
                return ResourceManager.GetString("EN_LBL_LASTDOWNLOADMANUAL", resourceCulture);
            }
        }
    }
}
