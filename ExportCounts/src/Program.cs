/*
 * Exports hourly counts for the given stores and accounts over a date range. Main first creates an
 * empty ShopAccountData for every hour in the range. For each store, unit folder and day, it
 * passes the matching CSV files to CsvFile.ExtractDataFromFile, which shares timeData and the
 * not-found account list by ref. CsvFile.WriteDataToFile then writes the result. Any exception is
 * logged and sets exit code 1.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Configuration;
using System.IO;
using System.Xml;
using ExportCounts.Language;

namespace ExportCounts
{
	/// <summary>
	/// The start: ExportCounts stores accounts from to [output file].
	/// </summary>
	public class Program
	{
		public static void Main(string[] args)
		{
			CommonData.ReadConfigurationSettings();

			// Stores, accounts, start date and end date are required; the output file is optional.
			if (args.Length < 4)
			{
				Console.WriteLine(Translator.GetLocalizedString("!strUsage"));
				return;
			}

			try
			{
				MainData mainData = new MainData();
				mainData.StoreListArray = new ArrayList(args[0].Split(CommonData.ParameterSeparator));
				// An empty accounts argument falls back to CommonData.DefaultAccount.
				mainData.CountListArray = new ArrayList((args[1].Length > 0 ? args[1] : CommonData.DefaultAccount).Split(CommonData.ParameterSeparator));
				mainData.InitDate = CommonData.ParseDateString(args[2], CommonData.DateFormat);
				// Adding 23 hours makes the end date cover its last hour. For 1 to 2 January, the
				// hour keys run from the 1st to 23:00 on the 2nd, giving 48 entries.
				mainData.EndDate = CommonData.ParseDateString(args[3], CommonData.DateFormat).AddHours(23);
				mainData.OutputFile = args.Length > 4 ? args[4] : CommonData.DefaultOuputFile;

				string filesPath = DataFolder();

				TimeData timeData = new TimeData();
				for (DateTime hour = mainData.InitDate; hour <= mainData.EndDate; hour = hour.AddHours(1))
					timeData.Data[CommonData.TimeToString(hour)] = new ShopAccountData();

				// Holds every requested account at first; whatever is left after extraction is
				// logged as not found.
				ArrayList accountsNotFound = new ArrayList(mainData.CountListArray);

				foreach (string store in mainData.StoreListArray)
				{
					foreach (string unitFolder in Directory.GetDirectories(Path.Combine(filesPath, store)))
					{
						for (DateTime day = mainData.InitDate; day <= mainData.EndDate; day = day.AddDays(1))
						{
							string yearFolder = Path.Combine(unitFolder, day.Year.ToString());
							// A unit with no folder for that day's year is skipped for that day.
							if (!Directory.Exists(yearFolder))
								continue;
							foreach (string file in Directory.GetFiles(yearFolder, "*" + day.ToString(CommonData.FileDateFormat) + ".csv"))
								CsvFile.ExtractDataFromFile(store, new DirectoryInfo(unitFolder).Name, mainData.CountListArray, file, ref timeData, day, ref accountsNotFound);
						}
					}
				}

				CsvFile.WriteDataToFile(mainData, timeData, filesPath);

				foreach (string account in accountsNotFound)
					Log(Translator.GetLocalizedString("!strAccountNotFound") + account);
				Log(Translator.GetLocalizedString("!strFileWritten") + mainData.OutputFile);
			}
			catch (Exception e)
			{
				Log(e.Message);
				// The message goes to the console and the log, and exit code 1 marks the run as
				// failed.
				Environment.ExitCode = 1;
			}
		}

		/// <summary>
		/// MisarelDataFolder, else the "directory" of the desktop program's settings file (files section).
		/// </summary>
		static string DataFolder()
		{
			if (CommonData.MisarelDataFolder.Length > 0)
				return CommonData.MisarelDataFolder;

			string dataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Counter-Graph");
			XmlDocument doc = new XmlDocument();
			doc.Load(Path.Combine(dataPath, CommonData.MisarelConfigFileName));
			string folder = ((NameValueCollection)new NameValueSectionHandler().Create(null, null, doc.GetElementsByTagName("files").Item(0)))["directory"];
			// A missing or empty directory setting falls back to the countfiles folder under the
			// common application data path.
			return folder == null || folder == "" ? Path.Combine(dataPath, "countfiles") : folder;
		}

		static void Log(string message)
		{
			Console.WriteLine(message);
			File.AppendAllText(CommonData.DefaultLogFile, DateTime.Now.ToString("s") + " " + message + Environment.NewLine);
		}
	}
}
