/*
 * Builds the in-memory schema of this product's database: ten typed tables declared through
 * TypedTable's column-spec strings, and the parent-child relations that the row classes walk to
 * reach linked rows. Each table class turns positional Add calls and key lookups into typed calls
 * on TypedTable, and each row class reads and writes its columns by name through TypedRow. Relate
 * names every relation Parent_Child, and the row methods repeat those names as string literals, so
 * both must change together. Identity rows carry negative temporary ids until SqliteStore.Save
 * stores them and copies the stored id into their child rows.
 */
using System;
using System.Data;

namespace PeCoGraphDataAccessLayer
{
	/// <summary>
	/// The typed DataSet of the database: its tables, keys and relations, with the typed members
	/// that the business layer uses.
	/// </summary>
	public class PeCoGraphDataSet : DataSet
	{
		/// <summary>
		/// Each table property is set once in the constructor to the same instance placed in
		/// Tables, so Tables["Tiendas"] and Tiendas are one object, and SqliteStore.Fill loads
		/// straight into these typed tables.
		/// </summary>
		public TiendasDataTable Tiendas { get; private set; }
		public EquiposDataTable Equipos { get; private set; }
		public DireccionesIPDataTable DireccionesIP { get; private set; }
		public ContadoresDataTable Contadores { get; private set; }
		public VariablesDataTable Variables { get; private set; }
		public ContadoresVariablesDataTable ContadoresVariables { get; private set; }
		public GruposDataTable Grupos { get; private set; }
		public GruposTiendasDataTable GruposTiendas { get; private set; }
		public ParametrosDataTable Parametros { get; private set; }
		public ChartsDataTable Charts { get; private set; }

		public PeCoGraphDataSet()
		{
			DataSetName = "PeCoGraphDataSet";
			// Tables are added before any Relate call, because a relation can only join columns of
			// tables that already belong to this DataSet.
			Tables.Add(Tiendas = new TiendasDataTable());
			Tables.Add(Equipos = new EquiposDataTable());
			Tables.Add(DireccionesIP = new DireccionesIPDataTable());
			Tables.Add(Contadores = new ContadoresDataTable());
			Tables.Add(Variables = new VariablesDataTable());
			Tables.Add(ContadoresVariables = new ContadoresVariablesDataTable());
			Tables.Add(Grupos = new GruposDataTable());
			Tables.Add(GruposTiendas = new GruposTiendasDataTable());
			Tables.Add(Parametros = new ParametrosDataTable());
			Tables.Add(Charts = new ChartsDataTable());
			// Each call links the parent's key to the same-named column of every child: here
			// Tiendas.IdTienda to the IdTienda of three tables, making Tiendas_Equipos,
			// Tiendas_Variables and Tiendas_GruposTiendas. SqliteStore.Write follows these
			// ChildRelations to copy a newly stored id into the children.
			Relate(Tiendas, "IdTienda", Equipos, Variables, GruposTiendas);
			Relate(Equipos, "IdEquipo", DireccionesIP, Contadores);
			// ContadoresVariables gets two parents, Contadores here and Variables next, so
			// SqliteStore.Save holds back an added link while either IdContador or IdVariable is
			// still negative.
			Relate(Contadores, "IdContador", ContadoresVariables);
			Relate(Variables, "IdVariable", ContadoresVariables);
			Relate(Grupos, "IdGrupo", GruposTiendas);
		}

		/// <summary>Relations named Parent_Child, without constraints: a link may outlive its row.</summary>
		internal void Relate(DataTable parent, string strKey, params DataTable[] children)
		{
			// Every child must hold a column named strKey; the relation name joins the two table
			// names with an underscore, which the Children calls below must match exactly.
			foreach (DataTable child in children)
				Relations.Add(parent.TableName + "_" + child.TableName, parent.Columns[strKey], child.Columns[strKey], false);
		}

		public class TiendasDataTable : TypedTable<TiendasRow>
		{
			/// <summary>
			/// IdTienda is the identity key (int, temporary ids -1, -2 ...) and the other eight
			/// columns are strings; AddTiendasRow's arguments follow this order because AddRow
			/// assigns by position and skips the identity column.
			/// </summary>
			public TiendasDataTable() : base("Tiendas", "IdTienda:i+,Nombre,Direccion,Ciudad,CP,Provincia,Pais,Comentarios,Formula") { }
			/// <summary>
			/// Returns null for a key not in the table, including a temporary negative id after
			/// Save has replaced it with the stored one.
			/// </summary>
			public TiendasRow FindByIdTienda(int id) { return FindRow(id); }
			/// <summary>
			/// Null arguments are stored as DBNull by AddRow; the new row stays Added with a
			/// negative IdTienda until it is saved.
			/// </summary>
			public TiendasRow AddTiendasRow(string Nombre, string Direccion, string Ciudad, string CP, string Provincia, string Pais, string Comentarios, string Formula)
			{
				return AddRow(Nombre, Direccion, Ciudad, CP, Provincia, Pais, Comentarios, Formula);
			}
		}

