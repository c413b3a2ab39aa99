/*
 * Y-axis scaling choices; Absolute is 0 and therefore the default value.
 */
namespace DrabeTo
{
	public enum Chart_YScale
	{
		Absolute,
		TotalPercent,
		RelativePercent
	}
}
