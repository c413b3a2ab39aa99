/*
 * Declares the old product's tables with TypedTable's column specs so that SqliteStore.Fill can
 * copy them out of an old database file; tables the file lacks stay empty, and columns it lacks
 * keep their defaults (DBNull, or false for bool columns). No column carries the '+' flag, so ids
 * are read as stored and never renumbered. Two constraint-free relations join node groups to nodes
 * through RNodeGroup_Node, whose rows reach both sides. Text columns read through Row.Text, while
 * int and bool getters cast directly.
 */
using System.Data;
using PeCoGraphDataAccessLayer;

namespace PeCoGraphDataAccessOldLayer
{
	/// <summary>
	/// The tables of the old product's database that the import reads. Its texts read "" where
	/// the database holds none.
	/// </summary>
	public class PeCoGraphDataSetOld : DataSet
	{
		public NodeDataTable Node { get; private set; }
		public NodeGroupDataTable NodeGroup { get; private set; }
		public RNodeGroup_NodeDataTable RNodeGroup_Node { get; private set; }
		public MultisiteDataTable Multisite { get; private set; }
		public GlobalVariablesDataTable GlobalVariables { get; private set; }
		public CalculateCountDataTable CalculateCount { get; private set; }
		public ScheduleDataTable Schedule { get; private set; }

		public PeCoGraphDataSetOld()
		{
			DataSetName = "PeCoGraphDataSetOld";
			Tables.Add(Node = new NodeDataTable());
			Tables.Add(NodeGroup = new NodeGroupDataTable());
			Tables.Add(RNodeGroup_Node = new RNodeGroup_NodeDataTable());
			Tables.Add(Multisite = new MultisiteDataTable());
			Tables.Add(GlobalVariables = new GlobalVariablesDataTable());
			Tables.Add(CalculateCount = new CalculateCountDataTable());
			Tables.Add(Schedule = new ScheduleDataTable());
			// Named by hand in Parent_Child form, the names that GetRNodeGroup_NodeRows and
			// NodeRow repeat; false creates no constraints, so link rows load even when the group
			// or node they name is absent.
			Relations.Add("NodeGroup_RNodeGroup_Node", NodeGroup.Columns["ID"], RNodeGroup_Node.Columns["IdNodeGroup"], false);
			Relations.Add("Node_RNodeGroup_Node", Node.Columns["ID"], RNodeGroup_Node.Columns["IdNode"], false);
		}

		public class Row : TypedRow
		{
			protected internal Row(DataRowBuilder rb) : base(rb) { }
			/// <summary>
			/// The as cast turns DBNull into null, which then becomes an empty string; meant for
			/// string columns only.
			/// </summary>
			protected string Text(string col) { return this[col] as string ?? ""; }
		}

		public class NodeDataTable : TypedTable<NodeRow>
		{
			/// <summary>
			/// ID is a plain key, not an identity, so rows keep the old database's ids;
			/// IpAddrDefault is the only other int column.
			/// </summary>
			public NodeDataTable() : base("Node", "ID:i*,Name,Address,City,ZIP,State,Comment,UserName,Pass,LastDownloadDefine,IpAddr1,IpAddr2,IpAddr3,IpAddrDefault:i") { }
		}

		public class NodeRow : Row
		{
			internal NodeRow(DataRowBuilder rb) : base(rb) { }
			/// <summary>
			/// No null fallback here: an ID or IpAddrDefault holding NULL throws
			/// InvalidCastException, unlike the Text properties.
			/// </summary>
			public int ID { get { return Get<int>("ID"); } }
			public string Name { get { return Text("Name"); } }
			public string Address { get { return Text("Address"); } }
			public string City { get { return Text("City"); } }
			public string ZIP { get { return Text("ZIP"); } }
			public string State { get { return Text("State"); } }
			public string Comment { get { return Text("Comment"); } }
			public string UserName { get { return Text("UserName"); } }
			public string Pass { get { return Text("Pass"); } }
			public string LastDownloadDefine { get { return Text("LastDownloadDefine"); } }
			public string IpAddr1 { get { return Text("IpAddr1"); } }
			public string IpAddr2 { get { return Text("IpAddr2"); } }
			public string IpAddr3 { get { return Text("IpAddr3"); } }
			public int IpAddrDefault { get { return Get<int>("IpAddrDefault"); } }
		}

