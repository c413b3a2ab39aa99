/*
 * A plain holder of Startup.config values: public string fields with no defaults or checks, each
 * null until something assigns it.
 */
using System;

namespace ExportCounts
{
	/// <summary>
	/// The settings of Startup.config, read by CommonData.ReadConfigurationSettings.
	/// </summary>
	public class AppSettings
	{
		public string HourHeader;
		public string KeySeparator;
		public string ListSeparator;
		public string ParameterSeparator;
		public string DateFormat;
		public string MisarelDataFolder;
		public string MisarelConfigFileName;
		public string FileDateFormat;
		public string DefaultAccount;
		public string DefaultLogFile;
		public string SpecialFolderName;
		public string DefaultOuputFile;
	}
}
