/*
 * Enumerates chart interval kinds; None is -1, DefineDate 0, DefineWeek 1.
 */
namespace DrabeTo
{
	public enum Chart_IntervalType
	{
		None = -1,
		DefineDate = 0,
		DefineWeek = 1
	}
}
