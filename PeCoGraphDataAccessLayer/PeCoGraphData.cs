using System;
using System.Data;

namespace PeCoGraphDataAccessLayer
{
	/// <summary>
	/// The data layer of the database file (SQLite, under the names the program gives its .mdb
	/// files; the schema is "countergraph model_5_0.sql"). It loads the whole database into a
	/// PeCoGraphDataSet, writes back the rows changed there, reads the joined views and holds the
	/// schema steps of the upgrades.
	/// </summary>
	public class PeCoGraphData : SqliteStore
	{
		/// <summary>VERSION2: this version; VERSION1: an older one, or the old product; VERSION3: neither.</summary>
		public enum eTypeVersion { VERSION1, VERSION2, VERSION3 }

		public const string CURRENT_VERSION = "5.0";
		private static readonly string[] SHOP_TABLES = { "Tiendas", "Equipos", "DireccionesIP", "Contadores", "Variables", "ContadoresVariables", "GruposTiendas" };
		private static readonly string[] GROUP_TABLES = { "Grupos", "GruposTiendas" };

		/// <summary>
		/// The version is the Parametros row "Version". A file of the old product has no
		/// Parametros table but its Node table, and reads as version "1.0".
		/// </summary>
		public eTypeVersion VersionVerify(ref string strVersion)
		{
			if (ExistTable("Parametros"))
			{
				strVersion = Convert.ToString(Scalar("SELECT Valor FROM Parametros WHERE Nombre = 'Version'"));
				return strVersion.StartsWith(CURRENT_VERSION.Substring(0, 1)) ? eTypeVersion.VERSION2 : eTypeVersion.VERSION1;
			}
			if (ExistTable("Node"))
			{
				strVersion = "1.0";
				return eTypeVersion.VERSION1;
			}
			return eTypeVersion.VERSION3;
		}

		public void UpdateVersionParametros(string strVersion)
		{
			Execute("INSERT OR REPLACE INTO Parametros (Nombre, Valor) VALUES ('Version', @p0)", strVersion);
		}

		public void CreateVariablesField(string strName, Type type) { AddColumn("Variables", strName, type); }
		public void CreateCounterField(string strName, Type type) { AddColumn("Contadores", strName, type); }
		public void CreateUnitField(string strName, Type type) { AddColumn("Equipos", strName, type); }
		public void CreateShopField(string strName, Type type) { AddColumn("Tiendas", strName, type); }

		public void AddVariableType(int intId, string strName)
		{
			Execute("INSERT OR REPLACE INTO TiposVariable (IdTipoVariable, Nombre) VALUES (@p0, @p1)", intId, strName);
		}

		/// <summary>The whole database, loaded again into the same DataSet, so the views that the screens are bound
		/// to show what was saved; GetDataShops and GetDataGroups return the same.</summary>
		public PeCoGraphDataSet GetData() { data.Clear(); return Fill(data); }
		readonly PeCoGraphDataSet data = new PeCoGraphDataSet();
		public PeCoGraphDataSet GetDataShops() { return GetData(); }
		public PeCoGraphDataSet GetDataGroups() { return GetData(); }

		#region Views
		public DataView GetShopsGroupDataView(int intIdGroup)
		{
			return View("SELECT GT.IdGrupo, T.IdTienda, T.Nombre, T.Direccion, T.Ciudad, T.CP, T.Provincia, T.Pais, T.Comentarios FROM GruposTiendas GT INNER JOIN Tiendas T ON T.IdTienda = GT.IdTienda WHERE GT.IdGrupo = @p0 ORDER BY T.Nombre", intIdGroup);
		}

		public DataView GetShopDataView2()
		{
			return View("SELECT * FROM Tiendas ORDER BY Nombre");
		}

		/// <summary>Shops (Grupo "0") then groups (Grupo "1"), each by name.</summary>
		public DataView GetShopsAndGroups()
		{
			return View("SELECT IdTienda AS Id, Nombre, '0' AS Grupo FROM Tiendas UNION ALL SELECT IdGrupo, Nombre, '1' FROM Grupos ORDER BY 3, 2");
		}

