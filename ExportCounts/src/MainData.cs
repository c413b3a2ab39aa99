using System;
using System.Collections;

namespace ExportCounts
{
	/// <summary>
	/// What to export: stores, accounts, the hours from InitDate to EndDate and the output file.
	/// </summary>
	public class MainData
	{
		public ArrayList StoreListArray;
		public ArrayList CountListArray;
		public DateTime InitDate;
		public DateTime EndDate;
		public string OutputFile;
	}

	/// <summary>
	/// One ShopAccountData per hour, keyed by CommonData.TimeToString.
	/// </summary>
	public class TimeData
	{
		public Hashtable Data = new Hashtable();
	}

	/// <summary>
	/// The values of one hour, keyed by "store - unit - account".
	/// </summary>
	public class ShopAccountData
	{
		public Hashtable ValueData = new Hashtable();
	}
}
