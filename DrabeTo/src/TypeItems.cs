/*
 * Item kinds starting at 1, so DataRowView is 2, Text 3, and zero is unnamed.
 */
namespace DrabeTo
{
	public enum TypeItems
	{
		DataRow = 1,
		DataRowView,
		Text
	}
}
