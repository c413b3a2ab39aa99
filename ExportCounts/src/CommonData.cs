/*
 * Holds process-wide settings as static fields with public accessors: separators, header text,
 * date formats, file names and a folder name used when building and reading CSV count files.
 * ReadConfigurationSettings can override them from a Startup.config XML file, so it has to run
 * before other code reads these values for the overrides to take effect. TimeToString and
 * ParseDateString convert between DateTime and text. TimeToString also produces the hour keys that
 * the CSV writer and reader share, so both must run with the same culture and settings.
 */
using System;
using System.Xml.Serialization;
using System.IO;
using System.Globalization;
using ExportCounts.Language;

namespace ExportCounts
{
	/// <summary>
	/// Summary description for CommonData.
	/// </summary>
	public class CommonData
	{
		private static char parameterSeparator = ',';
		private static string keySeparator = " - ";
		private static string hourHeader = "Date - Hour";
		/// <summary>
		/// Taken from the current UI culture when the class is first used, so the CSV column
		/// separator follows the user's regional settings unless Startup.config supplies one.
		/// </summary>
		private static string listSeparator = System.Globalization.CultureInfo.CurrentUICulture.TextInfo.ListSeparator;
		private static string dateFormat = "yyyyMMdd";
		private static string fileDateFormat = "yyyyMMdd";
		/// <summary>
		/// Stays empty unless Startup.config gives a non-empty value; reading the config resets it
		/// to "" when the setting is absent.
		/// </summary>
		private static string misarelDataFolder = "";
		private static string misarelConfigFileName = "countergraph.exe.config";
		private static string defaultOutputFile = "counts.csv";
		private static string defaultAccount = "misarel1In";
		private static string defaultLogFile = "counts.log";
		/// <summary>
		/// Compared with lowercased unit folder names when the CSV header is built, so a value
		/// containing capitals never matches any folder.
		/// </summary>
		private static string specialFolderName = "externalunit";

		#region Accessors
		/// <summary>
		/// Stored as a single char; when it comes from the config string, only that string's first
		/// character is kept.
		/// </summary>
		public static char ParameterSeparator { get { return parameterSeparator; } set { parameterSeparator = value; } }

		public static string KeySeparator { get { return keySeparator; } set { keySeparator = value; } }

		public static string HourHeader { get { return hourHeader; } set { hourHeader = value; } }

		public static string ListSeparator { get { return listSeparator; } set { listSeparator = value; } }

		public static string DateFormat { get { return dateFormat; } set { dateFormat = value; } }

		public static string FileDateFormat { get { return fileDateFormat; } set { fileDateFormat = value; } }

		public static string MisarelDataFolder { get { return misarelDataFolder; } set { misarelDataFolder = value; } }

		public static string MisarelConfigFileName { get { return misarelConfigFileName; } set { misarelConfigFileName = value; } }

		public static string DefaultOuputFile { get { return defaultOutputFile; } set { defaultOutputFile = value; } }

		public static string DefaultAccount { get { return defaultAccount; } set { defaultAccount = value; } }

		public static string DefaultLogFile { get { return defaultLogFile; } set { defaultLogFile = value; } }

		public static string SpecialFolderName { get { return specialFolderName; } set { specialFolderName = value; } }
		#endregion

		#region Methods

		/// <summary>
		/// Formats with the current UI culture's DateTimeFormat and the general pattern (short date
		/// plus long time), so the text changes with the culture. These strings are used both as
		/// row labels and as lookup keys.
		/// </summary>
		public static string TimeToString(DateTime time)
		{
			return time.ToString(CultureInfo.CurrentUICulture.DateTimeFormat);
		}

		/// <summary>
		/// The date must match the dateFormat argument exactly, read with the invariant culture;
		/// with "yyyyMMdd", only an eight-digit string parses.
		/// </summary>
		public static DateTime ParseDateString(string date, string dateFormat)
		{
			try
			{
				return DateTime.ParseExact(date, dateFormat, CultureInfo.InvariantCulture);
			}
			catch (Exception)
			{
				// Any parse failure, such as null or wrong layout, becomes a plain Exception with
				// the localized message followed by the DateFormat property; the caught exception
				// is not kept.
				throw new Exception(Translator.GetLocalizedString("!strNotValidDateError") + DateFormat);
			}
		}

		/// <summary>
		/// Looks for Startup.config in Environment.CurrentDirectory, so the result depends on the
		/// working directory rather than the executable's folder. When the file is missing, every
		/// setting keeps its current value.
		/// </summary>
		public static void ReadConfigurationSettings()
		{
			try
			{
				//Read Configuration Settings
				string appSettingsFile = Path.Combine(Environment.CurrentDirectory ,"Startup.config");

				if (File.Exists(appSettingsFile))
				{
					XmlSerializer settingSerializer = new XmlSerializer(typeof(AppSettings));

					using (FileStream fs = new FileStream(appSettingsFile,
						FileMode.Open,FileAccess.Read))
					{
						// Deserialization finishes before any assignment, so malformed XML leaves
						// every setting unchanged; the empty catch below swallows that error.
						AppSettings tempSettings = (AppSettings)settingSerializer.Deserialize(fs);

						// Null or empty settings keep the current value, except MisarelDataFolder,
						// which is reset to "".
						if (tempSettings.HourHeader != null && tempSettings.HourHeader.Length > 0)
						{
							HourHeader = tempSettings.HourHeader;
						}

						if (tempSettings.KeySeparator != null && tempSettings.KeySeparator.Length > 0)
						{
							KeySeparator = tempSettings.KeySeparator;							
						}

						if(tempSettings.ListSeparator != null && tempSettings.ListSeparator.Length > 0)
						{
							ListSeparator = tempSettings.ListSeparator;							
						}

						if (tempSettings.ParameterSeparator != null && tempSettings.ParameterSeparator.Length > 0)
						{
							// Only the first character of the configured string is used, e.g. ";x"
							// gives ';'.
							ParameterSeparator = tempSettings.ParameterSeparator[0];								
						}

						if (tempSettings.DateFormat != null && tempSettings.DateFormat.Length > 0)
						{
							DateFormat = tempSettings.DateFormat;							
						}

						if (tempSettings.MisarelDataFolder != null && tempSettings.MisarelDataFolder.Length > 0)
						{
							MisarelDataFolder = tempSettings.MisarelDataFolder;
						}
						else 
						{
							MisarelDataFolder = "";
						}

						if (tempSettings.MisarelConfigFileName != null && tempSettings.MisarelConfigFileName.Length > 0)
						{
							MisarelConfigFileName = tempSettings.MisarelConfigFileName;							
						}

						if (tempSettings.FileDateFormat != null && 
							tempSettings.FileDateFormat.Length > 0)
						{
							FileDateFormat = tempSettings.FileDateFormat;							
						}

						if (tempSettings.DefaultAccount != null && 
							tempSettings.DefaultAccount.Length > 0)
						{
							DefaultAccount = tempSettings.DefaultAccount;							
						}

						if (tempSettings.DefaultLogFile != null && 
							tempSettings.DefaultLogFile.Length > 0)
						{
							DefaultLogFile = tempSettings.DefaultLogFile;							
						}

						if (tempSettings.SpecialFolderName != null && 
							tempSettings.SpecialFolderName.Length > 0)
						{
							SpecialFolderName = tempSettings.SpecialFolderName;							
						}

						if (tempSettings.DefaultOuputFile != null && tempSettings.DefaultOuputFile.Length > 0)
						{
							DefaultOuputFile = tempSettings.DefaultOuputFile;
						}
					}
				}
			}
			catch
			{
			}
		}
	
		#endregion
	}
}