		public class TiendasRow : TypedRow
		{
			internal TiendasRow(DataRowBuilder rb) : base(rb) { }
			/// <summary>
			/// Read-only because the id comes from the identity seed and later from Save. Reading
			/// any property whose column holds DBNull throws InvalidCastException, since Get casts
			/// without a null check.
			/// </summary>
			public int IdTienda { get { return Get<int>("IdTienda"); } }
			public string Nombre { get { return Get<string>("Nombre"); } set { Set("Nombre", value); } }
			public string Direccion { get { return Get<string>("Direccion"); } set { Set("Direccion", value); } }
			public string Ciudad { get { return Get<string>("Ciudad"); } set { Set("Ciudad", value); } }
			public string CP { get { return Get<string>("CP"); } set { Set("CP", value); } }
			public string Provincia { get { return Get<string>("Provincia"); } set { Set("Provincia", value); } }
			public string Pais { get { return Get<string>("Pais"); } set { Set("Pais", value); } }
			public string Comentarios { get { return Get<string>("Comentarios"); } set { Set("Comentarios", value); } }
			public string Formula { get { return Get<string>("Formula"); } set { Set("Formula", value); } }
			/// <summary>
			/// Matches by IdTienda value, so children linked through a negative temporary id are
			/// found before saving too; an empty array when there are none.
			/// </summary>
			public EquiposRow[] GetEquiposRows() { return Children<EquiposRow>("Tiendas_Equipos"); }
			public VariablesRow[] GetVariablesRows() { return Children<VariablesRow>("Tiendas_Variables"); }
			public GruposTiendasRow[] GetGruposTiendasRows() { return Children<GruposTiendasRow>("Tiendas_GruposTiendas"); }

			/// <summary>The first counter of the shop's external unit that no variable uses yet.</summary>
			public ContadoresRow NextContEquipoExterno
			{
				// Walks the shop's units in child-row order, skipping those not external, and
				// returns the first counter with no ContadoresVariables link: for one external
				// unit with counter 10 linked to a variable and counter 11 unlinked, it returns
				// 11.
				get
				{
					foreach (EquiposRow unit in GetEquiposRows())
						if (unit.Externo)
							foreach (ContadoresRow counter in unit.GetContadoresRows())
								if (counter.GetContadoresVariablesRows().Length == 0)
									return counter;
					// Reached when the shop has no external unit or all their counters are already
					// linked.
					return null;
				}
			}
		}

		public class EquiposDataTable : TypedTable<EquiposRow>
		{
			/// <summary>
			/// LastTimeUpdated sits between Externo and Location, so both Add overloads pass eight
			/// values in exactly this order; Externo defaults to false.
			/// </summary>
			public EquiposDataTable() : base("Equipos", "IdEquipo:i+,IdTienda:i,Nombre,Usuario,Password,Externo:b,LastTimeUpdated,Location,UnitType") { }
			public EquiposRow FindByIdEquipo(int id) { return FindRow(id); }
			public EquiposRow AddEquiposRow(int IdTienda, string Nombre, string Usuario, string Password, bool Externo, string Location, string UnitType)
			{
				// The overload without LastTimeUpdated passes null in its place, which AddRow
				// stores as DBNull.
				return AddRow(IdTienda, Nombre, Usuario, Password, Externo, null, Location, UnitType);
			}
			public EquiposRow AddEquiposRow(int IdTienda, string Nombre, string Usuario, string Password, bool Externo, string LastTimeUpdated, string Location, string UnitType)
			{
				return AddRow(IdTienda, Nombre, Usuario, Password, Externo, LastTimeUpdated, Location, UnitType);
			}
		}

