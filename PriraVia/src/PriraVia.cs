/*
 * Converts per-shop folders of daily counter CSV files into new CSV files whose columns come from
 * the parser's column list, adding shop and unit details looked up either through a business layer
 * or a local SQLite database. StartConversion walks each shop folder, then each unit subfolder,
 * then each year subfolder; for each unit it fills one shared ConversionParameters with lookup
 * results, parses the in-range daily files into a date-sorted dictionary and hands them to
 * ConvertFileData. Output is written per day, per month or per year according to the parser's
 * granularity, and month and year files are merged with existing content up to the first new date.
 * The separator field is shared: ParseCSVFile sets it from each input header, and the header and
 * row builders reuse it for output. Progress and errors go to Trace and to three string events,
 * and a header mismatch can abort the whole run through OperationCanceledException.
 */
using System;
using System.IO;
using System.Data;
using System.Diagnostics;
using System.Collections.Generic;
using System.Linq;
using Mono.Data.Sqlite;
using System.Globalization;

namespace PriraVia
{   
    public class ConverterObject
    {
        /// <summary>
        /// Shop folders to convert, one per entry; index i also selects shopIds[i] when ids are
        /// given.
        /// </summary>
        private List<string> sourcePaths = null;
        /// <summary>
        /// Root of the output tree; shop, unit and year folders are created beneath it.
        /// </summary>
        private string destinationPath = null;
        /// <summary>
        /// Column separator for both reading and writing. ParseCSVFile overwrites it for each input
        /// file, so output lines and the date search in existing files use the separator of the
        /// most recently parsed input.
        /// </summary>
        private string separator = ";";
        /// <summary>
        /// Supplies the configured output columns and the granularity; its column order defines
        /// both the header line and each data line.
        /// </summary>
        private XMLDataParser dataParser = null;
        /// <summary>
        /// SQLite database path from the general configuration, used only when no business layer
        /// was given.
        /// </summary>
        private String databaseFile = "";
        /// <summary>
        /// When set, shop and unit details come from this layer by shop id instead of from the
        /// SQLite file.
        /// </summary>
        private PeCoGraphDataBusinessLayer.PeCoGraphDataBusiness mdataBusiness = null;
        /// <summary>
        /// Optional shop ids parallel to sourcePaths; a missing entry gives ShopId -1.
        /// </summary>
        private List<int> shopIds = null;
        /// <summary>
        /// Inclusive date range checked against each input file's date, which is taken from its
        /// name at midnight. With endTime at 10:00 on the 15th, the file for the 15th is still
        /// kept.
        /// </summary>
        private DateTime startTime = DateTime.MinValue;
        private DateTime endTime = DateTime.MaxValue;
        /// <summary>
        /// Kept so EndConversion can call EndInvoke on the same delegate instance that
        /// BeginStartConversion started.
        /// </summary>
        private StartConversiondelegate conversionDelegate = null;
                
        /// <summary>
        /// Set to true just before the run is aborted because an existing output file has different
        /// headers and cancelWhenDiffHeaders is on.
        /// </summary>
        public Boolean ConversionCancelled { get; set; }
        
        /// <summary>
        /// If true, a header mismatch in an existing month or year file stops the conversion; if
        /// false, the old file is moved to a copy ending in _OldHeaders.csv and a new file is
        /// started.
        /// </summary>
        private Boolean cancelWhenDiffHeaders = false;


        /// <summary>
        /// Loads the general configuration on each construction to read the database file path;
        /// without a business layer, that path is what ReadDataFromDatabase opens.
        /// </summary>
        public ConverterObject(List<string> sourcePaths, string destinationPath, XMLDataParser dataParser,
            DateTime startTime, DateTime endTime, Boolean cancelWhenDiffHeaders)
        {
            this.sourcePaths = sourcePaths;
            this.destinationPath = destinationPath;
            this.dataParser = dataParser;            
            this.startTime = startTime;
            this.endTime = endTime;
            this.cancelWhenDiffHeaders = cancelWhenDiffHeaders;
            Configurations.General configuration = new Configurations.General();
            configuration.Load();

            databaseFile = configuration.DatabaseFile;
        }
                
        /// <summary>
        /// Variant for runs backed by the business layer. It sets no upper date limit, and header
        /// mismatches never cancel, so old files are renamed instead.
        /// </summary>
        public ConverterObject(List<string> sourcePaths, string destinationPath, XMLDataParser dataParser,
            PeCoGraphDataBusinessLayer.PeCoGraphDataBusiness mdataBusiness,
            List<int> shopIds, DateTime startTime)
            : this(sourcePaths, destinationPath, dataParser, startTime, DateTime.MaxValue, false)
        {
            this.mdataBusiness = mdataBusiness;                    
            this.shopIds = shopIds;
        }

        private delegate void StartConversiondelegate();

