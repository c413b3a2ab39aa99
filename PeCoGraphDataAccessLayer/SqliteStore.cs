using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using Mono.Data.Sqlite;

namespace PeCoGraphDataAccessLayer
{
	/// <summary>
	/// A connection to one database file (SQLite through Mono.Data.Sqlite), shared by the data
	/// layer of this product and the one of the old product. Values always go in as parameters
	/// (@p0, @p1 ...).
	/// </summary>
	public class SqliteStore : Component
	{
		protected SqliteConnection cn;
		private SqliteTransaction tr;
		private Dictionary<string, List<string>> dbColumns = new Dictionary<string, List<string>>();

		public bool Connect(string strFile)
		{
			Disconnect();
			// The native library opens the path as it is, so Windows separators are turned here.
			cn = new SqliteConnection("Data Source=" + strFile.Replace('\\', Path.DirectorySeparatorChar) + ";Version=3;FailIfMissing=True");
			cn.Open();
			return true;
		}

		public bool Disconnect()
		{
			if (cn != null)
				cn.Dispose();
			cn = null;
			dbColumns.Clear();
			return true;
		}

		public bool IsConnect()
		{
			return cn != null && cn.State == ConnectionState.Open;
		}

		protected override void Dispose(bool disposing)
		{
			Disconnect();
			base.Dispose(disposing);
		}

		protected SqliteCommand Command(string sql, params object[] args)
		{
			SqliteCommand cmd = new SqliteCommand(sql, cn, tr);
			for (int i = 0; i < args.Length; i++)
				cmd.Parameters.AddWithValue("@p" + i, args[i] ?? DBNull.Value);
			return cmd;
		}

		protected int Execute(string sql, params object[] args)
		{
			using (SqliteCommand cmd = Command(sql, args))
				return cmd.ExecuteNonQuery();
		}

		protected object Scalar(string sql, params object[] args)
		{
			using (SqliteCommand cmd = Command(sql, args))
				return cmd.ExecuteScalar();
		}

		protected bool ExistTable(string strTable)
		{
			return Convert.ToInt32(Scalar("SELECT count(*) FROM sqlite_master WHERE type = 'table' AND name = @p0", strTable)) > 0;
		}

		/// <summary>The table's columns in the file, which an older version may lack.</summary>
		protected List<string> DbColumns(string strTable)
		{
			List<string> cols;
			if (!dbColumns.TryGetValue(strTable, out cols))
			{
				cols = new List<string>();
				using (SqliteCommand cmd = Command("PRAGMA table_info(" + strTable + ")"))
				using (SqliteDataReader rd = cmd.ExecuteReader())
					while (rd.Read())
						cols.Add(rd.GetString(1));
				dbColumns[strTable] = cols;
			}
			return cols;
		}

		protected void AddColumn(string strTable, string strName, Type type)
		{
			string strType = type == typeof(bool) ? "BOOLEAN NOT NULL DEFAULT 0" : type == typeof(int) ? "INT" : type == typeof(double) ? "DOUBLE" : "TEXT";
			Execute("ALTER TABLE " + strTable + " ADD COLUMN " + strName + " " + strType);
			dbColumns.Clear();
		}

		/// <summary>Loads every table of the DataSet that the file holds, the columns they share.</summary>
		protected T Fill<T>(T ds) where T : DataSet
		{
			foreach (DataTable t in ds.Tables)
			{
				if (!ExistTable(t.TableName))
					continue;
				t.BeginLoadData();
				using (SqliteCommand cmd = Command("SELECT * FROM " + t.TableName))
				using (SqliteDataReader rd = cmd.ExecuteReader())
					while (rd.Read())
					{
						DataRow row = t.NewRow();
						for (int i = 0; i < rd.FieldCount; i++)
							if (t.Columns.Contains(rd.GetName(i)))
								row[rd.GetName(i)] = rd.GetValue(i);
						t.Rows.Add(row);
					}
				t.EndLoadData();
			}
			ds.AcceptChanges();
			return ds;
		}

		protected DataView View(string sql, params object[] args)
		{
			DataTable t = new DataTable();
			using (SqliteCommand cmd = Command(sql, args))
			using (SqliteDataAdapter da = new SqliteDataAdapter(cmd))
				da.Fill(t);
			return new DataView(t);
		}

