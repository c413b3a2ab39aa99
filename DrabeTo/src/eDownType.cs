/*
 * Download trigger kinds; Auto is 0, so an unset value reads Auto.
 */
namespace DrabeTo
{
	public enum eDownType
	{
		Auto = 0,
		Manual = 1
	}
}