		public class EquiposRow : TypedRow
		{
			internal EquiposRow(DataRowBuilder rb) : base(rb) { }
			public int IdEquipo { get { return Get<int>("IdEquipo"); } }
			public int IdTienda { get { return Get<int>("IdTienda"); } set { Set("IdTienda", value); } }
			public string Nombre { get { return Get<string>("Nombre"); } set { Set("Nombre", value); } }
			public string Usuario { get { return Get<string>("Usuario"); } set { Set("Usuario", value); } }
			public string Password { get { return Get<string>("Password"); } set { Set("Password", value); } }
			public bool Externo { get { return Get<bool>("Externo"); } set { Set("Externo", value); } }
			public string Location { get { return Get<string>("Location"); } set { Set("Location", value); } }
			public string UnitType { get { return Get<string>("UnitType"); } set { Set("UnitType", value); } }
			/// <summary>
			/// Null when no Tiendas row has this IdTienda.
			/// </summary>
			public TiendasRow TiendasRow { get { return (TiendasRow)GetParentRow("Tiendas_Equipos"); } }
			public DireccionesIPRow[] GetDireccionesIPRows() { return Children<DireccionesIPRow>("Equipos_DireccionesIP"); }
			public ContadoresRow[] GetContadoresRows() { return Children<ContadoresRow>("Equipos_Contadores"); }
		}

		public class DireccionesIPDataTable : TypedTable<DireccionesIPRow>
		{
			/// <summary>
			/// Puerto is kept as text, not int; Primaria defaults to false.
			/// </summary>
			public DireccionesIPDataTable() : base("DireccionesIP", "IdIP:i+,IdEquipo:i,DireccionIP,Puerto,Primaria:b") { }
			public DireccionesIPRow FindByIdIP(int id) { return FindRow(id); }
			public DireccionesIPRow AddDireccionesIPRow(int IdEquipo, string DireccionIP, string Puerto, bool Primaria)
			{
				return AddRow(IdEquipo, DireccionIP, Puerto, Primaria);
			}
		}

		public class DireccionesIPRow : TypedRow
		{
			internal DireccionesIPRow(DataRowBuilder rb) : base(rb) { }
			public int IdIP { get { return Get<int>("IdIP"); } }
			public string DireccionIP { get { return Get<string>("DireccionIP"); } set { Set("DireccionIP", value); } }
			public string Puerto { get { return Get<string>("Puerto"); } set { Set("Puerto", value); } }
			public bool Primaria { get { return Get<bool>("Primaria"); } set { Set("Primaria", value); } }
		}

		public class ContadoresDataTable : TypedTable<ContadoresRow>
		{
			/// <summary>
			/// Importado and IsAxClick default to false when not given.
			/// </summary>
			public ContadoresDataTable() : base("Contadores", "IdContador:i+,IdEquipo:i,Nombre,Importado:b,IsAxClick:b") { }
			public ContadoresRow FindByIdContador(int id) { return FindRow(id); }
			public ContadoresRow AddContadoresRow(int IdEquipo, string Nombre, bool Importado, bool IsAxClick)
			{
				return AddRow(IdEquipo, Nombre, Importado, IsAxClick);
			}
		}

		public class ContadoresRow : TypedRow
		{
			internal ContadoresRow(DataRowBuilder rb) : base(rb) { }
			public int IdContador { get { return Get<int>("IdContador"); } }
			public int IdEquipo { get { return Get<int>("IdEquipo"); } }
			public string Nombre { get { return Get<string>("Nombre"); } }
			public bool Importado { get { return Get<bool>("Importado"); } }
			/// <summary>
			/// An empty result is what makes NextContEquipoExterno treat this counter as free.
			/// </summary>
			public ContadoresVariablesRow[] GetContadoresVariablesRows() { return Children<ContadoresVariablesRow>("Contadores_ContadoresVariables"); }
		}

		public class VariablesDataTable : TypedTable<VariablesRow>
		{
			/// <summary>
			/// The seven ZeroAdvise flags default to false. VariableA and VariableB hold IdVariable
			/// values of other rows; SqliteStore.Write rewrites them from a temporary negative id
			/// to the stored one in rows with IdTipoVariable of 5 or more.
			/// </summary>
			public VariablesDataTable() : base("Variables", "IdVariable:i+,IdTienda:i,Nombre,IdTipoVariable:i,Maximum:d,Minimum:d,ZeroAdviseL:b,ZeroAdviseM:b,ZeroAdviseX:b,ZeroAdviseJ:b,ZeroAdviseV:b,ZeroAdviseS:b,ZeroAdviseD:b,VariableA:i,VariableB:i") { }
			public VariablesRow FindByIdVariable(int id) { return FindRow(id); }
			public VariablesRow AddVariablesRow(int IdTienda, string Nombre, int IdTipoVariable, double Maximum, double Minimum, bool ZeroAdviseL, bool ZeroAdviseM, bool ZeroAdviseX, bool ZeroAdviseJ, bool ZeroAdviseV, bool ZeroAdviseS, bool ZeroAdviseD, int VariableA, int VariableB)
			{
				return AddRow(IdTienda, Nombre, IdTipoVariable, Maximum, Minimum, ZeroAdviseL, ZeroAdviseM, ZeroAdviseX, ZeroAdviseJ, ZeroAdviseV, ZeroAdviseS, ZeroAdviseD, VariableA, VariableB);
			}
		}

