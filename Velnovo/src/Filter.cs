/*
 * Converts per-hour counter CSV files from several unit directories into one summed hourly file
 * per premises, compressed with GZip. Main passes the arguments to Run, which parses them, opens
 * the log and calls ConvertFiles. ConvertFiles gathers each unit's dated files through
 * VelnovoFiles and builds one hourly table per unit. It then merges the tables into a grid
 * covering every hour from the earliest date to dateTo, writes and compresses the data file, and
 * writes a closing mark file. Run must set the logVitra field before ConvertFiles or GZipper log
 * anything.
 */
using System;
using System.IO;
using LogMessages;

namespace Velnovo
{
	class Filter
	{
		public Filter()
		{
		}

		const string strLOGFILE = "velnovo#.log";
		/// <summary>
		/// Log shared by ConvertFiles and GZipper; it stays null when Run returns before creating
		/// it.
		/// </summary>
		private LogFile logVitra;

		[STAThread]
		static void Main(string[] args)
		{
			Filter filter = new Filter();
			filter.Run(args);
		}

		private void Run(string[] args)
		{
			// Five arguments are required: premises name, source path, target path, date from and
			// date to; a different count prints the usage text.
			if (args != null && args.Length != 5)
			{
				this.ShowSintaxis();
				return;
			}

			try
			{
				// Se Crea ó se Abre (Si existe) el Log
				string strPathLOG = args[2];
				// The target path also holds the log, so it is created here if missing.
				if (!Directory.Exists(strPathLOG))
				{
					Directory.CreateDirectory(strPathLOG);
				}
				logVitra = new LogFile(Path.Combine(strPathLOG, strLOGFILE));

				string strDateFrom = args[3];
				// Dates are read as eight digits, year first: four for the year, then two for the
				// month and two for the day. A short or non-numeric value throws, and the catch
				// below prints the usage text.
				DateTime dtFrom = new DateTime(Convert.ToInt32(strDateFrom.Substring(0, 4)), Convert.ToInt32(strDateFrom.Substring(4, 2)), Convert.ToInt32(strDateFrom.Substring(6, 2)));
				string strDateTo = args[4];
				DateTime dtTo = new DateTime(Convert.ToInt32(strDateTo.Substring(0, 4)), Convert.ToInt32(strDateTo.Substring(4, 2)), Convert.ToInt32(strDateTo.Substring(6, 2)));

			
				string strPremisesPath = args[1];
				string strPremises = args[0];
				ConvertFiles(strPremises, strPremisesPath, args[2], dtFrom, dtTo);
			}
			catch {ShowSintaxis();}
		}

		private void ShowSintaxis()
		{
			Console.WriteLine("Sintaxis error.");
			Console.WriteLine("Use: VELNOVO.EXE <Premises name> <Path Source> <Path Target> <Date from> <Date to>");
			Console.WriteLine("Date from in ddmmyyyy format");
			Console.WriteLine("Date to in ddmmyyyy format");
			Console.WriteLine("");
		}

