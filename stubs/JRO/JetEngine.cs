// Stand-in for JRO.JetEngine, the COM class of Jet and Replication Objects whose CompactDatabase
// compacts an Access database into a new file. The database is an SQLite file here (README,
// Stand-ins), so it compacts that file into the new one with VACUUM INTO.
using System.Data.Common;
using Mono.Data.Sqlite;

namespace JRO
{
	public class JetEngine
	{
		/// <summary>Compacts the database of SourceConnection into the file of Destconnection, which
		/// must not exist yet (both "…;Data Source=file").</summary>
		public void CompactDatabase(string SourceConnection, string Destconnection)
		{
			using (SqliteConnection cn = new SqliteConnection("Data Source=" + DataSource(SourceConnection) + ";FailIfMissing=True"))
			using (SqliteCommand cmd = new SqliteCommand("VACUUM INTO @dst", cn))
			{
				cmd.Parameters.AddWithValue("@dst", DataSource(Destconnection));
				cn.Open();
				cmd.ExecuteNonQuery();
			}
		}

		static string DataSource(string connection)
		{
			return (string)new DbConnectionStringBuilder { ConnectionString = connection }["Data Source"];
		}
	}
}
