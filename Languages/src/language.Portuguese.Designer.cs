namespace Languages {
    /// <summary>
    ///   Classe di risorse fortemente tipizzata per la ricerca di stringhe localizzate e così via.
    /// </summary>
    // Questa classe è stata generata automaticamente dalla classe StronglyTypedResourceBuilder
    // mediante uno strumento quale ResGen o Visual Studio.
    // Per aggiungere o rimuovere un membro modificare il file con estensione ResX ed eseguire nuovamente ResGen
    // con l'opzione /str oppure ricompilare il progetto VS.
    internal partial class language {

        /// <summary>
        ///   Cerca una stringa localizzata simile a Errore - Esiste già la directory/file (I)[\\\/:*?\&quot;&lt;&gt;|].
        /// </summary>
        internal static string PT_ERR_MSGBOXTEXT_COUNTPATH02 {
            get {
                return ResourceManager.GetString("PT_ERR_MSGBOXTEXT_COUNTPATH02", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Errore cancellazione database.
        /// </summary>
        internal static string PT_ERR_MSGBOXTEXT_DATABASE01 {
            get {
                return ResourceManager.GetString("PT_ERR_MSGBOXTEXT_DATABASE01", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Errore compattazione database.
        /// </summary>
        internal static string PT_ERR_MSGBOXTEXT_DATABASE02 {
            get {
                return ResourceManager.GetString("PT_ERR_MSGBOXTEXT_DATABASE02", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Errore conversione database.
        /// </summary>
        internal static string PT_ERR_MSGBOXTEXT_DATABASE03 {
            get {
                return ResourceManager.GetString("PT_ERR_MSGBOXTEXT_DATABASE03", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Errore ripristino database.
        /// </summary>
        internal static string PT_ERR_MSGBOXTEXT_DATABASE04 {
            get {
                return ResourceManager.GetString("PT_ERR_MSGBOXTEXT_DATABASE04", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Non è possibile cancellare l&apos;istanza di default.
        /// </summary>
        internal static string PT_ERR_MSGBOXTEXT_DEFAULTSERVER {
            get {
                return ResourceManager.GetString("PT_ERR_MSGBOXTEXT_DEFAULTSERVER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a La directory deve essere vuota o Esistono dei figli.
        /// </summary>
        internal static string PT_ERR_MSGBOXTEXT_DELETE {
            get {
                return ResourceManager.GetString("PT_ERR_MSGBOXTEXT_DELETE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Attenzione! Proseguendo verranno cancellati tutti i dati!.
        /// </summary>
        internal static string PT_ERR_MSGBOXTEXT_DELGROUPALL {
            get {
                return ResourceManager.GetString("PT_ERR_MSGBOXTEXT_DELGROUPALL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a La directory indicata è già esistente.
        /// </summary>
        internal static string PT_ERR_MSGBOXTEXT_DIRECTORYEXIST {
            get {
                return ResourceManager.GetString("PT_ERR_MSGBOXTEXT_DIRECTORYEXIST", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Errore durante lo spostamento della directory.
        /// </summary>
        internal static string PT_ERR_MSGBOXTEXT_DIRECTORYMOVE {
            get {
                return ResourceManager.GetString("PT_ERR_MSGBOXTEXT_DIRECTORYMOVE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Occorre inserire un valore.
        /// </summary>
        internal static string PT_ERR_MSGBOXTEXT_EMPTY {
            get {
                return ResourceManager.GetString("PT_ERR_MSGBOXTEXT_EMPTY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Si è verificata l&apos;eccezione di seguito riportata: $.
        /// </summary>
        internal static string PT_ERR_MSGBOXTEXT_EXCEPTION {
            get {
                return ResourceManager.GetString("PT_ERR_MSGBOXTEXT_EXCEPTION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Il nome inserito è già esistente.
        /// </summary>
        internal static string PT_ERR_MSGBOXTEXT_EXISTNAME {
            get {
                return ResourceManager.GetString("PT_ERR_MSGBOXTEXT_EXISTNAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Occorre selezionare un indirizzo IP.
        /// </summary>
        internal static string PT_ERR_MSGBOXTEXT_IPADDRESSNOTSELECTED {
            get {
                return ResourceManager.GetString("PT_ERR_MSGBOXTEXT_IPADDRESSNOTSELECTED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Occorre selezionare un&apos;unità o una variabile.
        /// </summary>
        internal static string PT_ERR_MSGBOXTEXT_LISTVARIABLESUNIT {
            get {
                return ResourceManager.GetString("PT_ERR_MSGBOXTEXT_LISTVARIABLESUNIT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Non è possibile leggere il file riportato nella seguente descrizione -&gt; $.
        /// </summary>
        internal static string PT_ERR_MSGBOXTEXT_LOADFILELOG {
            get {
                return ResourceManager.GetString("PT_ERR_MSGBOXTEXT_LOADFILELOG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Non c&apos;è più alcun collegamento TCP per questa istanza.
        /// </summary>
        internal static string PT_ERR_MSGBOXTEXT_NOCONNECT {
            get {
                return ResourceManager.GetString("PT_ERR_MSGBOXTEXT_NOCONNECT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Non è stato trovato alcun nodo sull&apos;albero degli oggetti.
        /// </summary>
        internal static string PT_ERR_MSGBOXTEXT_NONODES {
            get {
                return ResourceManager.GetString("PT_ERR_MSGBOXTEXT_NONODES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Occorre selezionare almeno un tipo di dato da scaricare.
        /// </summary>
        internal static string PT_ERR_MSGBOXTEXT_SELECTDWNDATA {
            get {
                return ResourceManager.GetString("PT_ERR_MSGBOXTEXT_SELECTDWNDATA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Occorre selezionare almeno un gruppo per il conteggio persone, una o più unità per il conteggio veicoli.
        /// </summary>
        internal static string PT_ERR_MSGBOXTEXT_SELECTDWNUNITGROUP {
            get {
                return ResourceManager.GetString("PT_ERR_MSGBOXTEXT_SELECTDWNUNITGROUP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Occorre selezionare la directory da cui prelevare i dati.
        /// </summary>
        internal static string PT_ERR_MSGBOXTEXT_SELECTFOLDERCOUNTS {
            get {
                return ResourceManager.GetString("PT_ERR_MSGBOXTEXT_SELECTFOLDERCOUNTS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Non è stato trovato alcun nodo sull&apos;albero degli oggetti.
        /// </summary>
        internal static string PT_ERR_MSGBOXTEXT_SELECTVS {
            get {
                return ResourceManager.GetString("PT_ERR_MSGBOXTEXT_SELECTVS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Occorre immettere la data di partenza del conteggio nel formato dd/mm/yyyy.
        /// </summary>
        internal static string PT_ERR_MSGBOXTEXT_STARTDATEMAJOR {
            get {
                return ResourceManager.GetString("PT_ERR_MSGBOXTEXT_STARTDATEMAJOR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a È stato selezionato un intervallo di tempo con estremo iniziale posteriore temporalmente all&apos;estremo finale.
        ///     Gli orari verranno quindi ordinati automaticamente.
        ///     Inserire nel metodo convenzionale i dati che ora sono mostrati nella dialog box sottostante..
        /// </summary>
        internal static string PT_ERR_MSGBOXTEXT_TIMETABLEINCORRECT {
            get {
                return ResourceManager.GetString("PT_ERR_MSGBOXTEXT_TIMETABLEINCORRECT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Esistono due conteggi con lo stesso nome.
        /// </summary>
        internal static string PT_ERR_MSGBOXTEXT_TWOCOUNTS {
            get {
                return ResourceManager.GetString("PT_ERR_MSGBOXTEXT_TWOCOUNTS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Esistono gruppi ripetuti per classificazioni fisiche differenti.
        /// </summary>
        internal static string PT_ERR_MSGBOXTEXT_TWODAYS {
            get {
                return ResourceManager.GetString("PT_ERR_MSGBOXTEXT_TWODAYS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Esistono due settimane con uno o più giorni che cadono nelle stesso periodo.
        /// </summary>
        internal static string PT_ERR_MSGBOXTEXT_TWOWEEKS {
            get {
                return ResourceManager.GetString("PT_ERR_MSGBOXTEXT_TWOWEEKS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Occorre selezionare un&apos;unità.
        /// </summary>
        internal static string PT_ERR_MSGBOXTEXT_UNITNOTSELECTED {
            get {
                return ResourceManager.GetString("PT_ERR_MSGBOXTEXT_UNITNOTSELECTED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a La variabile selezionata dispone di conteggi associati.
        /// </summary>
        internal static string PT_ERR_MSGBOXTEXT_VARIABLEHASCOUNTER {
            get {
                return ResourceManager.GetString("PT_ERR_MSGBOXTEXT_VARIABLEHASCOUNTER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Occorre selezionare una variabile.
        /// </summary>
        internal static string PT_ERR_MSGBOXTEXT_VARIABLENOTSELECTED {
            get {
                return ResourceManager.GetString("PT_ERR_MSGBOXTEXT_VARIABLENOTSELECTED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Non è stato trovato alcun indirizzo IP.
        /// </summary>
        internal static string PT_ERR_MSGBOXTEXT_WHITHOUTIP {
            get {
                return ResourceManager.GetString("PT_ERR_MSGBOXTEXT_WHITHOUTIP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Errore database.
        /// </summary>
        internal static string PT_ERR_MSGBOXTITLE_DATABASE {
            get {
                return ResourceManager.GetString("PT_ERR_MSGBOXTITLE_DATABASE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Errore.
        /// </summary>
        internal static string PT_ERR_MSGBOXTITLE_ERROR {
            get {
                return ResourceManager.GetString("PT_ERR_MSGBOXTITLE_ERROR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Errore dati inseriti.
        /// </summary>
        internal static string PT_ERR_MSGBOXTITLE_INVALIDDATA {
            get {
                return ResourceManager.GetString("PT_ERR_MSGBOXTITLE_INVALIDDATA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a A proposito....
        /// </summary>
        internal static string PT_LBL_ABOUT {
            get {
                return ResourceManager.GetString("PT_LBL_ABOUT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Azioni da compiere.
        /// </summary>
        internal static string PT_LBL_ACTIONSTOEXECUTE {
            get {
                return ResourceManager.GetString("PT_LBL_ACTIONSTOEXECUTE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Indirizzo.
        /// </summary>
        internal static string PT_LBL_ADDRESS {
            get {
                return ResourceManager.GetString("PT_LBL_ADDRESS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Avanzate.
        /// </summary>
        internal static string PT_LBL_ADVANCED {
            get {
                return ResourceManager.GetString("PT_LBL_ADVANCED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Tutti i dati.
        /// </summary>
        internal static string PT_LBL_ALL {
            get {
                return ResourceManager.GetString("PT_LBL_ALL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Giornaliero.
        /// </summary>
        internal static string PT_LBL_ALLDAY {
            get {
                return ResourceManager.GetString("PT_LBL_ALLDAY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Tutti i campi composizione voce.
        /// </summary>
        internal static string PT_LBL_ALLFIELDS {
            get {
                return ResourceManager.GetString("PT_LBL_ALLFIELDS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Tutti i dati veicolari.
        /// </summary>
        internal static string PT_LBL_ALLUNITS {
            get {
                return ResourceManager.GetString("PT_LBL_ALLUNITS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Dovunque.
        /// </summary>
        internal static string PT_LBL_ANYWHERE {
            get {
                return ResourceManager.GetString("PT_LBL_ANYWHERE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Aprile.
        /// </summary>
        internal static string PT_LBL_APRIL {
            get {
                return ResourceManager.GetString("PT_LBL_APRIL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a All&apos;inizio.
        /// </summary>
        internal static string PT_LBL_ATTHEBEG {
            get {
                return ResourceManager.GetString("PT_LBL_ATTHEBEG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Alla fine.
        /// </summary>
        internal static string PT_LBL_ATTHEEND {
            get {
                return ResourceManager.GetString("PT_LBL_ATTHEEND", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Agosto.
        /// </summary>
        internal static string PT_LBL_AUGUST {
            get {
                return ResourceManager.GetString("PT_LBL_AUGUST", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Conteggi giornalieri.
        /// </summary>
        internal static string PT_LBL_AXISXDAYS {
            get {
                return ResourceManager.GetString("PT_LBL_AXISXDAYS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Conteggi orari.
        /// </summary>
        internal static string PT_LBL_AXISXHOURS {
            get {
                return ResourceManager.GetString("PT_LBL_AXISXHOURS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Risultati totali.
        /// </summary>
        internal static string PT_LBL_AXISYTOTAL {
            get {
                return ResourceManager.GetString("PT_LBL_AXISYTOTAL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Scegli.
        /// </summary>
        internal static string PT_LBL_CALENDARACCEPTDAY {
            get {
                return ResourceManager.GetString("PT_LBL_CALENDARACCEPTDAY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Cancella giorno.
        /// </summary>
        internal static string PT_LBL_CALENDARDELDAY {
            get {
                return ResourceManager.GetString("PT_LBL_CALENDARDELDAY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Cancella il calendario.
        /// </summary>
        internal static string PT_LBL_CALENDARDELGROUP {
            get {
                return ResourceManager.GetString("PT_LBL_CALENDARDELGROUP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Dal.
        /// </summary>
        internal static string PT_LBL_CALENDARFROM {
            get {
                return ResourceManager.GetString("PT_LBL_CALENDARFROM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Al.
        /// </summary>
        internal static string PT_LBL_CALENDARHOURS {
            get {
                return ResourceManager.GetString("PT_LBL_CALENDARHOURS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Seleziona server.
        /// </summary>
        internal static string PT_LBL_CALENDARLEVEL {
            get {
                return ResourceManager.GetString("PT_LBL_CALENDARLEVEL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Inserire il periodo oggetto del conteggio.
        /// </summary>
        internal static string PT_LBL_CALENDARTOTMONTHS {
            get {
                return ResourceManager.GetString("PT_LBL_CALENDARTOTMONTHS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Cambia il giorno della settimana di partenza del periodo di computo.
        /// </summary>
        internal static string PT_LBL_CHANGEDAYOFWEEK {
            get {
                return ResourceManager.GetString("PT_LBL_CHANGEDAYOFWEEK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Configurazione grafico.
        /// </summary>
        internal static string PT_LBL_CHART {
            get {
                return ResourceManager.GetString("PT_LBL_CHART", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Creazione nuovo grafico.
        /// </summary>
        internal static string PT_LBL_CHART01 {
            get {
                return ResourceManager.GetString("PT_LBL_CHART01", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Selezionare il tipo di grafico.
        /// </summary>
        internal static string PT_LBL_CHART02 {
            get {
                return ResourceManager.GetString("PT_LBL_CHART02", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Select the graph kind:.
        /// </summary>
        internal static string PT_LBL_CHART03 {
            get {
                return ResourceManager.GetString("PT_LBL_CHART03", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Seleziona l&apos;origine dati.
        /// </summary>
        internal static string PT_LBL_CHART04 {
            get {
                return ResourceManager.GetString("PT_LBL_CHART04", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Scegli le serie da aggiungere.
        /// </summary>
        internal static string PT_LBL_CHART05 {
            get {
                return ResourceManager.GetString("PT_LBL_CHART05", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Colore di sfondo.
        /// </summary>
        internal static string PT_LBL_CHARTBACK {
            get {
                return ResourceManager.GetString("PT_LBL_CHARTBACK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Parametri grafico.
        /// </summary>
        internal static string PT_LBL_CHARTPARAMETERS {
            get {
                return ResourceManager.GetString("PT_LBL_CHARTPARAMETERS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Proprietà grafico.
        /// </summary>
        internal static string PT_LBL_CHARTPPTY {
            get {
                return ResourceManager.GetString("PT_LBL_CHARTPPTY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Grafici.
        /// </summary>
        internal static string PT_LBL_CHARTS {
            get {
                return ResourceManager.GetString("PT_LBL_CHARTS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Configurazione grafici.
        /// </summary>
        internal static string PT_LBL_CHARTSTYLE {
            get {
                return ResourceManager.GetString("PT_LBL_CHARTSTYLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Città.
        /// </summary>
        internal static string PT_LBL_CITY {
            get {
                return ResourceManager.GetString("PT_LBL_CITY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Clusterizzazione.
        /// </summary>
        internal static string PT_LBL_CLUSTERING {
            get {
                return ResourceManager.GetString("PT_LBL_CLUSTERING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a clusterizzazione.
        /// </summary>
        internal static string PT_LBL_CLUSTERINGLONG {
            get {
                return ResourceManager.GetString("PT_LBL_CLUSTERINGLONG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Seleziona i dati da gestire.
        /// </summary>
        internal static string PT_LBL_CLUSTSELECT {
            get {
                return ResourceManager.GetString("PT_LBL_CLUSTSELECT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Colore.
        /// </summary>
        internal static string PT_LBL_COLOR {
            get {
                return ResourceManager.GetString("PT_LBL_COLOR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Colore.
        /// </summary>
        internal static string PT_LBL_COLORSTYLE {
            get {
                return ResourceManager.GetString("PT_LBL_COLORSTYLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Commenti.
        /// </summary>
        internal static string PT_LBL_COMMENTS {
            get {
                return ResourceManager.GetString("PT_LBL_COMMENTS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Comunicazione.
        /// </summary>
        internal static string PT_LBL_COMMUNICATION {
            get {
                return ResourceManager.GetString("PT_LBL_COMMUNICATION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Per rinominare o cancellare il grafico selezionare dalla lista, operare con il bottone destro del mouse.
        ///     Modificare i parametri e qui sotto e premere NUOVO per creare un nuovo grafico.
        ///      
        ///     N.B.: il doppio click permette di avviare velocemente un grafico.
        /// </summary>
        internal static string PT_LBL_CONFHELP_CHARTS {
            get {
                return ResourceManager.GetString("PT_LBL_CONFHELP_CHARTS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Aggiungere un nuovo gruppo di dati.
        ///     I gruppi servono per rendere consultabile una determinata classificazione fisica a persona.
        ///     Ad esempio è possibile consultare separatamente gruppi di aree RFId differenti.
        ///     Si possono inoltre raggruppare i dati per gruppi unità veicolo omogenei.
        ///     Ad esempio è possibile consultare separatamente i dati dei pedoni da quelli delle auto.
        ///      
        ///     NOTA: è possibile raggruppare solo gli elementi più bassi dell&apos;albero
        ///     (persone o veicoli).
        /// </summary>
        internal static string PT_LBL_CONFHELP_GROUPS {
            get {
                return ResourceManager.GetString("PT_LBL_CONFHELP_GROUPS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Variare le opzioni sottostanti per modificare il tipo di consultazione e le operazioni massive sui dati.
        ///      
        ///     Usando il MULTISITE (solo se si possiede tale opzione) è possibile selezionare più elementi contemporaneamente
        ///     e richiedere una singola operazione o creare un gruppo veicolo che comprende più punti ripresa.
        /// </summary>
        internal static string PT_LBL_CONFHELP_OPTIONS {
            get {
                return ResourceManager.GetString("PT_LBL_CONFHELP_OPTIONS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Le unità abilitano i dati dei veicoli (pezzi e velocità).
        ///      
        ///     Una unità può contenere quante variabili si desidera purchè non abbia figli.
        ///      
        ///     Per creare una nuova unità selezionare la icona della unità e aggiungere la dai menu.
        ///     Trascinare con il mouse le unità e variabili sulla porzione visibile di schermo e specificarne le proprietà.
        ///      
        ///     NOTA: è possibile attribuire allo stesso oggetto persona dati sia veicolari che di persona, l&apos;istanza
        ///     sarà attiva e conterà per entrambi gli scopi.
        /// </summary>
        internal static string PT_LBL_CONFHELP_UNITS {
            get {
                return ResourceManager.GetString("PT_LBL_CONFHELP_UNITS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Configurazione.
        /// </summary>
        internal static string PT_LBL_CONFIGURATION {
            get {
                return ResourceManager.GetString("PT_LBL_CONFIGURATION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Confermi.
        /// </summary>
        internal static string PT_LBL_CONFIRM {
            get {
                return ResourceManager.GetString("PT_LBL_CONFIRM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Impossibile creare una connessione con il server.
        /// </summary>
        internal static string PT_LBL_CONNECTIONFAILED {
            get {
                return ResourceManager.GetString("PT_LBL_CONNECTIONFAILED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Connessioni.
        /// </summary>
        internal static string PT_LBL_CONNECTIONS {
            get {
                return ResourceManager.GetString("PT_LBL_CONNECTIONS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Conteggio.
        /// </summary>
        internal static string PT_LBL_COUNT {
            get {
                return ResourceManager.GetString("PT_LBL_COUNT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Punti ripresa.
        /// </summary>
        internal static string PT_LBL_COUNTER {
            get {
                return ResourceManager.GetString("PT_LBL_COUNTER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Punti ripresa.
        /// </summary>
        internal static string PT_LBL_COUNTERS {
            get {
                return ResourceManager.GetString("PT_LBL_COUNTERS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Per rinominare o cancellare un punto ripresa selzionarlo dalla lita, premere il pulsante dx e operare.
        ///      
        ///     Premere sul bottone dx per editare le proprità di un dato confronto, premere su una voce della lista per selezionare le unità e le variabili
        ///     che saranno inconporate nel suddetto punto ripresa.
        ///      
        ///     Per importare un settaggio per il calcolo dei punti ripresa selezionare un file di esportazione e premere SELEZIONA.
        ///      
        ///     N.B.: il tasto destro del mouse abilita i confronti e lo spostamento dei dati all&apos;interno del server.
        /// </summary>
        internal static string PT_LBL_COUNTHELP {
            get {
                return ResourceManager.GetString("PT_LBL_COUNTHELP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Lista dei punti ripresa presenti.
        /// </summary>
        internal static string PT_LBL_COUNTLIST {
            get {
                return ResourceManager.GetString("PT_LBL_COUNTLIST", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Directory conteggi.
        /// </summary>
        internal static string PT_LBL_COUNTPATH {
            get {
                return ResourceManager.GetString("PT_LBL_COUNTPATH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Stato.
        /// </summary>
        internal static string PT_LBL_COUNTRY {
            get {
                return ResourceManager.GetString("PT_LBL_COUNTRY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Punti di ripresa.
        /// </summary>
        internal static string PT_LBL_COUNTSPPTY {
            get {
                return ResourceManager.GetString("PT_LBL_COUNTSPPTY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Criterio.
        /// </summary>
        internal static string PT_LBL_CRITERIA {
            get {
                return ResourceManager.GetString("PT_LBL_CRITERIA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Dati.
        /// </summary>
        internal static string PT_LBL_DATA {
            get {
                return ResourceManager.GetString("PT_LBL_DATA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Data.
        /// </summary>
        internal static string PT_LBL_DATE {
            get {
                return ResourceManager.GetString("PT_LBL_DATE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Giorno.
        /// </summary>
        internal static string PT_LBL_DAY {
            get {
                return ResourceManager.GetString("PT_LBL_DAY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Giorno della settimana.
        /// </summary>
        internal static string PT_LBL_DAYWEEK {
            get {
                return ResourceManager.GetString("PT_LBL_DAYWEEK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Metadatabase count.
        /// </summary>
        internal static string PT_LBL_DBFILE {
            get {
                return ResourceManager.GetString("PT_LBL_DBFILE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Dicembre.
        /// </summary>
        internal static string PT_LBL_DECEMBER {
            get {
                return ResourceManager.GetString("PT_LBL_DECEMBER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Default.
        /// </summary>
        internal static string PT_LBL_DEFAULT {
            get {
                return ResourceManager.GetString("PT_LBL_DEFAULT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Entrati 24 h.
        /// </summary>
        internal static string PT_LBL_DEFAULT_TOTALIN_COMMENT {
            get {
                return ResourceManager.GetString("PT_LBL_DEFAULT_TOTALIN_COMMENT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Entrati 24 h.
        /// </summary>
        internal static string PT_LBL_DEFAULT_TOTALIN_COUNT {
            get {
                return ResourceManager.GetString("PT_LBL_DEFAULT_TOTALIN_COUNT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Usciti 24 h.
        /// </summary>
        internal static string PT_LBL_DEFAULT_TOTALOUT_COMMENT {
            get {
                return ResourceManager.GetString("PT_LBL_DEFAULT_TOTALOUT_COMMENT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Usciti 24 h.
        /// </summary>
        internal static string PT_LBL_DEFAULT_TOTALOUT_COUNT {
            get {
                return ResourceManager.GetString("PT_LBL_DEFAULT_TOTALOUT_COUNT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Ripeti livelli default.
        /// </summary>
        internal static string PT_LBL_DEFAULTLEVELS {
            get {
                return ResourceManager.GetString("PT_LBL_DEFAULTLEVELS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Scaricamento dati.
        /// </summary>
        internal static string PT_LBL_DOWNLOAD {
            get {
                return ResourceManager.GetString("PT_LBL_DOWNLOAD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Errore scaricamento dati.
        /// </summary>
        internal static string PT_LBL_DOWNLOADERROR {
            get {
                return ResourceManager.GetString("PT_LBL_DOWNLOADERROR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Conteggi scaricati.
        /// </summary>
        internal static string PT_LBL_DOWNLOADOK {
            get {
                return ResourceManager.GetString("PT_LBL_DOWNLOADOK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Scaricamenti.
        /// </summary>
        internal static string PT_LBL_DOWNLOADS {
            get {
                return ResourceManager.GetString("PT_LBL_DOWNLOADS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Programmazione.
        /// </summary>
        internal static string PT_LBL_DOWNLOADSCHEDULE {
            get {
                return ResourceManager.GetString("PT_LBL_DOWNLOADSCHEDULE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Tipo.
        /// </summary>
        internal static string PT_LBL_DOWNLOADTYPE {
            get {
                return ResourceManager.GetString("PT_LBL_DOWNLOADTYPE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Intervallo di riferimento.
        /// </summary>
        internal static string PT_LBL_DURATION {
            get {
                return ResourceManager.GetString("PT_LBL_DURATION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Fine.
        /// </summary>
        internal static string PT_LBL_END {
            get {
                return ResourceManager.GetString("PT_LBL_END", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Conteggi esterni.
        /// </summary>
        internal static string PT_LBL_EXTERNALCOUNT {
            get {
                return ResourceManager.GetString("PT_LBL_EXTERNALCOUNT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Febbraio.
        /// </summary>
        internal static string PT_LBL_FEBRUARY {
            get {
                return ResourceManager.GetString("PT_LBL_FEBRUARY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Campo.
        /// </summary>
        internal static string PT_LBL_FIELD {
            get {
                return ResourceManager.GetString("PT_LBL_FIELD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Primo giorno della settimana.
        /// </summary>
        internal static string PT_LBL_FIRSTDAYWEEK {
            get {
                return ResourceManager.GetString("PT_LBL_FIRSTDAYWEEK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Primo giorno della settimana.
        /// </summary>
        internal static string PT_LBL_FISRTDAYWEEK {
            get {
                return ResourceManager.GetString("PT_LBL_FISRTDAYWEEK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Venerdì.
        /// </summary>
        internal static string PT_LBL_FRIDAY {
            get {
                return ResourceManager.GetString("PT_LBL_FRIDAY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a V.
        /// </summary>
        internal static string PT_LBL_FRIDAYSHORT {
            get {
                return ResourceManager.GetString("PT_LBL_FRIDAYSHORT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Generali.
        /// </summary>
        internal static string PT_LBL_GENERAL {
            get {
                return ResourceManager.GetString("PT_LBL_GENERAL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Gruppo.
        /// </summary>
        internal static string PT_LBL_GROUP {
            get {
                return ResourceManager.GetString("PT_LBL_GROUP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Proprietà gruppo.
        /// </summary>
        internal static string PT_LBL_GROUPPPTY {
            get {
                return ResourceManager.GetString("PT_LBL_GROUPPPTY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Gruppi.
        /// </summary>
        internal static string PT_LBL_GROUPS {
            get {
                return ResourceManager.GetString("PT_LBL_GROUPS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Un sorgente web di help è stato trovato ed è pronto per il download.
        /// </summary>
        internal static string PT_LBL_HELPDOWNLOAD {
            get {
                return ResourceManager.GetString("PT_LBL_HELPDOWNLOAD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Non ci sono aiuti disponbili per questa dialog box.
        /// </summary>
        internal static string PT_LBL_HELPNOTEXIST {
            get {
                return ResourceManager.GetString("PT_LBL_HELPNOTEXIST", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Un file di help è stato scaritato correttamente, ora puoi vederlo.
        /// </summary>
        internal static string PT_LBL_HELPVIEWCHART {
            get {
                return ResourceManager.GetString("PT_LBL_HELPVIEWCHART", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Nascondi.
        /// </summary>
        internal static string PT_LBL_HIDE {
            get {
                return ResourceManager.GetString("PT_LBL_HIDE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Punto ripresa implementato manualmente.
        /// </summary>
        internal static string PT_LBL_IMPORTED {
            get {
                return ResourceManager.GetString("PT_LBL_IMPORTED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Conteggio entrati.
        /// </summary>
        internal static string PT_LBL_IN_COUNTS {
            get {
                return ResourceManager.GetString("PT_LBL_IN_COUNTS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Incremento per aggiornamento grafici.
        /// </summary>
        internal static string PT_LBL_INCREMENT {
            get {
                return ResourceManager.GetString("PT_LBL_INCREMENT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Cikclo.
        /// </summary>
        internal static string PT_LBL_INTERVAL {
            get {
                return ResourceManager.GetString("PT_LBL_INTERVAL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Tipo di connessione TCP/IP.
        /// </summary>
        internal static string PT_LBL_IPADDRESSLIST {
            get {
                return ResourceManager.GetString("PT_LBL_IPADDRESSLIST", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Porta.
        /// </summary>
        internal static string PT_LBL_IPPORT {
            get {
                return ResourceManager.GetString("PT_LBL_IPPORT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Gennaio.
        /// </summary>
        internal static string PT_LBL_JANUARY {
            get {
                return ResourceManager.GetString("PT_LBL_JANUARY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Luglio.
        /// </summary>
        internal static string PT_LBL_JULY {
            get {
                return ResourceManager.GetString("PT_LBL_JULY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Giugno.
        /// </summary>
        internal static string PT_LBL_JUNE {
            get {
                return ResourceManager.GetString("PT_LBL_JUNE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Chiave.
        /// </summary>
        internal static string PT_LBL_KEY {
            get {
                return ResourceManager.GetString("PT_LBL_KEY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Inglese.
        /// </summary>
        internal static string PT_LBL_LANGENGLISH {
            get {
                return ResourceManager.GetString("PT_LBL_LANGENGLISH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Francese.
        /// </summary>
        internal static string PT_LBL_LANGFRENCH {
            get {
                return ResourceManager.GetString("PT_LBL_LANGFRENCH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Italiano.
        /// </summary>
        internal static string PT_LBL_LANGITALIAN {
            get {
                return ResourceManager.GetString("PT_LBL_LANGITALIAN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Portoghese.
        /// </summary>
        internal static string PT_LBL_LANGPORTUGUESE {
            get {
                return ResourceManager.GetString("PT_LBL_LANGPORTUGUESE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Spagnolo.
        /// </summary>
        internal static string PT_LBL_LANGSPANISH {
            get {
                return ResourceManager.GetString("PT_LBL_LANGSPANISH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Lingua per messaggi e menu.
        /// </summary>
        internal static string PT_LBL_LANGUAGE {
            get {
                return ResourceManager.GetString("PT_LBL_LANGUAGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Ultimi 2 anni.
        /// </summary>
        internal static string PT_LBL_LAST2YEARS {
            get {
                return ResourceManager.GetString("PT_LBL_LAST2YEARS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Ultimo intervallo scaricato.
        /// </summary>
        internal static string PT_LBL_LASTDOWNLOAD {
            get {
                return ResourceManager.GetString("PT_LBL_LASTDOWNLOAD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Archiviare i dati entrati dopo l&apos;ultimo scaricamento.
        /// </summary>
        internal static string PT_LBL_LASTDOWNLOADMANUAL {
            get {
                return ResourceManager.GetString("PT_LBL_LASTDOWNLOADMANUAL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Ultimo scaricamento fatto dalla programmazione.
        /// </summary>
        internal static string PT_LBL_LASTDOWNLOADSCHEDULE {
            get {
                return ResourceManager.GetString("PT_LBL_LASTDOWNLOADSCHEDULE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Ultimo archiviata manualmente.
        /// </summary>
        internal static string PT_LBL_LASTMANUALDOWN {
            get {
                return ResourceManager.GetString("PT_LBL_LASTMANUALDOWN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Ultima settimana.
        /// </summary>
        internal static string PT_LBL_LASTWEEK {
            get {
                return ResourceManager.GetString("PT_LBL_LASTWEEK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Marzo.
        /// </summary>
        internal static string PT_LBL_MARCH {
            get {
                return ResourceManager.GetString("PT_LBL_MARCH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Maggio.
        /// </summary>
        internal static string PT_LBL_MAY {
            get {
                return ResourceManager.GetString("PT_LBL_MAY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Messaggio.
        /// </summary>
        internal static string PT_LBL_MESSAGE {
            get {
                return ResourceManager.GetString("PT_LBL_MESSAGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Lunedì.
        /// </summary>
        internal static string PT_LBL_MONDAY {
            get {
                return ResourceManager.GetString("PT_LBL_MONDAY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a L.
        /// </summary>
        internal static string PT_LBL_MONDAYSHORT {
            get {
                return ResourceManager.GetString("PT_LBL_MONDAYSHORT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Mese.
        /// </summary>
        internal static string PT_LBL_MONTH {
            get {
                return ResourceManager.GetString("PT_LBL_MONTH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Quale nome di punto di ripresa vuoi importare?.
        /// </summary>
        internal static string PT_LBL_MSITESCOUNTSNAME {
            get {
                return ResourceManager.GetString("PT_LBL_MSITESCOUNTSNAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Attenzione: sostituisce tutti gli elementi con lo stesso nome e ne importa di nuovi, osserva il fatto che il nome di punto di ripresa è formato dall&apos;insieme dei nomi delle unità veicoli presenti.
        /// </summary>
        internal static string PT_LBL_MSITESCOUNTSUNITS {
            get {
                return ResourceManager.GetString("PT_LBL_MSITESCOUNTSUNITS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Quale variabile di punto di ripresa vuoi importare?.
        /// </summary>
        internal static string PT_LBL_MSITESGLOBALVARIABLE {
            get {
                return ResourceManager.GetString("PT_LBL_MSITESGLOBALVARIABLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Attenzione: sostituisce tutte le variabili che abbiano lo stesso oggetto nello stesso server.
        /// </summary>
        internal static string PT_LBL_MSITESGLOBALVARIABLES {
            get {
                return ResourceManager.GetString("PT_LBL_MSITESGLOBALVARIABLES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Quale unità veicolo vuoi importare?.
        /// </summary>
        internal static string PT_LBL_MSITESIMPORTEDVARIABLE {
            get {
                return ResourceManager.GetString("PT_LBL_MSITESIMPORTEDVARIABLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a MULTISITE.
        /// </summary>
        internal static string PT_LBL_MULTISITE {
            get {
                return ResourceManager.GetString("PT_LBL_MULTISITE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Punti di ripresa multisito.
        /// </summary>
        internal static string PT_LBL_MULTISITES {
            get {
                return ResourceManager.GetString("PT_LBL_MULTISITES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Nome.
        /// </summary>
        internal static string PT_LBL_NAME {
            get {
                return ResourceManager.GetString("PT_LBL_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Mai.
        /// </summary>
        internal static string PT_LBL_NEVER {
            get {
                return ResourceManager.GetString("PT_LBL_NEVER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a No.
        /// </summary>
        internal static string PT_LBL_NO {
            get {
                return ResourceManager.GetString("PT_LBL_NO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Non è più possibile creare un conteggio esterno per mancanza di licenza.
        /// </summary>
        internal static string PT_LBL_NOTMOREEXTERNALCOUNTER {
            get {
                return ResourceManager.GetString("PT_LBL_NOTMOREEXTERNALCOUNTER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Novembre.
        /// </summary>
        internal static string PT_LBL_NOVEMBER {
            get {
                return ResourceManager.GetString("PT_LBL_NOVEMBER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Ottobre.
        /// </summary>
        internal static string PT_LBL_OCTOBER {
            get {
                return ResourceManager.GetString("PT_LBL_OCTOBER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Partenza standard.
        /// </summary>
        internal static string PT_LBL_OPENLIKELASTTIME {
            get {
                return ResourceManager.GetString("PT_LBL_OPENLIKELASTTIME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Opzioni.
        /// </summary>
        internal static string PT_LBL_OPTIONS {
            get {
                return ResourceManager.GetString("PT_LBL_OPTIONS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Conteggio uscite.
        /// </summary>
        internal static string PT_LBL_OUT_COUNTS {
            get {
                return ResourceManager.GetString("PT_LBL_OUT_COUNTS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Password.
        /// </summary>
        internal static string PT_LBL_PASSWORD {
            get {
                return ResourceManager.GetString("PT_LBL_PASSWORD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Percentuale.
        /// </summary>
        internal static string PT_LBL_PERCENTAGE {
            get {
                return ResourceManager.GetString("PT_LBL_PERCENTAGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Proprietà.
        /// </summary>
        internal static string PT_LBL_PROPERTIES {
            get {
                return ResourceManager.GetString("PT_LBL_PROPERTIES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Macchine remote.
        /// </summary>
        internal static string PT_LBL_REMOTEMACHINES {
            get {
                return ResourceManager.GetString("PT_LBL_REMOTEMACHINES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Esempio:.
        /// </summary>
        internal static string PT_LBL_SAMPLE {
            get {
                return ResourceManager.GetString("PT_LBL_SAMPLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Sabato.
        /// </summary>
        internal static string PT_LBL_SATURDAY {
            get {
                return ResourceManager.GetString("PT_LBL_SATURDAY", resourceCulture);
            }
        }
    }
}
