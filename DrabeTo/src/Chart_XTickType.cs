/*
 * Three x-axis tick kinds numbered implicitly 0 to 2 by declaration order.
 */
namespace DrabeTo
{
	public enum Chart_XTickType
	{
		Hour,
		TotalDay,
		TotalDayOfWeek
	}
}
