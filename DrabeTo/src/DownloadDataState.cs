/*
 * Three download states, internal to this assembly; NoDownload is the default.
 */
namespace DrabeTo
{
	internal enum DownloadDataState
	{
		NoDownload,
		Downloading,
		CancelDownload
	}
}
