/*
 * Tick definitions; because None is -1, HourDefiniton implicitly becomes 0, then 1, 2.
 */
namespace DrabeTo
{
	public enum Chart_XTickDefinition
	{
		None = -1,
		HourDefiniton,
		WeekDefiniton,
		DayOfWeekDefiniton
	}
}