		/// <summary>
		/// Writes the rows of the given tables that are in one state, in one transaction: deleted
		/// rows children first, added and modified rows parents first. An added row with an identity
		/// key gets the stored id, and its child rows with it, before they are written.
		/// </summary>
		protected void Save(DataSet ds, DataRowState state, params string[] tables)
		{
			if (state == DataRowState.Deleted)
				Array.Reverse(tables = (string[])tables.Clone());
			DataViewRowState view = state == DataRowState.Deleted ? DataViewRowState.Deleted : state == DataRowState.Added ? DataViewRowState.Added : DataViewRowState.ModifiedCurrent;
			List<DataRow> written = new List<DataRow>();
			tr = cn.BeginTransaction();
			try
			{
				foreach (string strTable in tables)
				{
					DataTable t = ds.Tables[strTable];
					foreach (DataRow row in t.Select(null, null, view))
					{
						if (state == DataRowState.Added && HasUnsavedParent(t, row))
							continue;
						Write(t, row, state);
						written.Add(row);
					}
				}
				tr.Commit();
			}
			finally
			{
				tr.Dispose();
				tr = null;
			}
			written.ForEach(row => row.AcceptChanges());
		}

		/// <summary>A row linked to a new row of a table that this save does not write waits for it.</summary>
		private static bool HasUnsavedParent(DataTable t, DataRow row)
		{
			foreach (DataRelation rel in t.ParentRelations)
				if (row[rel.ChildColumns[0]] is int && (int)row[rel.ChildColumns[0]] < 0)
					return true;
			return false;
		}

		private void Write(DataTable t, DataRow row, DataRowState state)
		{
			List<object> args = new List<object>();
			List<string> cols = new List<string>();
			DataColumn identity = null;
			foreach (DataColumn col in t.Columns)
			{
				if (col.AutoIncrement)
					identity = col;
				if (DbColumns(t.TableName).Contains(col.ColumnName) && !(state == DataRowState.Added && col.AutoIncrement))
					cols.Add(col.ColumnName);
			}
			string strWhere = "";
			if (state != DataRowState.Added)
			{
				int first = state == DataRowState.Modified ? cols.Count : 0;
				foreach (DataColumn key in t.PrimaryKey)
				{
					strWhere += (strWhere.Length == 0 ? " WHERE " : " AND ") + key.ColumnName + " = @p" + (first + args.Count);
					args.Add(row[key, DataRowVersion.Original]);
				}
			}
			if (state == DataRowState.Deleted)
			{
				Execute("DELETE FROM " + t.TableName + strWhere, args.ToArray());
				return;
			}
			List<object> values = new List<object>();
			foreach (string strCol in cols)
				values.Add(row[strCol]);
			if (state == DataRowState.Modified)
			{
				string strSet = "";
				for (int i = 0; i < cols.Count; i++)
					strSet += (i == 0 ? "" : ", ") + cols[i] + " = @p" + i;
				values.AddRange(args);
				Execute("UPDATE " + t.TableName + " SET " + strSet + strWhere, values.ToArray());
				return;
			}
			string strParams = "";
			for (int i = 0; i < cols.Count; i++)
				strParams += (i == 0 ? "@p" : ", @p") + i;
			Execute("INSERT INTO " + t.TableName + " (" + string.Join(", ", cols.ToArray()) + ") VALUES (" + strParams + ")", values.ToArray());
			if (identity != null)
			{
				object id = Convert.ToInt32(Scalar("SELECT last_insert_rowid()"));
				List<KeyValuePair<DataRow, DataColumn>> children = new List<KeyValuePair<DataRow, DataColumn>>();
				foreach (DataRelation rel in t.ChildRelations)
					foreach (DataRow child in row.GetChildRows(rel))
						children.Add(new KeyValuePair<DataRow, DataColumn>(child, rel.ChildColumns[0]));
				object old = row[identity];
				row[identity] = id;
				foreach (KeyValuePair<DataRow, DataColumn> child in children)
					child.Key[child.Value] = id;
				// Ratio and difference variables (types 5 and 6) name their operands in VariableA and VariableB.
				if (t.Columns.Contains("VariableA"))
					foreach (DataRow other in t.Select("IdTipoVariable >= 5", null, DataViewRowState.Added | DataViewRowState.ModifiedCurrent))
						foreach (string strCol in new string[] { "VariableA", "VariableB" })
							if (old.Equals(other[strCol]))
								other[strCol] = id;
			}
		}
	}
}
