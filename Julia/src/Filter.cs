/*
 * Converts dated CSV count files into slash-separated text files, one output file per day. Run
 * reads five arguments and parses the two yyyyMMdd dates. JuliaFiles then collects the CSVs whose
 * names end in a date inside that inclusive range. ConvertFiles writes a "[COUNT yyyyMMdd]" line
 * followed by one line per data row into the destination folder. Any exception ends the run with
 * the usage text.
 */
using System;
using System.Collections;
using System.IO;


namespace Julia
{
	class Filter
	{
		[STAThread]
		static void Main(string[] args)
		{
			Filter filter = new Filter();
			filter.Run(args);
		}

		private void Run(string[] args)
		{
			// Any argument count other than five prints the usage text and stops.
			if (args != null && args.Length != 5)
			{
				ShowSintaxis();
				return;
			}
			
			try{
				
				string s = args[3];
				// Characters 0-3 are the year, 4-5 the month and 6-7 the day; a shorter or invalid
				// value throws and lands in the catch below.
				DateTime DateFrom = new DateTime(Convert.ToInt32(s.Substring(0, 4)), Convert.ToInt32(s.Substring(4, 2)), Convert.ToInt32(s.Substring(6, 2)));
				s = args[4];
				DateTime DateTo = new DateTime(Convert.ToInt32(s.Substring(0, 4)), Convert.ToInt32(s.Substring(4, 2)), Convert.ToInt32(s.Substring(6, 2)));
				JuliaFiles juliaFiles = new JuliaFiles(args[0], args[1], DateFrom, DateTo);

				ConvertFiles(args[0], args[2], juliaFiles);
				
			}
			catch
			{
				// A failure partway through conversion also ends here, leaving the files already
				// written in place.
				ShowSintaxis();
			}
		}

		private void ShowSintaxis()
		{
			Console.WriteLine("Sintaxis error.");
			Console.WriteLine("Use: JULIA.EXE \"Unit name\" \"source path\" \"destination path\" Date_From Date_To");
			Console.WriteLine("  - Unit name, use quotes. Only used for result files.");
			Console.WriteLine("  - Source path, use quotes. Where you can find date.pgh file for this unit.");
			Console.WriteLine("  - Destination path, use quotes. It is not necessary to create folder.");
			Console.WriteLine("  - Date_From in yyyymmdd format");
			Console.WriteLine("  - Date_To in yyyymmdd format");
			Console.WriteLine("");
		}

		private void ConvertFiles(string unitName, string targetPath, JuliaFiles juliaFiles)
		{
			string first = unitName;
			string suffix = ".txt";
			// Hashtable enumeration is not ordered by key, so the days are converted in no
			// particular date order.
			foreach(DictionaryEntry de in juliaFiles.Files)
			{
				DateTime fecha = (DateTime)de.Key;
				string source = (string)de.Value;

				if (!Directory.Exists(targetPath))
				{
					Directory.CreateDirectory(targetPath);
				}
				
				// The name is the unit name followed directly by the yyyyMMdd date and ".txt",
				// with no separator; an existing file is overwritten.
				string target = Path.Combine(targetPath, first + fecha.ToString("yyyyMMdd") + suffix);

				StreamReader sr = File.OpenText(source);
				try
				{
					int line = 0;
					char separator = ';';
					StreamWriter sw = File.CreateText(target);
					try
					{
						sw.WriteLine("[COUNT " + fecha.ToString("yyyyMMdd") + "]");
						string lineleida="";
						while((lineleida=sr.ReadLine())!=null)
						{
							line++;
							// The first line of each CSV is its header and is skipped; the character after
							// its "Hour" is the separator the file is written with.
							if (line == 1 && lineleida.Length > 4) separator = lineleida[4];
							if (line > 1)
							{
								string[] datos = lineleida.Split(separator);
								// Rows with fewer than four fields are skipped; fields 4 and 7
								// default to zero when absent, and non-numeric values throw.
								if (datos.Length >= 4)
								{
									int hora = Convert.ToInt32(datos[0]);
									//- 0: Hora
									//- 1: Contador
									//- 4: Sinotico1 (Contador 1)
									//- 7: Sinotico2 (Contador 2)
									int contador = Convert.ToInt32(datos[1]);
									int sinotico1 = 0;
									int sinotico2 = 0;
									if (datos.Length > 4)
									{
										sinotico1 = Convert.ToInt32(datos[4]);
										if (datos.Length > 7)
										{
											sinotico2 = Convert.ToInt32(datos[7]);
										}
									}

									// The hour is copied as raw text with ":00" appended, so the
									// row "7;120;a;b;35" gives "unit/ddMMyyyy/7:00/120/35/0".
									string output = first + "/" + fecha.ToString("ddMMyyyy") + "/" + datos[0] + ":00/";

									output = output + contador.ToString() + "/" + sinotico1.ToString() + "/" + sinotico2.ToString();
									sw.WriteLine(output);
								}
							}
						}

					}
					finally
					{
						sw.Dispose();
					}
				}
				finally
				{
					sr.Dispose();
				}
			}
		}
	}

	class JuliaFiles
	{
		internal Hashtable Files
		{
			get{return files;}
		}
		private Hashtable files = new Hashtable();

		public JuliaFiles(string unitName, string path, DateTime dateFrom, DateTime dateTo)
		{
			if (Directory.Exists(path))
			{
				// Only immediate subfolders are searched; a missing path leaves Files empty, so
				// nothing is written.
				string[] directories = Directory.GetDirectories(path);
				foreach(string dir in directories)
				{
					string[] filenamesall = Directory.GetFiles(dir, "*.csv");

					foreach(string filename in filenamesall)
					{
						string[] parts = Path.GetFileName(filename).Split('.');
						// The last eight characters before the first dot are read as yyyyMMdd; a
						// shorter name throws.
						string date = parts[0].Substring(parts[0].Length-8,8);
						DateTime fecha =new DateTime(Convert.ToInt32(date.Substring(0, 4)), Convert.ToInt32(date.Substring(4, 2)), Convert.ToInt32(date.Substring(6, 2)));
						if(fecha >= dateFrom && fecha <= dateTo && !files.ContainsKey(fecha))
						{
							// Files is keyed by date: of two CSVs with the same eight-digit date
							// in different subfolders, the first one found is kept.
							files.Add(fecha, filename);
						}
					}
				}
			}
		}
	}
}
