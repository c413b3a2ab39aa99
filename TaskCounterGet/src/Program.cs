/*
 * Reads a list file named by the only command-line argument, where each line is a tag and a
 * directory name joined by a dot. For each distinct tag it finds the earliest date stored in the
 * date.pgh files under the counting-files folder. It then runs cg_counterget.exe, killing it after
 * twenty minutes, and afterwards runs a post-commands batch once per tag with that tag's folder
 * and date range. FolderCountFiles must run before FilesDirectory is read. Errors in Run are
 * written to a log file beside the executable.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Xml;
using System.Configuration;
using System.Collections;
using System.Collections.Specialized;
using LogMessages;

namespace TaskCounterGet
{
	class Program
	{
		private LogMessages.LogFile logTask;
		private const string strLOGFILE="TaskCounterGet#.log";
		[STAThread]
		static void Main(string[] args)
		{
			Program p=new Program();
			p.Run(args);
		}
		private void Run(string[] args)
		{
			try
			{
				string logFilePath=Path.Combine(AppPath(),strLOGFILE); 
				logTask=new LogMessages.LogFile(logFilePath); 
				string DirName="";
				// Any argument count other than one makes Run return without doing anything more.
				if(args.Length==1)
				{	DirName=args[0];}
				else
					return;
				ArrayList list=new ArrayList();
				using(StreamReader reader = new StreamReader(DirName)) 
				{
					while(!reader.EndOfStream) 
					{ 
						list.Add(reader.ReadLine());
					} 
				} 
				string[] tags=new string[list.Count];
				string[] dirnames=new string[list.Count];
				for(int i=0;i<list.Count;i++)
				{
					string currentLine=list[i].ToString();
					// For example, "shopA.0001" yields tag shopA and directory 0001; a line with
					// no dot throws here, and the outer catch logs it.
					string[] lineParts=currentLine.Split('.');
					tags[i]=lineParts[0];
					dirnames[i]=lineParts[1];
				}
				ArrayList tagnames=new ArrayList();
				// The linear search keeps distinct tags in first-seen order, so tagnames[k] lines
				// up with the counter index used in the date loop below.
				for(int i=0;i<tags.Length;i++)
				{
					Boolean isNewTag=true;
					for(int j=0;j<tagnames.Count;j++)
					{
						if(tagnames[j].ToString()==tags[i])
						{
							isNewTag=false;
							break;
						}
					}
					if(isNewTag==true)
						tagnames.Add(tags[i]);
				}
				DateTime[] firstday=new DateTime[tagnames.Count];
				DateTime[] finalday=new DateTime[tagnames.Count];
				// Its result is not checked; on failure FilesDirectory keeps its empty initial
				// value.
				FolderCountFiles();
				string folder=FilesDirectory;
				string tag="";
				int counter=-1;
				for(int i=0;i<dirnames.Length;i++)
				{
					// The counter moves on whenever the tag differs from the previous line, so
					// lines sharing a tag are expected to be adjacent in the list file.
					if(tag!=tags[i])
					{	
						tag=tags[i];
						counter++;
						firstday[counter]=DateTime.Now;
						finalday[counter]=DateTime.Now;
					}
					string datePghFile=folder+"\\"+tags[i]+"\\"+dirnames[i]+"\\date.pgh";
					string dateReadstr="";
					if(File.Exists(datePghFile))
					{					
						using(StreamReader reader = File.OpenText (datePghFile)) 
						{
							dateReadstr=reader.ReadLine(); 
						}
						// The first line must be exactly eight characters: year in positions 0–3,
						// month in 4–5, day in 6–7; other lengths are skipped.
						if(dateReadstr!=null && dateReadstr.Length==8)
						{
							DateTime dt=new DateTime(Convert .ToInt32(dateReadstr.Substring(0,4)),Convert .ToInt32(dateReadstr.Substring(4,2)),Convert .ToInt32(dateReadstr.Substring(6,2)));
							if(firstday[counter]>dt)
								firstday[counter]=dt;
						}
					}
					else
						firstday[counter]=DateTime.Now.AddYears(-2);
				}
				string programPath=AppPath();
				string pathcommon=Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),"Counter-Graph");
				DirName=Path.Combine(pathcommon,"counterget_at.pgt");
				DateTime timecompare=DateTime.Now;
				System.Diagnostics.ProcessStartInfo processStartInfo=new ProcessStartInfo();
				processStartInfo.FileName=Path.Combine(programPath,"cg_counterget.exe");
				processStartInfo.Arguments="/pcf:"+Path.Combine(pathcommon,"PostCommandsFinal.bat")+" /b:"+DirName+" /l:"+pathcommon;
				processStartInfo.CreateNoWindow=true;
				processStartInfo.WindowStyle=ProcessWindowStyle.Hidden;
				using (Process countergetProcess = Process.Start(processStartInfo)) 
				{
					// Polls without sleeping until the process exits; the try swallows errors such
					// as the process ending between checks.
					while (!countergetProcess.HasExited) 
					{
						if(DateTime.Now-timecompare>new TimeSpan(1000))
						{
							timecompare=DateTime.Now;
						}
						try
						{
							if( DateTime.Now-countergetProcess.StartTime>new TimeSpan(0,20,0))
								countergetProcess.Kill();
						}
						catch{}
					}
				}

				string strPostCommandsPath=Path.Combine(pathcommon,"PostCommandsByPremises.bat"); 
				for(int i=0;i<tagnames.Count;i++)
				{
					// Passes the quoted tag, the quoted tag folder, and the first and final days
					// as yyyyMMdd; the final day is always the current date.
					string strPostCommandsArgs="\""+tagnames[i].ToString()+"\" \""+Path.Combine(folder,tagnames[i].ToString())+"\" "+firstday[i].ToString("yyyyMMdd")+" "+finalday[i].ToString("yyyyMMdd");
					Process postCommandProcess=new Process();
					postCommandProcess.StartInfo.FileName = strPostCommandsPath;
					postCommandProcess.StartInfo.Arguments=strPostCommandsArgs;
					postCommandProcess.StartInfo.CreateNoWindow=true;
					postCommandProcess.StartInfo.WindowStyle=ProcessWindowStyle.Hidden;
					postCommandProcess.Start( );
					// Waiting here makes the per-tag batches run one after another.
					postCommandProcess.WaitForExit();
				}	
			}
			catch(Exception e)
			{
				logTask.Out("Error:"+e.Message);
			}
		}
		#region / Count Files Properties Get/
		/// <summary>
		/// Returns false when the Counter-Graph data folder or its config file is missing, or when
		/// loading or parsing fails.
		/// </summary>
		private bool FolderCountFiles()
   		{
   			try
   			{
				String dataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),"Counter-Graph");
				String pathconfig=Path.Combine(dataPath,"countergraph.exe.config");
   				if(!Directory.Exists(dataPath))
   				{	return false;	}
				XmlDocument doc = new XmlDocument(); 
				if(File.Exists(pathconfig))
				{
					doc.Load(pathconfig); 
					return GetFolder(doc);
				}
				else
				{
					return false;
				}
   			}
   			catch
   			{	return false;}
			}
		private bool GetFolder(XmlDocument doc)
		{				
			try
			{
				XmlNode node = doc.GetElementsByTagName("files").Item(0);
				IConfigurationSectionHandler handler = new NameValueSectionHandler();
				// NameValueSectionHandler turns the add key/value children of the first "files"
				// element into a collection.
				NameValueCollection nvcFiles = (NameValueCollection)handler.Create(null,null,node);   
				FilesDirectory=nvcFiles["directory"];
				// An empty directory value falls back to the countfiles folder under the common
				// Counter-Graph data folder.
				if(FilesDirectory == "")
				{
					FilesDirectory =Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData)+"\\Counter-Graph"+"\\countfiles";
				}							
				return true;
			}
			catch
			{	return false;}
		}
		private string FilesDirectory = "";
		#endregion
		private string AppPath()
		{
			string appPath = "";
			try
			{
				// CodeBase is a URI, so LocalPath turns it into a file path before taking its
				// directory; on failure an empty string is returned.
				Uri uri = new Uri(System.Reflection.Assembly.GetExecutingAssembly().CodeBase);
				appPath=Path.GetDirectoryName(uri.LocalPath);
			}catch(Exception e)
			{
				appPath="";
				logTask.Out("Error:"+e.Message);
			}
			return appPath;
		}
	}
}
