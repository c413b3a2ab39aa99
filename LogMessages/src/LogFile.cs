/*
 * Appends lines to a log file, with Out adding the date and time first, and once the file passes
 * MAX_SIZE bytes moves it to a second name, keeping one older file. Every I/O error is swallowed.
 */
using System;
using System.IO;

namespace LogMessages
{
	/// <summary>
	/// clase que escribe los errores en el archivo 
	/// </summary>
	public class LogFile
	{
		private const string SEPARATOR = " ";

		//archivo de texto
		private string mFilename1;
		private string mFilename2;
		private const int MAX_SIZE = 2000000;

		// constructor
		public LogFile(string strFilename)
		{
			// For example "x#.log" yields the live file "x1.log" and the backup "x2.log".
			mFilename1 = strFilename.Replace('#', '1');
			mFilename2 = strFilename.Replace('#', '2');
		}


		public void OutNoDate(string strText)
		{
			try 
			{
				//escribe en el archivo
				using(StreamWriter fFile = new StreamWriter(mFilename1, true))
				{
					if(fFile != null) 
					{
						fFile.WriteLine(strText);
						fFile.Close();
					}
				}
				FileInfo myFile = new FileInfo(mFilename1);
				if(myFile.Length > MAX_SIZE)
				{
					// File.Move throws if the target exists, so the old backup is deleted first.
					if(File.Exists(mFilename2))
						File.Delete(mFilename2);
					File.Move(mFilename1, mFilename2);
				}
			}
			catch
			{
			}
		}
		public void Out(string strText)
		{
			try
			{	
				OutNoDate(DateTime.Now.ToShortDateString() + SEPARATOR + DateTime.Now.ToLongTimeString() + SEPARATOR + strText);
			} catch {}
		}
	}
}
