/*
 * Appends one tab-separated line per call to a log file: the local timestamp, a severity label,
 * then the formatted message. The file is reopened in append mode for each write, and I/O failures
 * are retried.
 */
using System;
using System.IO;
using System.Threading;

namespace garribex
{
	/// <summary>
	/// タブ区切りのログを取るクラス
	/// </summary>
	public class LogFile
	{
		/// <summary>
		/// ログファイル名
		/// </summary>
		private string fileName;

		/// <summary>
		/// 指定したログファイルに接続する
		/// </summary>
		public LogFile(string filename)
		{
			fileName = filename;
		}

		/// <summary>
		/// ログファイルにデータを書き込む
		/// </summary>
		/// <param name="type">
		/// エラー、情報、警告
		/// </param>
		/// <param name="format">
		/// 出力書式
		/// </param>
		/// <returns>
		/// Log writing success or failure
		/// </returns>
		public bool AddLog(TypeLogData type, string format)
		{
			// The empty string becomes the only format argument, so any {0} in format prints
			// nothing.
			return AddLog(type, format, "");
		}

		public bool AddLog(TypeLogData type, string format, params object[] data)
		{
			bool ret = false;

			// Up to ten attempts: an IOException waits 200 ms and retries, any other exception
			// stops with false, and ten IOExceptions also give false.
			int count = 10;
			while( count-- > 0 )
			{
				try
				{
					using( StreamWriter sw = new StreamWriter(fileName, true) )
					{
						// The timestamp follows the current culture; swapping its space for a tab
						// puts date and time in separate columns.
						sw.Write(DateTime.Now.ToString().Replace(" ", "\t"));
						sw.Write("\t");
						switch( type )
						{
							case TypeLogData.Error:
								sw.Write("ERROR\t");
								break;

							case TypeLogData.Information:
								sw.Write("INFORMATION\t");
								break;

							case TypeLogData.Warning:
							case TypeLogData.ValidationWarning:
								sw.Write("WARNING\t");
								break;

							default:
								sw.Write("UNDEFINED\t");
								break;
						}
						sw.WriteLine(format, data);
					}
					ret = true;
				}
				catch( IOException )
				{
					Thread.Sleep(200);
					continue;
				}
				catch
				{
					ret = false;
				}
				break;
			}
			return ret;
		}
	}
}
