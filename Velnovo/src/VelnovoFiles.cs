/*
 * Lists the .csv files one directory level below a unit path whose names end in a date inside the
 * given range, keyed by that date; a missing path leaves the list empty.
 */
using System;
using System.Collections;
using System.IO;

namespace Velnovo
{
	class VelnovoFiles
	{
		/// <summary>
		/// Keys are yyyyMMdd text, so the files enumerate in date order.
		/// </summary>
		private SortedList files = new SortedList();
		
		internal SortedList Files
		{
			get{return files;}	
		}

		public VelnovoFiles(string path, DateTime dateFrom, DateTime dateTo)
		{
			if (Directory.Exists(path))
			{
				string[] Dirs = System.IO.Directory.GetDirectories(path);
				foreach(string Dir in Dirs)
				{
					string[] Files = System.IO.Directory.GetFiles(Dir,"*.csv");
					foreach(string File in Files)
					{
						string[] Parts = File.Split('.');
						string strDate = Parts[0].Substring(Parts[0].Length-8,8);
						DateTime date = new DateTime(Convert.ToInt32(strDate.Substring(0,4)), Convert.ToInt32(strDate.Substring(4,2)), Convert.ToInt32(strDate.Substring(6,2)));
						// Only the first file seen for a date is kept.
						if (date >= dateFrom && date <= dateTo && !files.ContainsKey(date.ToString("yyyyMMdd")))
							files.Add(date.ToString("yyyyMMdd"),File);
					}
				}
			}
		}
	}
}