		public class NodeGroupDataTable : TypedTable<NodeGroupRow>
		{
			/// <summary>
			/// AllNodes reads false when the file has no such column.
			/// </summary>
			public NodeGroupDataTable() : base("NodeGroup", "ID:i*,Name,Comment,AllNodes:b") { }
		}

		public class NodeGroupRow : Row
		{
			internal NodeGroupRow(DataRowBuilder rb) : base(rb) { }
			public string Name { get { return Text("Name"); } }
			public string Comment { get { return Text("Comment"); } }
			public bool AllNodes { get { return Get<bool>("AllNodes"); } }
			/// <summary>
			/// Rows whose IdNodeGroup equals this group's ID; an empty array when the group has no
			/// members.
			/// </summary>
			public RNodeGroup_NodeRow[] GetRNodeGroup_NodeRows() { return Children<RNodeGroup_NodeRow>("NodeGroup_RNodeGroup_Node"); }
		}

		public class RNodeGroup_NodeDataTable : TypedTable<RNodeGroup_NodeRow>
		{
			/// <summary>
			/// Composite key: one row per group and node pair.
			/// </summary>
			public RNodeGroup_NodeDataTable() : base("RNodeGroup_Node", "IdNodeGroup:i*,IdNode:i*") { }
		}

		public class RNodeGroup_NodeRow : Row
		{
			internal RNodeGroup_NodeRow(DataRowBuilder rb) : base(rb) { }
			/// <summary>
			/// Null when IdNode matches no Node row.
			/// </summary>
			public NodeRow NodeRow { get { return (NodeRow)GetParentRow("Node_RNodeGroup_Node"); } }
		}

		public class MultisiteDataTable : TypedTable<MultisiteRow>
		{
			/// <summary>
			/// Filled only when the file holds a Multisite table; otherwise it stays empty, which
			/// ExistMultisite lets a caller check.
			/// </summary>
			public MultisiteDataTable() : base("Multisite", "ID:i*,Name") { }
		}

		public class MultisiteRow : Row
		{
			internal MultisiteRow(DataRowBuilder rb) : base(rb) { }
			public int ID { get { return Get<int>("ID"); } }
			public string Name { get { return Text("Name"); } }
		}

		public class GlobalVariablesDataTable : TypedTable<GlobalVariablesRow>
		{
			/// <summary>
			/// No key flag on any column, so the primary key is empty: duplicate rows load as they
			/// are and there is no lookup. The ten IDNode and ten IDCalculateCount columns are all
			/// ints.
			/// </summary>
			public GlobalVariablesDataTable() : base("GlobalVariables", "IdMultisite:i,Name,Ratio:i,IDNode01:i,IDNode02:i,IDNode03:i,IDNode04:i,IDNode05:i,IDNode06:i,IDNode07:i,IDNode08:i,IDNode09:i,IDNode10:i,IDCalculateCount01:i,IDCalculateCount02:i,IDCalculateCount03:i,IDCalculateCount04:i,IDCalculateCount05:i,IDCalculateCount06:i,IDCalculateCount07:i,IDCalculateCount08:i,IDCalculateCount09:i,IDCalculateCount10:i") { }
		}