		public class VariablesRow : TypedRow
		{
			internal VariablesRow(DataRowBuilder rb) : base(rb) { }
			public int IdVariable { get { return Get<int>("IdVariable"); } }
			public int IdTienda { get { return Get<int>("IdTienda"); } }
			public string Nombre { get { return Get<string>("Nombre"); } set { Set("Nombre", value); } }
			public int IdTipoVariable { get { return Get<int>("IdTipoVariable"); } set { Set("IdTipoVariable", value); } }
			public double Maximum { get { return Get<double>("Maximum"); } set { Set("Maximum", value); } }
			public double Minimum { get { return Get<double>("Minimum"); } set { Set("Minimum", value); } }
			public bool ZeroAdviseL { get { return Get<bool>("ZeroAdviseL"); } set { Set("ZeroAdviseL", value); } }
			public bool ZeroAdviseM { get { return Get<bool>("ZeroAdviseM"); } set { Set("ZeroAdviseM", value); } }
			public bool ZeroAdviseX { get { return Get<bool>("ZeroAdviseX"); } set { Set("ZeroAdviseX", value); } }
			public bool ZeroAdviseJ { get { return Get<bool>("ZeroAdviseJ"); } set { Set("ZeroAdviseJ", value); } }
			public bool ZeroAdviseV { get { return Get<bool>("ZeroAdviseV"); } set { Set("ZeroAdviseV", value); } }
			public bool ZeroAdviseS { get { return Get<bool>("ZeroAdviseS"); } set { Set("ZeroAdviseS", value); } }
			public bool ZeroAdviseD { get { return Get<bool>("ZeroAdviseD"); } set { Set("ZeroAdviseD", value); } }
			/// <summary>
			/// For example, when a new variable with temporary id -3 is stored as 42, every added
			/// or modified row of type 5 or more holding -3 in VariableA or VariableB gets 42 in
			/// memory.
			/// </summary>
			public int VariableA { get { return Get<int>("VariableA"); } set { Set("VariableA", value); } }
			public int VariableB { get { return Get<int>("VariableB"); } set { Set("VariableB", value); } }
			public ContadoresVariablesRow[] GetContadoresVariablesRows() { return Children<ContadoresVariablesRow>("Variables_ContadoresVariables"); }
		}

		public class ContadoresVariablesDataTable : TypedTable<ContadoresVariablesRow>
		{
			/// <summary>
			/// Composite key with no identity: both ids come from the caller, and a duplicate pair
			/// makes Rows.Add throw ConstraintException.
			/// </summary>
			public ContadoresVariablesDataTable() : base("ContadoresVariables", "IdVariable:i*,IdContador:i*") { }
			/// <summary>
			/// Arguments go in key order, IdVariable then IdContador, as in the column spec.
			/// </summary>
			public ContadoresVariablesRow FindByIdVariableIdContador(int IdVariable, int IdContador) { return FindRow(IdVariable, IdContador); }
			public ContadoresVariablesRow AddContadoresVariablesRow(int IdVariable, int IdContador) { return AddRow(IdVariable, IdContador); }
		}

		public class ContadoresVariablesRow : TypedRow
		{
			internal ContadoresVariablesRow(DataRowBuilder rb) : base(rb) { }
			/// <summary>
			/// Null when IdVariable matches no Variables row.
			/// </summary>
			public VariablesRow VariablesRow { get { return (VariablesRow)GetParentRow("Variables_ContadoresVariables"); } }
		}

		public class GruposDataTable : TypedTable<GruposRow>
		{
			public GruposDataTable() : base("Grupos", "IdGrupo:i+,Nombre,Descripcion,Todos:b") { }
			public GruposRow FindByIdGrupo(int id) { return FindRow(id); }
			public GruposRow AddGruposRow(string Nombre, string Descripcion, bool Todos) { return AddRow(Nombre, Descripcion, Todos); }
		}

