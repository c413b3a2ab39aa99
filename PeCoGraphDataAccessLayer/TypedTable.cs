using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Reflection;

namespace PeCoGraphDataAccessLayer
{
	/// <summary>
	/// Base of the hand-written typed tables: rows of type R (Select and GetChildRows return R[]),
	/// foreach over the rows, Find by key and Add in column order. The columns are given as
	/// "Name[:flags]": i int, b bool (false by default), d double, else string; * a key column,
	/// + an identity key whose new rows get temporary ids -1, -2 ... until they are stored.
	/// </summary>
	public class TypedTable<R> : DataTable, IEnumerable where R : DataRow
	{
		public TypedTable() { }

		protected TypedTable(string name, string columns) : base(name)
		{
			List<DataColumn> keys = new List<DataColumn>();
			foreach (string spec in columns.Split(','))
			{
				string[] p = spec.Trim().Split(':');
				string f = p.Length > 1 ? p[1] : "";
				DataColumn col = Columns.Add(p[0], f.Contains("i") ? typeof(int) : f.Contains("b") ? typeof(bool) : f.Contains("d") ? typeof(double) : typeof(string));
				if (f.Contains("b"))
					col.DefaultValue = false;
				if (f.Contains("+"))
				{
					col.AutoIncrement = true;
					col.AutoIncrementSeed = -1;
					col.AutoIncrementStep = -1;
				}
				if (f.Contains("+") || f.Contains("*"))
					keys.Add(col);
			}
			PrimaryKey = keys.ToArray();
		}

		protected override Type GetRowType() { return typeof(R); }

		protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
		{
			return (R)Activator.CreateInstance(typeof(R), BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public, null, new object[] { builder }, null);
		}

		public IEnumerator GetEnumerator() { return Rows.GetEnumerator(); }

		protected R FindRow(params object[] keys) { return (R)Rows.Find(keys); }

		/// <summary>Values for every column but the identity key, in column order.</summary>
		protected R AddRow(params object[] values)
		{
			R row = (R)NewRow();
			int i = 0;
			foreach (DataColumn col in Columns)
				if (!col.AutoIncrement)
					row[col] = values[i++] ?? DBNull.Value;
			Rows.Add(row);
			return row;
		}
	}

	public class TypedRow : DataRow
	{
		protected internal TypedRow(DataRowBuilder builder) : base(builder) { }

		protected T Get<T>(string col) { return (T)this[col]; }
		protected void Set(string col, object value) { this[col] = value ?? DBNull.Value; }
		protected T[] Children<T>(string relation) { return (T[])(object)GetChildRows(relation); }
	}
}