        /// <summary>
        /// Runs StartConversion on a thread-pool thread through the delegate's asynchronous invoke;
        /// the trace, error and header events are then raised on that thread, not on the caller's.
        /// </summary>
        public IAsyncResult BeginStartConversion(AsyncCallback callback)
        {   
            conversionDelegate = new StartConversiondelegate(this.StartConversion);
            return conversionDelegate.BeginInvoke(callback, null);
        }

        /// <summary>
        /// Must receive the result returned by BeginStartConversion on this same object; it waits
        /// for the conversion to finish and relies on conversionDelegate having been set there.
        /// </summary>
        public void EndConversion(IAsyncResult result)
        {
            conversionDelegate.EndInvoke(result);
        }

        /// <summary>
        /// Errors inside one file or one database lookup are reported and skipped. An
        /// OperationCanceledException from a header mismatch ends the whole run quietly here, and
        /// any other exception ends it with a "General error" message.
        /// </summary>
        public void StartConversion()
        {
            try
            {
                for (int i = 0; i < sourcePaths.Count; ++i)
                {
                    string sourcePath = sourcePaths[i];
               
                    FireTrace("Start conversion from shop " + sourcePath + " to folder " + destinationPath);

                    // A new parameters object per shop; it is reused across that shop's units,
                    // with unit-level values overwritten unit by unit.
                    ConversionParameters parameters = new ConversionParameters();

                    // The shop folder's own name serves as the shop name in the SQLite lookup and
                    // in output paths and file names.
                    string shopPecoGraphName = Path.GetFileName(sourcePath);

                    string[] unitsDir = Directory.GetDirectories(sourcePath);

                    // A shop folder with no unit subfolders gets an error and a blank trace line,
                    // and the next shop is processed.
                    if (unitsDir.Length == 0)
                    {
                        FireError("There is no units in shop folder");
                        FireTrace("");
                        continue;
                    }

                    // Example: with three source paths and shopIds [7, 9], the third shop gets -1.
                    parameters.ShopId = (shopIds != null && shopIds.Count > i) ? shopIds[i] : -1;

                    // The peco flags come from the MisarelData column's component bits; if several
                    // such columns exist, the last one read sets them.
                    foreach (SpvTransformXml row in dataParser.columns)
                    {
                        ConverterColumns columnConverterType = (ConverterColumns)Convert.ToInt32(row.ColumnConverterType);

                        if (columnConverterType == ConverterColumns.MisarelData)
                        {
                            MisarelDataOptions columnComponent = (MisarelDataOptions)Convert.ToInt32(row.ColumnComponent);

                            // HasFlag tests individual bits, so a component that combines InData
                            // and OutData turns on both flags.
                            parameters.HavePecoIn = columnComponent.HasFlag(MisarelDataOptions.InData);
                            parameters.HavePecoOut = columnComponent.HasFlag(MisarelDataOptions.OutData);
                            parameters.HavePecoWorkingTime = columnComponent.HasFlag(MisarelDataOptions.WorkTimeData);
                        }
                    }

                    foreach (string unitDir in unitsDir)
                    {
                        parameters.UnitPath = unitDir;
                        parameters.ShopName = shopPecoGraphName;
                        parameters.UnitPecoGraphName = Path.GetFileName(parameters.UnitPath);
                        // NumPecos restarts at 0 for each unit so that ParseCSVFile can grow it
                        // from that unit's own headers.
                        parameters.NumPecos = 0;

                        // The lookup must run before conversion because GetLineData reads the shop
                        // and unit details from parameters.
                        ReadDataFromDatabase(parameters);

                        ConvertUnitData(parameters);                                                
                    }

                    // A blank trace line separates the messages of one shop from the next.
                    FireTrace("");
                }
            }
            catch (OperationCanceledException) { }
            catch (Exception e)
            {
                FireError("General error: " + e.Message);
            }
        }

