/*
 * Download outcomes; Error is 0, so an unset value reads Error.
 */
namespace DrabeTo
{
	public enum eDownloadResult
	{
		Error = 0,
		OK = 1,
		Warning = 2
	}
}
