using LogMessages;
using System;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Xml.Serialization;

namespace PriraVia
{
	public class XMLDataConverter
	{
		/// <summary>
		/// The name of the file in the disk
		/// </summary>
		private string fileName;

		#region Declarations

		/// <summary>
		/// Says if the structure of the parser has been modified and then requiere to be saved
		/// </summary>
		public bool IsDirty { get; set; }

		/// <summary>
		/// Object with the structure where the data in the file is saved
		/// </summary>
		public XMLDataParser DataParser { get; set; }

		/// <summary>
		/// Name of the file in disk
		/// </summary>
		public string FileName
		{
			get
			{
				return fileName;
			}
			set
			{
				if (fileName != value)
				{
					fileName = value;
				}
			}
		}
		#endregion

		/// <summary>
		/// Read the content of the file in disk.
		/// </summary>
		public void ReadFileFromDisk()
		{
			// With no file name, reading does nothing and DataParser keeps its previous value,
			// which may be null.
			if (!string.IsNullOrEmpty(fileName))
			{
				// Read the file if it exists
				try
				{
					XmlSerializer xs = new XmlSerializer(typeof(XMLDataParser));
					using (StreamReader sr = new StreamReader(fileName))
					{
						DataParser = (XMLDataParser)xs.Deserialize(sr);
					}
				}
				catch (Exception ex)
				{
					Trace.WriteLine("Error while reading downloads info file: " + ex.ToString());

					// A missing or unreadable file yields empty settings instead of an exception,
					// so callers always get a usable DataParser after a read with a file name set.
					DataParser = new XMLDataParser();
				}
			}
		}

		/// <summary>
		/// Saves the current content of the download object in disk.
		/// </summary>
		public void WriteFileInDisk()
		{
			if (!string.IsNullOrEmpty(fileName))
			{
				// Create the downloads file if it does not exist and write on it
				try
				{
					XmlSerializer xs = new XmlSerializer(typeof(XMLDataParser));
					using (StreamWriter sw = new StreamWriter(fileName))
					{
						// Stamped before serializing so the saved file carries its own write time,
						// and only once the target file is open; if opening fails, the stamp and
						// the file stay unchanged.
						DataParser.LastWriteTime = DateTime.Now.ToString("dd-MM-yyyy HH:mm:ss");
						xs.Serialize(sw, DataParser);
					}
					// Cleared only after serialization succeeds; any failure skips this, leaving
					// the structure marked as needing a save.
					IsDirty = false;

					// Listeners are notified only after a successful write.
					if (WriteChanges != null)
					{
						WriteChanges(this, EventArgs.Empty);
					}
				}
				catch (Exception ex)
				{
					MisarelMessages.MsgError.DisplayError(Languages.Language.Messages["LBL_ERROR_SAVING_DATA_CONVERTER", ex.Message], Languages.Language.Messages["ERR_MSGBOXTITLE_ERROR"]);

					Trace.WriteLine("Error while writting downloads info file: " + ex.ToString());
				}
			}
		}

		#region Events

		/// <summary>
		/// Event rised every time the file data is saved in disk
		/// </summary>
		public event EventHandler WriteChanges = null;

		#endregion
	}
}
