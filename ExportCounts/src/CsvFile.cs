/*
 * Reads and writes hourly count tables. ExtractDataFromFile parses one unit's file, finds the hour
 * and account columns by their header names, and stores each value in dataToWrite. The row key
 * comes from CommonData.TimeToString, and the column key joins shop, unit and account with
 * KeySeparator. WriteDataToFile then builds the same column keys from the store folders on disk
 * and the wanted counts, and lists every hour from InitDate to EndDate. It writes one row per
 * hour, with 0 wherever a key has no value. Both methods expect dataToWrite.Data to already hold
 * an entry for each hour key.
 */
using System;
using System.Collections;
using System.IO;
using ExportCounts.Language;

namespace ExportCounts
{
	/// <summary>
	/// Summary description for CsvFile.
	/// </summary>
	public class CsvFile
	{				
		#region WriteDataToFile
		public static void WriteDataToFile(MainData mainData,TimeData dataToWrite, string filesPath)
		{		
			// Every column, the last one included, is followed by ListSeparator, so each line ends
			// with a separator.
			string columnsInfo = CommonData.HourHeader + CommonData.ListSeparator;
			
			ArrayList columns = new ArrayList();

			foreach (string store in mainData.StoreListArray)
			{
				string storeFolderPath = Path.Combine(filesPath,store);
				// Each subfolder of a store folder is a unit; a missing store folder makes
				// GetDirectories throw, and nothing here catches it.
				string[] unitsOfStore = Directory.GetDirectories(storeFolderPath);

                foreach (string unitFolder in unitsOfStore)
				{
					DirectoryInfo di = new DirectoryInfo(unitFolder);

					string unitName = di.Name;

                    if (unitName.ToLower() == CommonData.SpecialFolderName)
                        continue;
					
					foreach (string count in mainData.CountListArray)
					{
						// With the default separator, store "S1", unit "U2" and count "In" give
						// "S1 - U2 - In". This must equal the key built in ExtractDataFromFile,
						// and the match is case-sensitive.
						string column = store + CommonData.KeySeparator + unitName + CommonData.KeySeparator + count;
						columnsInfo += column + CommonData.ListSeparator;

						columns.Add(column);
					}
				}
			}

			DateTime hour = mainData.InitDate;

			ArrayList rowsDateTimeList = new ArrayList();

			// Inclusive range: InitDate 00:00 and EndDate 02:00 give three rows, 00:00, 01:00 and
			// 02:00; any minutes in InitDate carry into every row.
			while(hour <= mainData.EndDate)
			{
				rowsDateTimeList.Add(CommonData.TimeToString(hour));
				
				hour = hour.AddHours(1);
			}


			// Creación de archivo, StreamWriter, etc.
			using (StreamWriter sw = new StreamWriter(mainData.OutputFile, false))
			{
				//EscribirLinea de encabezado
				sw.WriteLine(columnsInfo);

				foreach(string dateTimeRow in rowsDateTimeList)
				{
					string dataLine = dateTimeRow + CommonData.ListSeparator;

					foreach(string column in columns)
					{
						// Relies on Data holding an entry for every generated hour, keyed by the
						// same TimeToString text.
						if(((ShopAccountData)dataToWrite.Data[dateTimeRow]).ValueData.ContainsKey(column))
						{
							dataLine += ((ShopAccountData)dataToWrite.Data[dateTimeRow]).ValueData[column] + CommonData.ListSeparator;

						}
						else
						{
							// A column with no extracted value for this hour is written as 0.
							dataLine += "0" + CommonData.ListSeparator;
						}
					}

					sw.WriteLine(dataLine);
				}
			}
		}

		#endregion