		private void ConvertFiles(string strPremises, string strPremisesPath, string targetPath, DateTime dateFrom, DateTime dateTo)
		{
			// Any exception from here on, such as a malformed record or file name, is logged and
			// ends the conversion for this premises.
			try
			{
				// A range ending today is cut back to end yesterday, and dateFrom is pulled back
				// if it would pass the new end; from and to both today become both yesterday.
				if(dateTo==DateTime.Now.Date)
				{
					dateTo= dateTo.AddDays(-1);
					if (dateFrom>dateTo)
					{
						dateFrom=dateTo;
					}
				}

				// Set once any unit yields a file in range; while it stays false, no output files
				// are written.
				bool blnSwData = false;
				// Each immediate subdirectory of the source path is handled as one unit.
				string[] CUnits = System.IO.Directory.GetDirectories(strPremisesPath);

				logVitra.Out("Start building filter of the premises:" + strPremises);
				
				// One string table per unit, in directory order, kept for the merge below.
				System.Collections.ArrayList arrDataForwardHourLine=new System.Collections.ArrayList();
				System.Collections.ArrayList arrDataBackwardHourLine= new System.Collections.ArrayList();


				foreach (string CUnit in CUnits)
				{
					logVitra.Out("Building Unit:" + CUnit);

					//Lee la lista de archivos que estan en el rango de fechas especificado
					VelnovoFiles CSVFiles = new VelnovoFiles(CUnit, dateFrom, dateTo);

					// Each table has 24 rows per file, one per hour, with columns for date, hour
					// and value; rows a file does not fill stay null and never match during the
					// merge.
					string[,] dataForwardHourLine = new string[CSVFiles.Files.Count*24, 3];
					string[,] dataBackwardHourLine = new string[CSVFiles.Files.Count*24, 3];

					int intRow = 0;
					//Recorre cada archivo
					foreach (System.Collections.DictionaryEntry oFile in CSVFiles.Files)
					{
						blnSwData = true;
						string strFileName = oFile.Key.ToString();
						int year = int.Parse(strFileName.Substring(0,4));
						int month = int.Parse(strFileName.Substring(4,2)); 
						int day = int.Parse(strFileName.Substring(6,2));

						DateTime date = new DateTime(year,month,day);
						string strFilePath=(string)oFile.Value;

						//Abre el archivo y en Forward (y en Backward)
						// Carga un vector de Forward con las Horas y Cantidades
						// Carga un vector de Backward con las Horas y Cantidades
						using(StreamReader objStreamReader =File.OpenText(strFilePath))
						{
							int intRowFile=0;		
							char separator=';';
							string strRecord="";			

							while((strRecord=objStreamReader.ReadLine()) != null)
							{
								intRowFile++;
								// The first line of each file is a header and is skipped; the character
								// after its "Hour" is the separator the file is written with.
								if (intRowFile==1 && strRecord.Length>4) separator=strRecord[4];
								if (intRowFile>=2)
								{	
									string[] aRecord= strRecord.Split(separator);
									if (aRecord.Length>=4)//Debe tener al menos 4 campos: hora, ForwardHourLine, BackwardHourLine, ...
									{
										int hour=Convert.ToInt32(aRecord[0]);
										int ForwardHourLine=Convert.ToInt32(aRecord[1]);
										int BackwardHourLine=Convert.ToInt32(aRecord[2]);
								
										// Past the first pair, values come in groups of three
										// fields, and the first two of each group are added:
										// fields 4 and 5, 7 and 8, 10 and 11, 13 and 14. For
										// example, the record 5;10;3;x;2;1 gives forward 12 and
										// backward 4.
										if (aRecord.Length>4)
										{
											ForwardHourLine+=Convert.ToInt32(aRecord[4]);
											BackwardHourLine+=Convert.ToInt32(aRecord[5]);
											if (aRecord.Length>7)
											{
												ForwardHourLine+=Convert.ToInt32(aRecord[7]);
												BackwardHourLine+=Convert.ToInt32(aRecord[8]);
												if(aRecord.Length>10)
												{
													ForwardHourLine+=Convert.ToInt32(aRecord[10]);
													BackwardHourLine+=Convert.ToInt32(aRecord[11]);
													if(aRecord.Length>13)
													{
														ForwardHourLine+=Convert.ToInt32(aRecord[13]);
														BackwardHourLine+=Convert.ToInt32(aRecord[14]);
													}
												}
											}
										}

										// Rows are filled in order across all files of the unit,
										// dated from the file name and timed by the record's hour.
										dataForwardHourLine[intRow,0]=date.ToString(@"yyyy-MM-dd");
										dataForwardHourLine[intRow,1]=hour.ToString();
										dataForwardHourLine[intRow,2]=ForwardHourLine.ToString();

										dataBackwardHourLine[intRow,0]=date.ToString(@"yyyy-MM-dd");
										dataBackwardHourLine[intRow,1]=hour.ToString();
										dataBackwardHourLine[intRow,2]=BackwardHourLine.ToString();

										intRow++;
									}
								}
							}
						}//objStreamReader
					}//fin recorrido de los archivos
					arrDataForwardHourLine.Add(dataForwardHourLine);
					arrDataBackwardHourLine.Add(dataBackwardHourLine);

				}//fin recorrido de las unidades

				//unir todos los forward y backward (vector por vector)
				if (blnSwData)
				{
					// The grid starts at the earliest first-row date among the units, or at today
					// if today is earlier; a unit with no files has an empty table and is skipped.
					DateTime dateTimeStart =System.DateTime.Now.Date;
					for(int i=0; i<arrDataForwardHourLine.Count;i++)
					{
						string[,] textTemp= (string[,])arrDataForwardHourLine[i];
					
						DateTime dateTimeTemp= dateTimeStart;
						if (textTemp.Length>0)
						{						
							dateTimeTemp = new DateTime(int.Parse(textTemp[0,0].Substring(0,4)),int.Parse(textTemp[0,0].Substring(5,2)),int.Parse(textTemp[0,0].Substring(8,2)));
						}

						if (dateTimeTemp<dateTimeStart)
						{
							dateTimeStart=dateTimeTemp;
						}
					}//final buscar la fecha inicial menor

					//difference of days * 24
					TimeSpan tsSpan= (dateTo.AddDays(1))-dateTimeStart;
					// A start three days before dateTo gives a span of four days, so 96 rows.
					int totalCounterRow= tsSpan.Days*24;	
						
					string[,] dataForwardHourLine = new string[totalCounterRow, 3];
					string[,] dataBackwardHourLine = new string[totalCounterRow, 3];

					DateTime dateTimeActual= dateTimeStart;
					// Each outer pass fills one day: the inner loop advances i for hours 0 to 22
					// and the outer increment covers hour 23, so rows run day by day, hours 0 to
					// 23, with values of "0".
					for (int i=0; i< totalCounterRow; i++)
					{
						for (int j=0;j<24; j++)
						{
							dataForwardHourLine[i,0]=dateTimeActual.ToString(@"yyyy-MM-dd");
							dataForwardHourLine[i,1]= j.ToString();	
							dataForwardHourLine[i,2]="0";

							dataBackwardHourLine[i,0]=dateTimeActual.ToString(@"yyyy-MM-dd");
							dataBackwardHourLine[i,1]= j.ToString();	
							dataBackwardHourLine[i,2]="0";

							if (j<23){i++;}

						}
						dateTimeActual=dateTimeActual.AddDays(1);
					}

					// Each unit row is added into the grid row with the same date and hour, found
					// by a linear search; a row whose date lies outside the grid is dropped.
					for (int h=0;h< arrDataForwardHourLine.Count; h++)
					{

						string[,] dataForwardHour= (string[,])arrDataForwardHourLine[h];
						for (int i=0; i<=dataForwardHour.GetUpperBound(0);i++)
						{
							for (int j=0; j<=dataForwardHourLine.GetUpperBound(0);j++)
							{
								if (dataForwardHourLine[j,0] ==dataForwardHour[i,0] && dataForwardHourLine[j,1] ==dataForwardHour[i,1])
								{
									int valor=0;
									if(dataForwardHourLine[j,2]!=null) 
									{ 
										valor= int.Parse(dataForwardHourLine[j,2]);
									}
									dataForwardHourLine[j,2]=Convert.ToString(int.Parse(dataForwardHour[i,2])+valor);

									break;
								}
							}
						}
					}

					// Same merge for the backward values, so the backward grid keeps the same row
					// order as the forward one and both can be written together.
					for (int h=0;h<arrDataBackwardHourLine.Count; h++)
					{
						//haga el acumulado por hora...........
						string[,] dataBackwardHour= (string[,])arrDataBackwardHourLine[h];
						for (int i=0; i<=dataBackwardHour.GetUpperBound(0);i++)
						{
							for (int j=0; j<=dataBackwardHourLine.GetUpperBound(0);j++)
							{
								if (dataBackwardHourLine[j,0] ==dataBackwardHour[i,0] && dataBackwardHourLine[j,1] ==dataBackwardHour[i,1])
								{
									int valor=0;
									if(dataBackwardHourLine[j,2]!=null) {	valor= int.Parse(dataBackwardHourLine[j,2]);}
									dataBackwardHourLine[j,2]=Convert.ToString(int.Parse(dataBackwardHour[i,2])+valor);
									break;
								}
							}
						}
					}


					//Construye el archivo con la informacion completa del rango solicitado
					string strFileName = "CUSTOM_FREQUENCY_"+strPremises + "_" + dateTo.ToString(@"yyyy-MM-dd") +".dat";
					// The output is named after the premises and dateTo and placed in the target
					// path.
					string strTargetFile = Path.Combine(targetPath, strFileName);

					logVitra.Out("Creating file:" + strFileName);
					using(System.IO.StreamWriter datafile = System.IO.File.CreateText(strTargetFile))
					{
						string strDateSelected= dateTo.ToString(@"yyyy-MM-dd");
						string strHourSelected= dateTo.ToString(@"HH");
						// Each grid row becomes two lines, premises|date|hour|F|value and the same
						// line with B; writing stops at the first row dated dateTo whose hour is
						// below the hour part of dateTo.
						for(int i=0; i<=dataForwardHourLine.GetUpperBound(0);i++)
						{
							if (strDateSelected==dataForwardHourLine[i,0] && Convert.ToInt32(strHourSelected)>Convert.ToInt32(dataForwardHourLine[i,1]))
							{
								break;
							}

							string strDataToFile1= strPremises + "|" + dataForwardHourLine[i,0] + "|" + dataForwardHourLine[i,1];
							string strDataToFile2= strDataToFile1 + "|F|" +dataForwardHourLine[i,2];
							string strDataToFile3= strDataToFile1 + "|B|" +dataBackwardHourLine[i,2];
							datafile.WriteLine(strDataToFile2);
							datafile.WriteLine(strDataToFile3);
						}
					}

					// The uncompressed file is deleted only after compression succeeds; on failure
					// it is kept and the failure is logged.
					if (!this.GZipper(strTargetFile))
					{
						logVitra.Out("It's not possible to compress file: " + strFileName);
					}
					else
					{
						File.Delete(strTargetFile);
					}

					// The mark file is written only after the data file has been handled, and it
					// records the range covered, from the grid start to dateTo.
					strFileName = "ZZZZ_FinishedMark_"+strPremises + "_" + dateTo.ToString(@"yyyy-MM-dd") +".dat";
					strTargetFile = Path.Combine(targetPath, strFileName);

					string strDataToFile="";
					logVitra.Out("Creating file:" + strFileName);
					using(System.IO.StreamWriter datafile = System.IO.File.CreateText(strTargetFile))
					{
						strDataToFile= dateTimeStart.ToString(@"yyyy-MM-dd") + " - " + dateTo.ToString(@"yyyy-MM-dd");
						datafile.WriteLine(strDataToFile);
					}

					if (!this.GZipper(strTargetFile))
					{
						logVitra.Out("It's not possible to compress file: " + strFileName);
					}
					else
					{
						File.Delete(strTargetFile);
					}

				}
				else
				{
					logVitra.Out("This premises has not counter data.");
				}


			}
			catch(Exception ex){logVitra.Out("Error: " + ex.Message);}
		}


		/// <summary>
		/// Reads the whole file into one buffer sized to its length and writes it through a
		/// GZipStream to the same path plus .gz. Returns true only when every step completes; any
		/// exception is logged and gives false, so the caller keeps the source file.
		/// </summary>
		private bool GZipper(string strPathFileName)
		{
			bool blnGzipDone = false;
			try
			{
				System.IO.Stream input = System.IO.File.OpenRead(strPathFileName);
				System.IO.Stream output = System.IO.File.Create(strPathFileName + ".gz");
				byte[] bytBuffer = new byte[input.Length];
				input.Read(bytBuffer, 0, bytBuffer.Length);
				System.IO.Compression.GZipStream gzipStream = new System.IO.Compression.GZipStream(output, System.IO.Compression.CompressionMode.Compress);
				gzipStream.Write(bytBuffer, 0, bytBuffer.Length);
				// Closing the GZip stream writes its remaining compressed data into the output
				// stream.
				gzipStream.Close();
				input.Close();
				output.Close();

				blnGzipDone = true;
			}
			catch(Exception ex){logVitra.Out("Error: " + ex.Message);}
			return blnGzipDone;
		}

	}
}
