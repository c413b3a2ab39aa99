/*
 * Pairs a display name with an integer id and orders instances by name alone, as a comparer or via
 * CompareTo.
 */
using System;
using System.Collections;
using System.Windows.Forms;


namespace DrabeTo
{
	#region ordenaciones
	class TypeTupla:IComparer, IComparable
	{
		public string Name;
		public int Id;

		public TypeTupla(string name, int id)
		{
			Name = name;
			Id = id;
		}

		public override string ToString()
		{
			return Name;
		}

		public int Compare(object x, object y)
		{
			int result=0;
			try
			{
				result = ((TypeTupla) x).Name.CompareTo(((TypeTupla) y).Name);
			}
			catch
			{
				// A null or non-TypeTupla argument fails the cast or member access and is rethrown
				// as ArgumentException.
				throw new ArgumentException();
			}
			return result;
		}

		public int CompareTo(Object obj)
		{
			int result=0;
			try
			{
				result= Name.CompareTo(((TypeTupla) obj).Name);
			}
			catch
			{
				throw new ArgumentException();
			}
			return result;
		}

	}
	#endregion
}