		#region ExtractDataFromFile
		/// <summary>
		/// Reads one hourly count file and adds a value per hour and wanted account to dataToWrite.
		/// Accounts that are found are removed from accountsNotFound.
		/// </summary>
		public static void ExtractDataFromFile
            (string shop, string unit, ArrayList accounts, string fileName, ref TimeData dataToWrite, DateTime dateFile, ref ArrayList accountsNotFound)
		{
			using(StreamReader sr = new StreamReader(fileName))
			{
				char separatorChar = ';';

                string headerLine = sr.ReadLine();

                string tempLowerHeader = headerLine.ToLower();
                
                // The header is lowercased first, so column names later match accounts
                // case-insensitively.
                ArrayList parametersHeader = new ArrayList(tempLowerHeader.Split(';'));

                // Separator detection tries ';', then ',', and then the character right after
                // "hour". For "date|hour|in", the first two splits give one field each, the third
                // splits on '|' and gives three.
                if (parametersHeader.Count < 2)
                {
					// Tratar de verificar si el separador es la coma.
					parametersHeader = new ArrayList(tempLowerHeader.Split(','));

					if (parametersHeader.Count < 2)
					{
						// Tratar de verificar si el separador es el que está entre "hour" y el 4
						parametersHeader = new ArrayList(tempLowerHeader.Split(tempLowerHeader[tempLowerHeader.IndexOf("hour") + 4]));

						if(parametersHeader.Count < 2)
						{
							// A header that splits into fewer than two fields adds no data and
							// leaves accountsNotFound unchanged.
							return;
						}
						else
						{
							separatorChar = tempLowerHeader[tempLowerHeader.IndexOf("hour") + 4];
						}
					}
					else
					{
						separatorChar = ',';
					}
				}

				// Requires a field that is exactly "hour" after lowercasing; surrounding spaces
				// prevent a match.
				int indexHour = parametersHeader.IndexOf("hour");

				string dataLine = "";

				do
				{
					// Lectura de archivo.
					dataLine = sr.ReadLine();

					// Reading stops at end of file or at the first empty line; any later lines are
					// ignored.
					if (dataLine == null || dataLine.Length <= 0) 
						break;

					try
					{
						string[] valueParams = dataLine.Split(separatorChar);

						// Lines with fewer than four fields are skipped, such as one with only a
						// date and a long number.
						if (valueParams.Length >= 4)
						{
							// Formación de la fecha
							DateTime dateToUse = new DateTime(dateFile.Year,dateFile.Month,dateFile.Day,
								Convert.ToInt32(valueParams[indexHour]),0,0);

							// Convertir la fecha.
							string  dateToWrite = CommonData.TimeToString(dateToUse);

							// Por cada dato
							foreach(string account in accounts)
							{
								// Accounts that are missing from the header are skipped and stay
								// in accountsNotFound.
								int index = parametersHeader.IndexOf(account.ToLower());

								if (index >= 0)
								{
									object valueToWrite = "0";
									
									// A line too short to reach the account's column stores the
									// string "0". A non-numeric value makes Convert.ToInt32 throw,
									// which skips that line's remaining accounts because the catch
									// wraps the whole loop.
									if (valueParams.Length > index)
									{
										valueToWrite = Convert.ToInt32(valueParams[index]);
									}
										
									((ShopAccountData)dataToWrite.Data[dateToWrite]).ValueData.Add(shop + CommonData.KeySeparator + unit + CommonData.KeySeparator + account ,valueToWrite);						

									// Each account that gets a value on any line is removed, so
									// after every file has been read, the list holds only accounts
									// that appeared in no header.
									if (accountsNotFound != null && accountsNotFound.Contains(account))
									{
										accountsNotFound.Remove(account);
									}
								}
							}
						}
					}
					catch
					{
					}

					//FOR EXAMPLE

					/*19990114;13;0;2;0;0;14;40
					19990114;14;0;3;0;0;5;10
					19990114;15;0;2;0;0;1;150
					19990114;16;0;1;0;0;101;151
					19990114;17;0;3;0;0;1;103
					19990114;1234567890123
					19990114;18;0;0;0;0;11;105
					19990114;19;0;0;0;0;100;150
					19990114;20;0;0;0;0;101;1005
					*/
				
				}while(dataLine != null && dataLine.Length > 0);
			}		
		}
		#endregion
	}
}