		public class GlobalVariablesRow : Row
		{
			internal GlobalVariablesRow(DataRowBuilder rb) : base(rb) { }
			public string Name { get { return Text("Name"); } }
			/// <summary>
			/// These int getters throw InvalidCastException on a NULL cell, so each slot read must
			/// hold a number.
			/// </summary>
			public int Ratio { get { return Get<int>("Ratio"); } }
			public int IDNode01 { get { return Get<int>("IDNode01"); } }
			public int IDNode02 { get { return Get<int>("IDNode02"); } }
			public int IDNode03 { get { return Get<int>("IDNode03"); } }
			public int IDNode04 { get { return Get<int>("IDNode04"); } }
			public int IDNode05 { get { return Get<int>("IDNode05"); } }
			public int IDNode06 { get { return Get<int>("IDNode06"); } }
			public int IDNode07 { get { return Get<int>("IDNode07"); } }
			public int IDNode08 { get { return Get<int>("IDNode08"); } }
			public int IDNode09 { get { return Get<int>("IDNode09"); } }
			public int IDNode10 { get { return Get<int>("IDNode10"); } }
			public int IDCalculateCount01 { get { return Get<int>("IDCalculateCount01"); } }
			public int IDCalculateCount02 { get { return Get<int>("IDCalculateCount02"); } }
			public int IDCalculateCount03 { get { return Get<int>("IDCalculateCount03"); } }
			public int IDCalculateCount04 { get { return Get<int>("IDCalculateCount04"); } }
			public int IDCalculateCount05 { get { return Get<int>("IDCalculateCount05"); } }
			public int IDCalculateCount06 { get { return Get<int>("IDCalculateCount06"); } }
			public int IDCalculateCount07 { get { return Get<int>("IDCalculateCount07"); } }
			public int IDCalculateCount08 { get { return Get<int>("IDCalculateCount08"); } }
			public int IDCalculateCount09 { get { return Get<int>("IDCalculateCount09"); } }
			public int IDCalculateCount10 { get { return Get<int>("IDCalculateCount10"); } }
		}

		public class CalculateCountDataTable : TypedTable<CalculateCountRow>
		{
			/// <summary>
			/// Imported defaults to false when the file lacks the column.
			/// </summary>
			public CalculateCountDataTable() : base("CalculateCount", "ID:i*,IdNode:i,Name,PeCo1:i,PeCo2:i,PeCo3:i,PeCo4:i,PeCo5:i,PeCo6:i,Imported:b") { }
		}

		public class CalculateCountRow : Row
		{
			internal CalculateCountRow(DataRowBuilder rb) : base(rb) { }
			public string Name { get { return Text("Name"); } }
			public int PeCo1 { get { return Get<int>("PeCo1"); } }
			public int PeCo2 { get { return Get<int>("PeCo2"); } }
			public int PeCo3 { get { return Get<int>("PeCo3"); } }
			public int PeCo4 { get { return Get<int>("PeCo4"); } }
			public int PeCo5 { get { return Get<int>("PeCo5"); } }
			public int PeCo6 { get { return Get<int>("PeCo6"); } }
			public bool Imported { get { return Get<bool>("Imported"); } }
		}

		public class ScheduleDataTable : TypedTable<ScheduleRow>
		{
			/// <summary>
			/// No key columns either, so rows stay in the order the reader returns them; the three
			/// manual fields are text and read as an empty string when NULL.
			/// </summary>
			public ScheduleDataTable() : base("Schedule", "iData:i,IdNode:i,IdGroup:i,NodeManual,GroupManual,DateLastRunManual") { }
		}

		public class ScheduleRow : Row
		{
			internal ScheduleRow(DataRowBuilder rb) : base(rb) { }
			public int iData { get { return Get<int>("iData"); } }
			public int IdNode { get { return Get<int>("IdNode"); } }
			public int IdGroup { get { return Get<int>("IdGroup"); } }
			public string NodeManual { get { return Text("NodeManual"); } }
			public string GroupManual { get { return Text("GroupManual"); } }
			public string DateLastRunManual { get { return Text("DateLastRunManual"); } }
		}
	}
}
