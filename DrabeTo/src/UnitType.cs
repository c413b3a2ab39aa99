/*
 * Unit kinds with explicit values; None is 0 and therefore the default.
 */
namespace DrabeTo
{
	public enum UnitType
	{
		None = 0,
		Peco = 1,
		AxClick = 2
	}
}