        /// <summary>
        /// Fills shop details (city, zip, country, formula) and unit details (location, type, IP)
        /// in parameters. Any exception is reported as a database read error, and conversion of the
        /// unit goes on with whatever fields were already set.
        /// </summary>
        private void ReadDataFromDatabase(ConversionParameters parameters)
        {
            try
            {
                // With a business layer the shop is found by id, otherwise the local database
                // is searched by the shop folder name.
                if (mdataBusiness != null)
                {
                    DataRow shop = mdataBusiness.GetShop(parameters.ShopId);

                    parameters.City = shop["Ciudad"] as String;
                    parameters.Zip = shop["CP"] as String;
                    parameters.Country = shop["Pais"] as String;
                    parameters.Formula = shop["Formula"] as String;

                    string unitId = null;
                    DataRow[] rows = mdataBusiness.GetUnitsShop(parameters.ShopId);
                    foreach (DataRow row in rows)
                    {
                        string nombre = row["Nombre"] as String;
                        // Unit folder names are matched against the unit's Nombre ignoring case,
                        // and the first match wins.
                        if (nombre != null && nombre.ToLower() == parameters.UnitPecoGraphName.ToLower())
                        {
                            unitId = row["IdEquipo"].ToString();                            
                            parameters.CounterLocation = row["Location"] as String;
                            parameters.CounterType = row["UnitType"] as String;
                            break;
                        }
                    }
                    
                    // The IP lookup needs a matched unit; without one, IpAddress keeps its earlier
                    // value.
                    if (!String.IsNullOrEmpty(unitId))
                    {
                        // unitId holds IdEquipo as text and is converted back to an int for the IP
                        // lookup.
                        parameters.IpAddress = mdataBusiness.GetUnitIpDefault(Convert.ToInt32(unitId));
                    }
                        

                }
                else
                {

                    String shopId = "";
                    String unitId = "";

                    // FailIfMissing makes Open throw when the file does not exist instead of
                    // creating an empty database, and the catch below reports that. Backslashes in
                    // the configured path are turned into the platform's directory separator.
                    string connectionString = "Data Source=" + databaseFile.Replace('\\', Path.DirectorySeparatorChar) + ";FailIfMissing=True";

                    using (SqliteConnection conn = new SqliteConnection(connectionString))
                    {
                        conn.Open();

                        // The single added parameter fills the ? placeholder; the shop is matched
                        // on the shop folder name, and only the first matching row is used.
                        using (SqliteCommand tableCommand = new SqliteCommand("SELECT * FROM Tiendas WHERE Nombre = ?", conn))
                        {
                            SqliteParameter shopNameParam = new SqliteParameter("@CondUnit", DbType.String);
                            shopNameParam.Value = parameters.ShopName;
                            tableCommand.Parameters.Add(shopNameParam);

                            using (SqliteDataReader tableReader = tableCommand.ExecuteReader())
                            {
                                while (tableReader.Read())
                                {
                                    shopId = tableReader["IdTienda"].ToString();

                                    parameters.City = tableReader["Ciudad"] as String;
                                    parameters.Zip = tableReader["CP"] as String;
                                    parameters.Country = tableReader["Pais"] as String;
                                    parameters.Formula = tableReader["Formula"] as String;

                                    break;
                                }
                            }
                        }

                        // An empty shopId means no shop row matched, so the unit query is skipped
                        // and unitId stays empty.
                        if (!String.IsNullOrEmpty(shopId))
                        {
                            using (SqliteCommand tableCommand = new SqliteCommand("SELECT * FROM Equipos Where IdTienda = ?", conn))
                            {
                                SqliteParameter premisesIdParam = new SqliteParameter("@CondUnit", DbType.Int32);
                                premisesIdParam.Value = shopId;
                                tableCommand.Parameters.Add(premisesIdParam);

                                using (SqliteDataReader tableReader = tableCommand.ExecuteReader())
                                {
                                    while (tableReader.Read())
                                    {
                                        String nombre = tableReader["Nombre"].ToString();

                                        // As in the business-layer branch, the unit name is
                                        // compared ignoring case and the first match ends the
                                        // scan.
                                        if (nombre != null && nombre.ToLower() == parameters.UnitPecoGraphName.ToLower())
                                        {
                                            unitId = tableReader["IdEquipo"].ToString();                                            
                                            parameters.CounterLocation = tableReader["Location"] as String;
                                            parameters.CounterType = tableReader["UnitType"] as String;
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                        else
                            FireError("Can not fin the sele in pecograph database");

                        // Without a matched unit the IP query is skipped and an error is reported
                        // instead.
                        if (!String.IsNullOrEmpty(unitId))
                        {
                            using (SqliteCommand tableCommand = new SqliteCommand("SELECT * FROM DireccionesIP Where IdEquipo = ?", conn))
                            {
                                SqliteParameter unitIdParam = new SqliteParameter("@CondUnit", DbType.Int32);
                                unitIdParam.Value = unitId;
                                tableCommand.Parameters.Add(unitIdParam);

                                using (SqliteDataReader tableReader = tableCommand.ExecuteReader())
                                {
                                    // Every address row of the unit is read, and each primary row
                                    // overwrites IpAddress, so with several primaries the last one
                                    // read is kept, in host:port form.
                                    while (tableReader.Read())
                                    {
                                        string IP = tableReader["DireccionIP"] as String;
                                        string port = tableReader["Puerto"].ToString();
                                        bool primary = (bool)tableReader["Primaria"];

                                        if (primary)
                                        {
                                            parameters.IpAddress = IP + ":" + port;
                                        }
                                    }
                                }
                            }
                        }
                        else
                            FireError(" Can not fin the IP Address in pecograph database");
                    }
                }
                
            }
            catch (Exception e)
            {
                FireError("Reading database [" + e.Message + "]");
            }
        }

        /// <summary>
        /// For each year subfolder, collects the in-range daily files into a date-sorted dictionary
        /// and converts them as one batch; each year gets its own output folder and files.
        /// </summary>
        private void ConvertUnitData(ConversionParameters parameters)
        {
            FireTrace("Start " + parameters.UnitPecoGraphName + " data conversion");

            string[] yearsDir = Directory.GetDirectories(parameters.UnitPath);
            // An empty unit folder only logs a warning; the loop below then has nothing to do.
            if (yearsDir.Length == 0)
            {
                FireTrace("WARNING: " + parameters.UnitPecoGraphName + " do not have any data");
            }

            // Leer todos los ficheros de todos los anhos
            foreach (string yearDir in yearsDir)
            {
                // The year folder name is used as-is in output folder and file names.
                parameters.Year = Path.GetFileName(yearDir);

                string[] csvFiles = Directory.GetFiles(yearDir, "*.csv");
                if (csvFiles.Length == 0)
                {
                    FireTrace("WARNING: " + parameters.UnitPecoGraphName + " do not have any csv files in year " + parameters.Year);
                    continue;
                }

                // The sorted dictionary below makes output chronological whatever order the
                // directory listing returns.
                FireTrace("Converting " + parameters.Year);

                bool serialNumberRead = false;

                // Ordenar los ficheros por fecha
                SortedDictionary<DateTime, DayCSVData> csvDataByDate = new SortedDictionary<DateTime, DayCSVData>();

                foreach (string csvFile in csvFiles)
                {
                    try
                    {
                        // The date is the 8 characters just before ".csv": for a name of length L
                        // it is Substring(L-12, 8), so "SN1-Front-20230115.csv" gives 20230115. A
                        // name that doesn't fit throws, and the catch below skips that file with
                        // an error.
                        DateTime date = DateTime.ParseExact(csvFile.Substring(csvFile.Length - 12, 8), "yyyyMMdd", null);

                        if (date >= startTime && date <= endTime)
                        {
                            // When two files carry the same date, only the first one listed is
                            // parsed.
                            if (!csvDataByDate.ContainsKey(date))
                            {
                                // Parsing happens before Add, so a file that fails to parse is
                                // never stored.
                                DayCSVData csvData = ParseCSVFile(csvFile, parameters);
                                csvDataByDate.Add(date, csvData);

                                // Leer el numero de serie y el nombre de la unidad remoto 
                                if (!serialNumberRead)
                                {
                                    string fileName = Path.GetFileName(csvFile);
                                    // The serial number is the text before the first '-'.
                                    int index = fileName.IndexOf('-', 0);
                                    parameters.SerialNumber = fileName.Substring(0, index);

                                    // The remote name runs from just after the first '-' to just
                                    // before the '-' that precedes the date. For
                                    // "SN1-Front-20230115.csv" the length is 22 and index is 3, so
                                    // 22 - 12 - 3 - 2 = 5 and Substring(4, 5) gives "Front". For
                                    // "SN1-20230115.csv" the result is -1, and the serial number
                                    // is used instead.
                                    int lengthUnitRemoteName = fileName.Length - 12 - index - 2; // No quiero el -1-
                                    if (index + lengthUnitRemoteName > fileName.Length
                                        || lengthUnitRemoteName < 0)
                                    {// No contiene el nombre de la unidad Remonto => No cogermos el numero de serie en vez del nombre;
                                        parameters.UnitRemoteName = parameters.SerialNumber;
                                    }
                                    else
                                    {
                                        parameters.UnitRemoteName = fileName.Substring(index + 1, lengthUnitRemoteName);
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {   
                        // Any exception for this file lands here, including those from parsing and
                        // from splitting the name; the file is left out only when the failure came
                        // before Add.
                        FireError("Can not read date from csv file " + csvFile + " (" + ex.Message + ")");
                    }
                }

                // Years whose files are all out of range or unreadable produce no output.
                if (csvDataByDate.Count > 0)
                    ConvertFileData(csvDataByDate, parameters);
            }
        }
        
        /// <summary>
        /// Builds one DayCSVData per input file. The first line is the header and sets the
        /// separator and NumPecos; each later line becomes an HourCSVData whose first field is the
        /// hour and whose remaining fields are read in groups of In, Out and WorkTime, one group
        /// per counter.
        /// </summary>
        private DayCSVData ParseCSVFile(string csvFile, ConversionParameters parameters)
        {
            DayCSVData csvData = new DayCSVData();
            csvData.FileCSVData = new List<HourCSVData>();
            csvData.FileName = csvFile;

            string[] fields = null;
            // Starts from the current culture's list separator for each file, since a previous
            // file may have switched it.
            separator = CultureInfo.CurrentCulture.TextInfo.ListSeparator;
            if (String.IsNullOrEmpty(separator))
            {
                FireError("System separator it is empty, using ;");
                separator = ";";                
            }
            
            using (StreamReader fileReader = new StreamReader(csvFile))
            {
                String line;
                while ((line = fileReader.ReadLine()) != null)
                {
                    // Primera linea son los headers
                    if (fields == null)
                    {
                        // Se supone que las columnas separadas por ;
                        // pero hay un dia que no,
                        // por eso en caso de que no este ; separado
                        // cogermos los separados por , y si tampoco lo encontramos
                        // cogermos definitivamente el sistema
                        if (line.IndexOf(separator) < 0)
                        {
                            // The separators are tried in this order: the culture's, then ',',
                            // then ';', then the culture's again with an error. Example: on a
                            // culture whose list separator is ',', a ';' header fails the first
                            // test, fails ',', and passes ';'.
                            separator = ",";
                            if (line.IndexOf(separator) < 0)
                            {
                                separator = ";";
                                if (line.IndexOf(separator) < 0)
                                {
                                    separator = CultureInfo.CurrentCulture.TextInfo.ListSeparator;
                                    FireError("Can not find char separator, use system separator " + separator);
                                }
                            }
                        }


                        fields = line.Split(new String[]{separator}, StringSplitOptions.None);
                        // Each data column group is In, Out, WorkTime after the leading hour
                        // column, so a header with 1 + 3n fields yields n counters. NumPecos only
                        // grows across the files of a unit, so the unit keeps the widest count
                        // seen; it starts again at 0 for each unit.
                        parameters.NumPecos = Math.Max(parameters.NumPecos, (fields.Length - 1) / 3);
                    }
                    else
                    {
                        HourCSVData hourData = new HourCSVData();

                        // Arrays are sized by NumPecos as it stands when this row is read, so a
                        // row can be shorter than later headers of the same unit require.
                        hourData.MisarelIn = new String[parameters.NumPecos];
                        hourData.MisarelOut = new String[parameters.NumPecos];
                        hourData.MisarelWorkingTime = new String[parameters.NumPecos];

                        string[] row = line.Split(new String[] { separator }, StringSplitOptions.None);

                        hourData.Hour = row[0];

                        int pecoIndex = 0;
                        // Field i is In, i+1 is Out and i+2 is WorkTime for counter pecoIndex.
                        // Example: "08:00;5;3;60;2;1;60" fills counters 0 and 1.
                        for (int i = 1; i < row.Length; i+=3)
                        {
                            hourData.MisarelIn[pecoIndex] = row[i];
                            hourData.MisarelOut[pecoIndex] = row[i + 1];
                            hourData.MisarelWorkingTime[pecoIndex] = row[i + 2];
                            
                            ++pecoIndex;
                        }

                        csvData.FileCSVData.Add(hourData);
                    }
                }
            }

            return csvData;
        }
        
        /// <summary>
        /// Creates the destination/shop/unit/year folders, then writes the sorted days in the
        /// configured granularity. Month and year modes keep the existing lines before the first
        /// new date and replace everything from that line on.
        /// </summary>
        private void ConvertFileData(SortedDictionary<DateTime, DayCSVData> csvDataByDate, ConversionParameters parameters)
        {
            string shopDir = Path.Combine(destinationPath, parameters.ShopName);
            if (!Directory.Exists(shopDir))
                Directory.CreateDirectory(shopDir);

            string unitDir = Path.Combine(shopDir, parameters.UnitPecoGraphName);
            if (!Directory.Exists(unitDir))
                Directory.CreateDirectory(unitDir);

            string yearDir = Path.Combine(unitDir, parameters.Year);
            if (!Directory.Exists(yearDir))
                Directory.CreateDirectory(yearDir);

            if (dataParser.Granularity == ConversionGranularity.day)
            {
                // Generar los ficheros uno por dia
                foreach (DateTime date in csvDataByDate.Keys)
                {                    
                    // Day mode reuses the input file name and writes a fresh header, so a rerun
                    // overwrites the earlier output for that day.
                    String csvFile = Path.Combine(yearDir, Path.GetFileName(csvDataByDate[date].FileName));
                    using (StreamWriter fileWriter = new StreamWriter(csvFile))
                    {
                        fileWriter.WriteLine(GetHeaderLine(parameters));

                        foreach (HourCSVData rowData in csvDataByDate[date].FileCSVData)
                        {
                            fileWriter.WriteLine(GetLineData(rowData, date, parameters));
                        }
                    }
                }
            }
            else if (dataParser.Granularity == ConversionGranularity.month)
            {
                // Generar un fichero por mes
                int currentMonth = -1;
                StreamWriter fileWriter = null;                
                foreach (DateTime date in csvDataByDate.Keys)
                {
                    // Example: shop "S1", unit "U2", year folder "2023" and a March date give
                    // S1_U2_2023_03.csv.
                    string csvFileName = parameters.ShopName + "_" + parameters.UnitPecoGraphName + "_" + parameters.Year + "_" + date.Month.ToString("00") + ".csv";
                    String csvFile = Path.Combine(yearDir, csvFileName);

                    // Dates arrive in ascending order, so a month is entered at its earliest date
                    // in the batch; that date is the one used below to find where the existing
                    // file is cut.
                    if (currentMonth != date.Month)
                    {
                        if (currentMonth != date.Month)
                        {
                            currentMonth = date.Month;
                            // Closes the previous month's file before the next one is opened.
                            if (fileWriter != null)
                            {
                                fileWriter.Flush();                                
                                fileWriter.Close();
                                fileWriter.Dispose();
                            }

                            bool fileExists = File.Exists(csvFile);

                            // Leer el fichero actual y copiarlo hasta el día 
                            int currentRow = 0;
                            string[] readFileLines = null;
                            if (fileExists)
                            {
                                // A first line that differs from what GetHeaderLine produces now
                                // means the column layout changed, and appending would mix two
                                // layouts in one file.
                                if (!CheckHeaders(csvFile, parameters))
                                {
                                    if (cancelWhenDiffHeaders)
                                    {
                                        ConversionCancelled = true;

                                        FireError(Languages.Language.Messages["LBL_DIFHEADERS_CANCEL_CONVERSION"]);

                                        throw new OperationCanceledException();
                                    }

                                    // Any earlier _OldHeaders copy is deleted first because
                                    // File.Move fails when the target already exists.
                                    string copyFileName = Path.GetFileNameWithoutExtension(csvFile) + "_OldHeaders.csv";
                                    copyFileName = Path.Combine(Path.GetDirectoryName(csvFile), copyFileName);
                                    if (File.Exists(copyFileName))
                                        File.Delete(copyFileName);

                                    File.Move(csvFile, copyFileName);
                                    fileExists = false;

                                    if (DiffHeadersFired != null)
                                        DiffHeadersFired(Languages.Language.Messages["LBL_DIFHEADERS_CANCEL_CONVERSION"]);
                                }

                                if (fileExists)
                                {
                                    readFileLines = File.ReadAllLines(csvFile);

                                    // Finds the first line holding the date as yyyyMMdd followed
                                    // by the separator, which is how a Date column is written. If
                                    // no line matches, currentRow ends at the line count, the
                                    // whole file is kept and the new rows follow it.
                                    for (; currentRow < readFileLines.Length; ++currentRow)
                                    {
                                        if (readFileLines[currentRow].IndexOf(date.ToString("yyyyMMdd") + separator) >= 0)
                                            break;
                                    }
                                }
                            }

                            // The file is reopened for overwrite, so every existing line from
                            // currentRow on is dropped, including later days that are not in this
                            // batch.
                            fileWriter = new StreamWriter(csvFile, false); // Si existe sobreescribir
                            if (fileExists)
                            {
                                for (int i = 0; i < currentRow; ++i)
                                    fileWriter.WriteLine(readFileLines[i]);
                            }
                            else fileWriter.WriteLine(GetHeaderLine(parameters));                            
                        }
                    }

                    // Rows of each day go to the file opened for that day's month.
                    foreach (HourCSVData rowData in csvDataByDate[date].FileCSVData)
                    {
                        fileWriter.WriteLine(GetLineData(rowData, date, parameters));
                    }



                }
                // Closes the last month's file, which the loop leaves open.
                if (fileWriter != null)
                {
                    fileWriter.Flush();                    
                    fileWriter.Close();
                    fileWriter.Dispose();
                }
            }
            else if (dataParser.Granularity == ConversionGranularity.year)
            {
                // Generar un unico fichero por anho                
                string yearCsvFileName = parameters.ShopName + "_" + parameters.UnitPecoGraphName + "_" + parameters.Year + ".csv";
                // One file per unit and year, for example S1_U2_2023.csv.
                String yearCsvFile = Path.Combine(yearDir, yearCsvFileName);

                bool fileExists = File.Exists(yearCsvFile);

                // Leer el fichero actual y copiarlo hasta el día 
                int currentRow = 0;
                String[] readFileLines = null;

                // The earliest date in the batch (the keys are sorted) decides where the existing
                // year file is cut. DateTime.Now is never kept, because this method only runs with
                // at least one date.
                DateTime date = DateTime.Now;
                foreach (DateTime d in csvDataByDate.Keys)
                {
                    date = d;
                    break;
                }

                if (fileExists)
                {
                    if (!CheckHeaders(yearCsvFile, parameters))
                    {
                        if (cancelWhenDiffHeaders)
                        {
                            // In year mode the DiffHeadersFired event is raised here as well,
                            // before the run is cancelled.
                            ConversionCancelled = true;

                            FireError(Languages.Language.Messages["LBL_DIFHEADERS_CANCEL_CONVERSION"]);
                            if (DiffHeadersFired != null)
                                DiffHeadersFired(Languages.Language.Messages["LBL_DIFHEADERS_CANCEL_CONVERSION"]);

                            throw new OperationCanceledException();
                        }

                        string copyFileName = Path.GetFileNameWithoutExtension(yearCsvFile) + "_OldHeaders.csv";
                        copyFileName = Path.Combine(Path.GetDirectoryName(yearCsvFile), copyFileName);
                        if (File.Exists(copyFileName))
                            File.Delete(copyFileName);

                        File.Move(yearCsvFile, copyFileName);
                        fileExists = false;

                        if (DiffHeadersFired != null)
                            DiffHeadersFired(Languages.Language.Messages["LBL_DIFHEADERS_CANCEL_CONVERSION"]);
                    }

                    // Searches for the earliest new date in the same way as month mode; with no
                    // match, all existing lines are kept.
                    if (fileExists)
                    {
                        readFileLines = File.ReadAllLines(yearCsvFile);
                        for (; currentRow < readFileLines.Length; ++currentRow)
                        {
                            if (readFileLines[currentRow].IndexOf(date.ToString("yyyyMMdd") + separator) >= 0)
                                break;
                        }
                    }
                }
                // Same truncate-and-append rule as month mode: existing lines from the earliest
                // new date on are replaced by the whole batch.
                using (StreamWriter fileWriter = new StreamWriter(yearCsvFile, false))
                {
                    if (fileExists)
                    {
                        for (int i = 0; i < currentRow; ++i)
                            fileWriter.WriteLine(readFileLines[i]);
                    }
                    else fileWriter.WriteLine(GetHeaderLine(parameters));

                    foreach (DateTime d in csvDataByDate.Keys)
                    {
                        date = d;

                        foreach (HourCSVData rowData in csvDataByDate[date].FileCSVData)
                        {
                            fileWriter.WriteLine(GetLineData(rowData, date, parameters));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds the header from the configured columns in order, each followed by the separator,
        /// so the line ends with a trailing separator. The first MisarelData column expands to one
        /// block per counter, later MisarelData columns add nothing, and each other column adds its
        /// ColumnText. Example: two counters with In and Out give
        /// "Peco1In;Peco1Out;Peco2In;Peco2Out;" for that column.
        /// </summary>
        private string GetHeaderLine(ConversionParameters parameters)
        {
            String headerLine = "";
            Boolean allPecosAdded = false;

            foreach (SpvTransformXml row in dataParser.columns)
            {
                ConverterColumns columnConverterType = (ConverterColumns)Convert.ToInt32(row.ColumnConverterType);

                if (columnConverterType == ConverterColumns.MisarelData)
                {
                    // Si ya se han añadidos las cabeceras de Peco (en el caso de que tenga el check de pecos en detalle) no seguimos añadiendolas
                    if (allPecosAdded == false)
                    {
                        allPecosAdded = true;
                        // Headers and data lines both use NumPecos; rows parsed before it grew
                        // get empty cells for the counters they lack.
                        for (int i = 1; i <= parameters.NumPecos; ++i)
                        {
                            if (parameters.HavePecoIn)
                                headerLine += "Peco" + i + "In" + separator;
                            if (parameters.HavePecoOut)
                                headerLine += "Peco" + i + "Out" + separator;
                            if (parameters.HavePecoWorkingTime)
                                headerLine += "Peco" + i + "WorkTime" + separator;
                        }
                    }
                }
                else
                {
                    headerLine += row.ColumnText + separator;
                }
            }

            return headerLine;
        }
        
        /// <summary>
        /// Produces one output row in the same column order as GetHeaderLine, with each value
        /// followed by the separator.
        /// </summary>
        private string GetLineData(HourCSVData hourData, DateTime date, ConversionParameters parameters)
        {
            String lineData = "";
            Boolean allPecosAdded = false;

            foreach (SpvTransformXml row in dataParser.columns)
            {
                ConverterColumns columnConverterType = (ConverterColumns)Convert.ToInt32(row.ColumnConverterType);

                switch (columnConverterType)
                {
                    case ConverterColumns.MisarelData:
                        // Si ya se han añadidos las cabeceras de Peco (en el caso de que tenga el check de pecos en detalle) no seguimos añadiendolas
                        if (allPecosAdded == false)
                        {
                            allPecosAdded = true;

                            int columnComponent = Convert.ToInt32(row.ColumnComponent);

                            // ElementAtOrDefault returns null for counters beyond this row's
                            // arrays, and null is appended as an empty cell.
                            for (int i = 0; i < parameters.NumPecos; ++i)
                            {
                                if (parameters.HavePecoIn)
                                    lineData += hourData.MisarelIn.ElementAtOrDefault(i) + separator;
                                if (parameters.HavePecoOut)
                                    lineData += hourData.MisarelOut.ElementAtOrDefault(i) + separator;
                                if (parameters.HavePecoWorkingTime)
                                    lineData += hourData.MisarelWorkingTime.ElementAtOrDefault(i) + separator;
                            }
                        }
                        break;                    
                    case ConverterColumns.DateAndTime:
                        DateAndTimeOptions dateColumnComponent = (DateAndTimeOptions)Convert.ToInt32(row.ColumnComponent);
                        switch (dateColumnComponent)
                        {
                            // The Date component writes the file's date as yyyyMMdd; any other
                            // component writes the hour text from the input row.
                            case DateAndTimeOptions.Date:
                                lineData += date.ToString("yyyyMMdd") + separator;
                                break;
                            default:
                                lineData += hourData.Hour + separator;
                                break;
                        }
                        break;
                    // Shop values come from the lookup and can be null, which appends as empty
                    // text.
                    case ConverterColumns.Shop:
                        ShopOptions shopColumnOption = (ShopOptions)Convert.ToInt32(row.ColumnComponent);
                        switch (shopColumnOption)
                        {
                            case ShopOptions.NameMisarelGraphName:
                                lineData += parameters.ShopName + separator;
                                break;
                            case ShopOptions.Formula:
                                lineData += parameters.Formula + separator;
                                break;
                            case ShopOptions.City:
                                lineData += parameters.City + separator;
                                break;
                            case ShopOptions.Zip:
                                lineData += parameters.Zip + separator;
                                break;
                            case ShopOptions.Country:
                                lineData += parameters.Country + separator;
                                break;
                        }
                        break;
                    case ConverterColumns.Unit:
                        UnitOptions unitColumnOption = (UnitOptions)Convert.ToInt32(row.ColumnComponent);
                        switch (unitColumnOption)
                        {
                            case UnitOptions.SerialNumber:
                                lineData += parameters.SerialNumber + separator;
                                break;
                            case UnitOptions.UnitRemoteName:
                                lineData += parameters.UnitRemoteName + separator;
                                break;
                            case UnitOptions.UnitMisarelGraphName:
                                lineData += parameters.UnitPecoGraphName + separator;
                                break;
                            case UnitOptions.IpAddress:
                                lineData += parameters.IpAddress + separator;
                                break;
                            case UnitOptions.CounterType:
                                lineData += parameters.CounterType + separator;
                                break;
                            case UnitOptions.CounterLocation:
                                lineData += parameters.CounterLocation + separator;
                                break;
                            // This is the counter count when this row was parsed, which can be
                            // lower than the unit's final NumPecos.
                            case UnitOptions.NumCounters:
                                lineData += hourData.MisarelIn.Length + separator;
                                break;                            
                        }
                        break;
                }
            }

            return lineData;
        }

        /// <summary>
        /// Reads only the first line of the existing file and compares it exactly, so a change in
        /// separator, column order, counter count or peco flags all count as different headers.
        /// </summary>
        private bool CheckHeaders(string fileName, ConversionParameters parameters)
        {
            string csvHeader = GetHeaderLine(parameters);
            string readHeader = "";

            using (StreamReader fileReader = new StreamReader(fileName))
            {
                readHeader = fileReader.ReadLine();
            }
            return csvHeader == readHeader;            
        }

        /// <summary>
        /// Writes to Trace with an INFO prefix and raises TraceStrFired when it has subscribers;
        /// the handlers run on the thread doing the conversion.
        /// </summary>
        private void FireTrace(String str)
        {
            Trace.WriteLine("CONVERSOR INFO: " + str);

            if (TraceStrFired != null)
                TraceStrFired(str);
        }

        /// <summary>
        /// Writes to Trace with an ERROR prefix and raises ErrorFired when it has subscribers, on
        /// the conversion thread.
        /// </summary>
        private void FireError(String str)
        {
            Trace.WriteLine("CONVERSOR ERROR: " + str);

            if (ErrorFired != null)
                ErrorFired(str);
        }

        /// <summary>
        /// Raised for each progress message, including the empty strings used as spacing after a
        /// shop.
        /// </summary>
        public event StringDelegate TraceStrFired;

        public event StringDelegate ErrorFired;

        /// <summary>
        /// Raised when an existing output file is moved aside because of different headers, and in
        /// year mode also just before cancelling.
        /// </summary>
        public event StringDelegate DiffHeadersFired;
    }

    /// <summary>
    /// Per-shop working state, filled by StartConversion, ReadDataFromDatabase, ConvertUnitData and
    /// ParseCSVFile and then read when the output lines are built.
    /// </summary>
    public class ConversionParameters
    {
        /// <summary>
        /// Counters per row, (header fields - 1) / 3, kept as the maximum over the unit's files.
        /// </summary>
        public int NumPecos { get; set; }
        /// <summary>
        /// -1 when no id was provided for the shop.
        /// </summary>
        public int ShopId { get; set; }
        public string UnitPath { get; set; }
        public string ShopName { get; set; }
        /// <summary>
        /// Text between the first '-' and the date in the input file name, or the serial number
        /// when that text is absent.
        /// </summary>
        public string UnitRemoteName { get; set; }
        public string UnitPecoGraphName { get; set; }
        public string SerialNumber { get; set; }
        /// <summary>
        /// Name of the year folder being converted.
        /// </summary>
        public string Year { get; set; }
        /// <summary>
        /// The three peco flags choose which of the In, Out and WorkTime columns appear in headers
        /// and rows.
        /// </summary>
        public bool HavePecoIn { get; set; }
        public bool HavePecoOut { get; set; }
        public bool HavePecoWorkingTime { get; set; }
        public string Formula { get; set; }
        public string City { get; set; }
        public string Zip { get; set; }
        public string Country { get; set; }
        /// <summary>
        /// host:port of the primary address in the SQLite branch, or the business layer's default
        /// IP value.
        /// </summary>
        public string IpAddress { get; set; }
        public string CounterType { get; set; }
        public string CounterLocation { get; set; }
    }
}