		public DataView GetIPsUnit(int intIdUnit)
		{
			return View("SELECT * FROM DireccionesIP WHERE IdEquipo = @p0", intIdUnit);
		}

		public DataView GetCountersVariable(int intIdVariable)
		{
			return View("SELECT C.IdContador, CV.IdVariable, E.Nombre AS Equipo, C.Nombre AS Contador FROM ContadoresVariables CV INNER JOIN Contadores C ON C.IdContador = CV.IdContador INNER JOIN Equipos E ON E.IdEquipo = C.IdEquipo WHERE CV.IdVariable = @p0 ORDER BY E.Nombre, C.Nombre", intIdVariable);
		}

		public DataView GetVariablesShop(int intIdShop)
		{
			return View("SELECT * FROM Variables WHERE IdTienda = @p0 ORDER BY Nombre", intIdShop);
		}

		/// <summary>The names of the variables of the group's shops, once each.</summary>
		public DataView GetVariablesGroup(int intIdGroup)
		{
			return View("SELECT DISTINCT V.Nombre FROM Variables V INNER JOIN GruposTiendas GT ON GT.IdTienda = V.IdTienda WHERE GT.IdGrupo = @p0 ORDER BY V.Nombre", intIdGroup);
		}

		public DataView GetVariablesGroups()
		{
			return View("SELECT DISTINCT GT.IdGrupo, V.Nombre FROM Variables V INNER JOIN GruposTiendas GT ON GT.IdTienda = V.IdTienda ORDER BY GT.IdGrupo, V.Nombre");
		}
		#endregion

		#region Writers
		public void UpdateDeleteTiendas(PeCoGraphDataSet ds) { Save(ds, DataRowState.Deleted, SHOP_TABLES); }
		public void UpdateAddTiendas(PeCoGraphDataSet ds) { Save(ds, DataRowState.Added, SHOP_TABLES); }
		public void UpdateUpdTiendas(PeCoGraphDataSet ds) { Save(ds, DataRowState.Modified, SHOP_TABLES); }
		public void UpdateTiendas(PeCoGraphDataSet ds) { UpdateAddTiendas(ds); }
		public void UpdateDeleteGrupos(PeCoGraphDataSet ds) { Save(ds, DataRowState.Deleted, GROUP_TABLES); }
		public void UpdateAddGrupos(PeCoGraphDataSet ds) { Save(ds, DataRowState.Added, GROUP_TABLES); }
		public void UpdateUpdGrupos(PeCoGraphDataSet ds) { Save(ds, DataRowState.Modified, GROUP_TABLES); }
		public void UpdateGrupos(PeCoGraphDataSet ds) { UpdateAddGrupos(ds); }

		public void UpdateCharts(PeCoGraphDataSet ds) { SaveAll(ds, "Charts"); }
		public void UpdateParametros(PeCoGraphDataSet ds) { SaveAll(ds, "Parametros"); }

		private void SaveAll(PeCoGraphDataSet ds, string strTable)
		{
			Save(ds, DataRowState.Deleted, strTable);
			Save(ds, DataRowState.Added, strTable);
			Save(ds, DataRowState.Modified, strTable);
		}

		/// <summary>Writes the comments of the stored shops changed in the DataSet, which are then saved.</summary>
		public void UpdateCommentsShop(PeCoGraphDataSet ds) { UpdateComments(ds.Tiendas, "Comentarios", "IdTienda"); }
		public void UpdateCommentsGroup(PeCoGraphDataSet ds) { UpdateComments(ds.Grupos, "Descripcion", "IdGrupo"); }

		private void UpdateComments(DataTable t, string strColumn, string strKey)
		{
			foreach (DataRow row in t.Select(strKey + " > 0", null, DataViewRowState.ModifiedCurrent))
			{
				Execute("UPDATE " + t.TableName + " SET " + strColumn + " = @p0 WHERE " + strKey + " = @p1", row[strColumn], row[strKey]);
				row.AcceptChanges();
			}
		}
		#endregion
	}
}