		public class GruposRow : TypedRow
		{
			internal GruposRow(DataRowBuilder rb) : base(rb) { }
			public int IdGrupo { get { return Get<int>("IdGrupo"); } }
			public string Nombre { get { return Get<string>("Nombre"); } set { Set("Nombre", value); } }
			public string Descripcion { get { return Get<string>("Descripcion"); } set { Set("Descripcion", value); } }
			public GruposTiendasRow[] GetGruposTiendasRows() { return Children<GruposTiendasRow>("Grupos_GruposTiendas"); }
		}

		public class GruposTiendasDataTable : TypedTable<GruposTiendasRow>
		{
			/// <summary>
			/// One row per group and shop pair; both ids come from the caller, and a repeated pair
			/// is rejected by the primary key.
			/// </summary>
			public GruposTiendasDataTable() : base("GruposTiendas", "IdGrupo:i*,IdTienda:i*") { }
			public GruposTiendasRow FindByIdGrupoIdTienda(int IdGrupo, int IdTienda) { return FindRow(IdGrupo, IdTienda); }
			public GruposTiendasRow AddGruposTiendasRow(int IdGrupo, int IdTienda) { return AddRow(IdGrupo, IdTienda); }
		}

		public class GruposTiendasRow : TypedRow
		{
			internal GruposTiendasRow(DataRowBuilder rb) : base(rb) { }
		}

		public class ParametrosDataTable : TypedTable<ParametrosRow>
		{
			/// <summary>
			/// Nombre is a string key, the '*' flag with no type letter, so a second row with the
			/// same name throws ConstraintException.
			/// </summary>
			public ParametrosDataTable() : base("Parametros", "Nombre:*,Valor") { }
			public ParametrosRow AddParametrosRow(string Nombre, string Valor) { return AddRow(Nombre, Valor); }
		}

		public class ParametrosRow : TypedRow
		{
			internal ParametrosRow(DataRowBuilder rb) : base(rb) { }
			/// <summary>
			/// Setting null stores DBNull, after which reading Valor throws InvalidCastException.
			/// </summary>
			public string Valor { get { return Get<string>("Valor"); } set { Set("Valor", value); } }
		}

		public class ChartsDataTable : TypedTable<ChartsRow>
		{
			/// <summary>
			/// ID is a key but not an identity ('*' without '+'), so AddRow does not skip it and
			/// the caller chooses it; colors stay strings and the layout settings are ints.
			/// </summary>
			public ChartsDataTable() : base("Charts", "ID:i*,Name,Comment,Type:i,BackColor,BackGradientEndColor,Serie1Color,Serie1BackGradientEndColor,Serie2Color,Serie2BackGradientEndColor,AreaBackColor,AreaBackGradientEndColor,FontSizeAxisX:i,X_Range_Type:i,X_Tick_Type:i,X_Tick_Definition:i,X_Start_Interval1:i,X_Start_Interval2:i,X_Interval_Length:i,Y_Scale:i,Y_Total_Counts:i") { }
			public ChartsRow FindByID(int id) { return FindRow(id); }
			/// <summary>
			/// The 21 arguments must follow the spec's column order exactly, because AddRow assigns
			/// by position without checking names.
			/// </summary>
			public ChartsRow AddChartsRow(int ID, string Name, string Comment, int Type, string BackColor, string BackGradientEndColor, string Serie1Color, string Serie1BackGradientEndColor, string Serie2Color, string Serie2BackGradientEndColor, string AreaBackColor, string AreaBackGradientEndColor, int FontSizeAxisX, int X_Range_Type, int X_Tick_Type, int X_Tick_Definition, int X_Start_Interval1, int X_Start_Interval2, int X_Interval_Length, int Y_Scale, int Y_Total_Counts)
			{
				return AddRow(ID, Name, Comment, Type, BackColor, BackGradientEndColor, Serie1Color, Serie1BackGradientEndColor, Serie2Color, Serie2BackGradientEndColor, AreaBackColor, AreaBackGradientEndColor, FontSizeAxisX, X_Range_Type, X_Tick_Type, X_Tick_Definition, X_Start_Interval1, X_Start_Interval2, X_Interval_Length, Y_Scale, Y_Total_Counts);
			}
		}

		public class ChartsRow : TypedRow
		{
			internal ChartsRow(DataRowBuilder rb) : base(rb) { }
			public string Name { get { return Get<string>("Name"); } set { Set("Name", value); } }
		}
	}
}
