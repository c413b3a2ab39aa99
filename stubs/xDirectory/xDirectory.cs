// Stand-in for xDirectory, the third-party folder copier that PeCoGraphDataBusinessLayer (CopyOldDirectory, the import)
// drives: it copies a folder tree for real on a worker thread and raises the copier's events on
// the thread that started the copy, through its synchronization context.
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;

namespace System.IO
{
	public enum xDirectoryStatus { Stopped, Indexing, Copying }

	public class CopyCompleteEventArgs : EventArgs { public bool Cancelled; }
	public class CopyErrorEventArgs : EventArgs { public Exception Exception; public string Source, Destination; }
	public class IndexCompleteEventArgs : EventArgs { public int FileCount; }
	public class ItemCopiedEventArgs : EventArgs { public bool IsFolder; public string Destination; public int Index; }
	public class ItemIndexedEventArgs : EventArgs { public bool IsFolder; public string Source; }

	public delegate void CopyCompleteEventHandler(object sender, CopyCompleteEventArgs e);
	public delegate void CopyErrorEventHandler(object sender, CopyErrorEventArgs e);
	public delegate void IndexCompleteEventHandler(object sender, IndexCompleteEventArgs e);
	public delegate void ItemCopiedEventHandler(object sender, ItemCopiedEventArgs e);
	public delegate void ItemIndexedEventHandler(object sender, ItemIndexedEventArgs e);

	public class xDirectory
	{
		public event CopyCompleteEventHandler CopyComplete;
		public event CopyErrorEventHandler CopyError;
		public event IndexCompleteEventHandler IndexComplete;
		public event ItemCopiedEventHandler ItemCopied;
		public event ItemIndexedEventHandler ItemIndexed;

		private volatile bool cancel;
		private SynchronizationContext context;

		public xDirectoryStatus Status { get; private set; }

		/// <summary>
		/// Copies source into destination, subfolders too when asked, the files that match the
		/// file and folder masks (all when null), overwriting.
		/// </summary>
		public void StartCopy(string source, string destination, string fileMask, string folderMask, bool subFolders)
		{
			context = SynchronizationContext.Current ?? new WindowsFormsSynchronizationContext();
			cancel = false;
			Status = xDirectoryStatus.Indexing;
			new Thread(() => Copy(source, destination, fileMask ?? "*", folderMask ?? "*", subFolders)) { IsBackground = true }.Start();
		}

		public void CancelCopy() { cancel = true; }

		private void Raise(Action raise) { context.Post(delegate { raise(); }, null); }

		private bool Try(string source, string destination, Action action)
		{
			try
			{
				action();
				return true;
			}
			catch (Exception ex)
			{
				Raise(() => CopyError?.Invoke(this, new CopyErrorEventArgs { Exception = ex, Source = source, Destination = destination }));
				return false;
			}
		}

		private void Copy(string source, string destination, string fileMask, string folderMask, bool subFolders)
		{
			List<string> folders = new List<string>(), files = new List<string>();
			try
			{
				folders.Add(source);
				for (int i = 0; i < folders.Count && !cancel; i++)
				{
					if (subFolders)
						foreach (string folder in Directory.GetDirectories(folders[i], folderMask))
						{
							folders.Add(folder);
							Raise(() => ItemIndexed?.Invoke(this, new ItemIndexedEventArgs { IsFolder = true, Source = folder }));
						}
					foreach (string file in Directory.GetFiles(folders[i], fileMask))
					{
						files.Add(file);
						Raise(() => ItemIndexed?.Invoke(this, new ItemIndexedEventArgs { IsFolder = false, Source = file }));
					}
				}
				Raise(() => IndexComplete?.Invoke(this, new IndexCompleteEventArgs { FileCount = files.Count }));
			}
			catch (Exception ex)
			{
				Raise(() => CopyError?.Invoke(this, new CopyErrorEventArgs { Exception = ex, Source = source, Destination = destination }));
			}
			Status = xDirectoryStatus.Copying;
			foreach (string folder in folders)
			{
				string target = destination + folder.Substring(source.Length);
				if (!cancel && Try(folder, target, () => Directory.CreateDirectory(target)) && folder != source)
					Raise(() => ItemCopied?.Invoke(this, new ItemCopiedEventArgs { IsFolder = true, Destination = target }));
			}
			for (int i = 0; i < files.Count && !cancel; i++)
			{
				string file = files[i], target = destination + file.Substring(source.Length);
				int index = i;
				if (Try(file, target, () => File.Copy(file, target, true)))
					Raise(() => ItemCopied?.Invoke(this, new ItemCopiedEventArgs { IsFolder = false, Destination = target, Index = index }));
			}
			Raise(() => { Status = xDirectoryStatus.Stopped; CopyComplete?.Invoke(this, new CopyCompleteEventArgs { Cancelled = cancel }); });
		}
	}
}
