/*
 * Three x-axis range kinds; Day, Week and WeekRange implicitly take 0, 1, 2.
 */
namespace DrabeTo
{
	public enum Chart_XRangeType
	{
		Day,
		Week,
		WeekRange
	}
}
