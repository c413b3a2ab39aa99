using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace CustomUIControls
{
	public delegate object AspectGetterDelegate(object rowObject);
	public delegate string CellToolTipGetterDelegate(OLVColumn column, object modelObject);

	/// <summary>
	/// A details ListView that shows a list of objects: each OLVColumn shows one aspect of a row object.
	/// Rows are sorted by a column (a click on a header sorts by it, and sorts again the other way) and,
	/// with ShowGroups, grouped by that column's values. While Filtered, a right click on a column gives a
	/// menu with that column's filter text (rows whose value does not contain it are hidden), IgnoreCase and
	/// a clear of all filters.
	/// </summary>
	public class ObjectListView : ListView, System.ComponentModel.ISupportInitialize
	{
		IList objects = new ArrayList();
		OLVColumn sortColumn;
		SortOrder sortOrder;
		bool filtered;
		Dictionary<OLVColumn, string> filters = new Dictionary<OLVColumn, string>();
		ContextMenuStrip filterMenu = new ContextMenuStrip();
		ToolStripTextBox filterBox = new ToolStripTextBox();
		ToolStripMenuItem ignoreItem = new ToolStripMenuItem(), clearItem = new ToolStripMenuItem();
		OLVColumn menuColumn;
		ToolTip toolTip = new ToolTip();
		string tipShown;

		public ObjectListView()
		{
			View = View.Details;
			AllColumns = new List<OLVColumn>();
			AlternateRowBackColor = Color.FromArgb(235, 242, 250);
			TextClear = "Clear filters";
			TextIgnore = "Ignore case";
			filterMenu.Items.AddRange(new ToolStripItem[] { filterBox, ignoreItem, clearItem });
			filterMenu.Opening += delegate(object s, System.ComponentModel.CancelEventArgs e)
			{
				menuColumn = ColumnAt(PointToClient(Cursor.Position).X);
				e.Cancel = menuColumn == null;
				string text;
				filterBox.Text = menuColumn != null && filters.TryGetValue(menuColumn, out text) ? text : "";
				ignoreItem.Text = TextIgnore;
				ignoreItem.Checked = IgnoreCase;
				clearItem.Text = TextClear;
			};
			filterBox.TextChanged += delegate
			{
				string old;
				if (menuColumn == null || (filters.TryGetValue(menuColumn, out old) ? old : "") == filterBox.Text)
					return;
				filters[menuColumn] = filterBox.Text;
				BuildList();
			};
			ignoreItem.Click += delegate { IgnoreCase = !IgnoreCase; BuildList(); };
			clearItem.Click += delegate { filters.Clear(); BuildList(); };
		}

		/// <summary>All the columns, shown or not.</summary>
		public List<OLVColumn> AllColumns { get; private set; }
		public CellToolTipGetterDelegate CellToolTipGetter { get; set; }
		public bool IgnoreCase { get; set; }
		public string TextClear { get; set; }
		public string TextIgnore { get; set; }
		public bool ShowItemCountOnGroups { get; set; }
		/// <summary>Group header when ShowItemCountOnGroups: {0} the group's value, {1} its row count.</summary>
		public string GroupWithItemCountFormat { get; set; }
		public string GroupWithItemCountSingularFormat { get; set; }
		public bool SortGroupItemsByPrimaryColumn { get; set; }
		public bool UseAlternatingBackColors { get; set; }
		public Color AlternateRowBackColor { get; set; }
		/// <summary>Draws whole rows; null draws them plainly, the only way this list draws.</summary>
		public object ItemRenderer { get; set; }

		/// <summary>While true, the columns' filters hide the rows that do not match them.</summary>
		public bool Filtered
		{
			get { return filtered; }
			set
			{
				filtered = value;
				ContextMenuStrip = value ? filterMenu : null;
				BuildList();
			}
		}

		public OLVColumn GetColumn(int index)
		{
			return (OLVColumn)Columns[index];
		}

		public void SetObjects(IEnumerable rows)
		{
			objects = rows == null ? new ArrayList() : new ArrayList(rows.Cast<object>().ToList());
			BuildList();
		}

		public void Sort(OLVColumn column, SortOrder order)
		{
			sortColumn = column;
			sortOrder = order;
			// Items cleared from outside stay cleared until the next SetObjects, as in a ListView.
			if (Items.Count > 0)
				BuildList();
		}

		bool Matches(object row)
		{
			foreach (KeyValuePair<OLVColumn, string> f in filters)
				if (f.Value.Length > 0 && f.Key.GetStringValue(row).IndexOf(f.Value, IgnoreCase ? StringComparison.CurrentCultureIgnoreCase : StringComparison.CurrentCulture) < 0)
					return false;
			return true;
		}

		void BuildList()
		{
			IEnumerable<object> rows = objects.Cast<object>();
			if (filtered)
				rows = rows.Where(Matches);
			if (sortColumn != null && sortOrder != SortOrder.None)
				rows = sortOrder == SortOrder.Ascending ? rows.OrderBy(sortColumn.GetValue, Comparer<object>.Default) : rows.OrderByDescending(sortColumn.GetValue, Comparer<object>.Default);
			BeginUpdate();
			Items.Clear();
			Groups.Clear();
			OLVColumn first = Columns.Count > 0 ? Columns[0] as OLVColumn : null;
			MappedImageRenderer images = first == null ? null : first.Renderer as MappedImageRenderer;
			if (images != null)
				SmallImageList = images.ImageList;
			Dictionary<string, ListViewGroup> groups = new Dictionary<string, ListViewGroup>();
			List<ListViewItem> items = new List<ListViewItem>();
			foreach (object row in rows)
			{
				ListViewItem item = new ListViewItem();
				item.Tag = row;
				for (int i = 0; i < Columns.Count; i++)
				{
					OLVColumn column = Columns[i] as OLVColumn;
					string text = column == null ? "" : column.GetStringValue(row);
					if (i == 0)
						item.Text = images == null ? text : "";
					else
						item.SubItems.Add(text);
				}
				if (images != null)
					item.ImageIndex = images.IndexOf(first.GetValue(row));
				if (UseAlternatingBackColors && items.Count % 2 == 1)
					item.BackColor = AlternateRowBackColor;
				if (ShowGroups && sortColumn != null)
				{
					string key = sortColumn.GetStringValue(row);
					if (!groups.ContainsKey(key))
						Groups.Add(groups[key] = new ListViewGroup(key));
					item.Group = groups[key];
				}
				items.Add(item);
			}
			if (ShowItemCountOnGroups)
				foreach (ListViewGroup g in groups.Values)
					g.Header = string.Format(g.Items.Count == 1 ? GroupWithItemCountSingularFormat ?? "{0} ({1})" : GroupWithItemCountFormat ?? "{0} ({1})", g.Header, g.Items.Count);
			Items.AddRange(items.ToArray());
			EndUpdate();
		}

		OLVColumn ColumnAt(int x)
		{
			foreach (ColumnHeader c in Columns)
				if ((x -= c.Width) < 0)
					return c as OLVColumn;
			return null;
		}

		protected override void OnColumnClick(ColumnClickEventArgs e)
		{
			base.OnColumnClick(e);
			OLVColumn column = GetColumn(e.Column);
			Sort(column, column == sortColumn && sortOrder == SortOrder.Ascending ? SortOrder.Descending : SortOrder.Ascending);
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			if (CellToolTipGetter == null)
				return;
			ListViewHitTestInfo hit = HitTest(e.Location);
			string tip = hit.Item == null || hit.SubItem == null ? null : CellToolTipGetter(GetColumn(hit.Item.SubItems.IndexOf(hit.SubItem)), hit.Item.Tag);
			if (tip == tipShown)
				return;
			tipShown = tip;
			if (tip == null)
				toolTip.Hide(this);
			else
				toolTip.Show(tip, this, e.X + 12, e.Y + 18);
		}

		// The designer's BeginInit/EndInit around the setup: nothing waits for it.
		void System.ComponentModel.ISupportInitialize.BeginInit() { }
		void System.ComponentModel.ISupportInitialize.EndInit() { }

		// OwnerDraw asks for the rows to be drawn here: they are drawn plainly.
		protected override void OnDrawColumnHeader(DrawListViewColumnHeaderEventArgs e) { e.DrawDefault = true; }
		protected override void OnDrawItem(DrawListViewItemEventArgs e) { e.DrawDefault = true; }
		protected override void OnDrawSubItem(DrawListViewSubItemEventArgs e) { e.DrawDefault = true; }
	}

	/// <summary>
	/// A column of an ObjectListView: it shows the aspect AspectName of each row (a property of the row
	/// object), or what AspectGetter gives, written through AspectToStringFormat.
	/// </summary>
	public class OLVColumn : ColumnHeader
	{
		public string AspectName { get; set; }
		public string AspectToStringFormat { get; set; }
		public AspectGetterDelegate AspectGetter { get; set; }
		/// <summary>Draws the cells; a MappedImageRenderer of the first column shows each row's image there.</summary>
		public object Renderer { get; set; }

		public object GetValue(object row)
		{
			if (AspectGetter != null)
				return AspectGetter(row);
			PropertyInfo p = row == null || string.IsNullOrEmpty(AspectName) ? null : row.GetType().GetProperty(AspectName);
			return p == null ? null : p.GetValue(row, null);
		}

		public string GetStringValue(object row)
		{
			object value = GetValue(row);
			if (!string.IsNullOrEmpty(AspectToStringFormat))
				return string.Format(AspectToStringFormat, value);
			return value == null ? "" : value.ToString();
		}
	}

	/// <summary>
	/// An ObjectListView seen with rows of type T.
	/// </summary>
	public class TypedObjectListView<T>
	{
		ObjectListView listView;

		public TypedObjectListView(ObjectListView listView)
		{
			this.listView = listView;
		}

		/// <summary>Gives each column with an AspectName a getter that reads that property of T.</summary>
		public void GenerateAspectGetters()
		{
			foreach (OLVColumn column in listView.AllColumns)
			{
				PropertyInfo p = string.IsNullOrEmpty(column.AspectName) ? null : typeof(T).GetProperty(column.AspectName);
				if (p != null)
					column.AspectGetter = delegate(object row) { return p.GetValue(row, null); };
			}
		}
	}

	/// <summary>
	/// Shows an image for a value: built from pairs of value and image. The image's index is the
	/// position of its pair.
	/// </summary>
	public class MappedImageRenderer
	{
		List<object> keys = new List<object>();

		public MappedImageRenderer(object[] keysAndImages)
		{
			ImageList = new ImageList();
			ImageList.ColorDepth = ColorDepth.Depth32Bit;
			for (int i = 0; i + 1 < keysAndImages.Length; i += 2)
			{
				keys.Add(keysAndImages[i]);
				ImageList.Images.Add((Image)keysAndImages[i + 1]);
			}
		}

		public ImageList ImageList { get; private set; }

		public int IndexOf(object value)
		{
			return keys.IndexOf(value);
		}
	}
}
