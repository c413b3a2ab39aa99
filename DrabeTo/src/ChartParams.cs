/*
 * Edits one saved chart, mChart, which LoadControl reads from a fresh General. LoadControl must
 * run before the other methods, because they all use mChart and mConfig; it reads
 * DisplayClusterOnly and Interval, and the dialog's fill methods use DataBusiness. Without the
 * dialog, ChangeDurationDays and a set Interval rewrite only the unit and the duration. With the
 * dialog, a kind choice cascades: KindChanged fills the item combos, their selection refills the
 * variables, and the first variable refills the ticked list. ReadControls writes the inputs back,
 * and ApplyGraphic saves and redraws the matching chart view.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Configurations;
using Languages;
using LogMessages;
using PeCoGraphDataBusinessLayer;

namespace DrabeTo
{
	/// <summary>
	/// Chart parameters: the chart kind and its inputs, kept in General.LastChart (LastClustering in
	/// the trend view). Shown from the chart view's toolbar, or hidden by the zoom, detail level and
	/// TODAY buttons, which load the saved chart, change it and apply it. Applying saves the chart
	/// and redraws the owner's MainGraphic, which ends in its VChartApply.
	/// </summary>
	public class ChartParams : Form
	{
		private PeCoGraphDataBusiness mdataBusiness;
		/// <summary>
		/// When true, the chart is LastClustering, only chart id 6 is offered and only the months
		/// unit is listed.
		/// </summary>
		private bool mblDisplayClusterOnly;
		/// <summary>
		/// Set only by the Interval setter, so LoadControl converts the duration only when a detail
		/// level was actually given.
		/// </summary>
		private bool mblInterval;
		private TypePieChartInterval mInterval;
		private General mConfig;
		private ConfLastChart mChart;
		/// <summary>
		/// Set by BuildControls. Without it, ApplyGraphic on a hidden form would read controls that
		/// were never created.
		/// </summary>
		private bool mblShown;

		private ComboBox cmbType, cmbItem1, cmbVariable1, cmbItem2, cmbVariable2, cmbUnit, cmbDayOfWeek;
		private CheckedListBox clbItems;
		private DateTimePicker dtpStart1, dtpStart2, dtpEnd;
		private NumericUpDown nudDuration, nudHFrom, nudHTo;
		private CheckBox chkByCalendar;

		public PeCoGraphDataBusiness DataBusiness { set { mdataBusiness = value; } }
		public bool DisplayClusterOnly { set { mblDisplayClusterOnly = value; } }
		/// <summary>Detail level to draw with; the duration is converted to keep the same days.</summary>
		public TypePieChartInterval Interval { set { mInterval = value; mblInterval = true; } }

		/// <summary>Reads the saved chart; with blShow, also builds the form's controls from it.</summary>
		public void LoadControl(bool blShow)
		{
			mConfig = new General();
			mConfig.Load();
			mChart = mblDisplayClusterOnly ? mConfig.LastClustering : mConfig.LastChart;
			// The trend view's chart is never converted. Example: a saved Days chart with
			// NumDuration 14 gives SpanDays 14, and switching to Weeks then stores 14 / 7 = 2.
			if (mblInterval && !mblDisplayClusterOnly && mInterval != mChart.PieChartInterval)
				SetDuration(mInterval, SpanDays(mChart));
			if (blShow)
				BuildControls();
		}

		/// <summary>Shows the given number of days from the chart's start (zoom buttons).</summary>
		public void ChangeDurationDays(int days)
		{
			TypePieChartInterval unit = mChart.PieChartInterval;
			// One day always draws hours. Otherwise the saved unit is kept only where it fits:
			// hours up to 15 days, weeks from 7 days, months from 28 days; anything else becomes
			// days. For example, Weeks with 3 days gives Days and NumDuration 3, while Months with
			// 30 days stays Months with (30 + 15) / 30 = 1.
			if (days == 1)
				unit = TypePieChartInterval.Hours;
			else if (!((unit == TypePieChartInterval.Hours && days <= 15) || (unit == TypePieChartInterval.Weeks && days >= 7) || (unit == TypePieChartInterval.Months && days >= 28)))
				unit = TypePieChartInterval.Days;
			mChart.ByCalendar = false;
			SetDuration(unit, days);
		}

		/// <summary>Saves the chart and draws it in the owner's chart view.</summary>
		public void ApplyGraphic()
		{
			if (mblShown)
				ReadControls();
			mConfig.Save();
			MainGraphic mg = FindGraphic(Owner);
			if (mg != null)
				mg.ShowLastChart();
		}

		private MainGraphic FindGraphic(Control parent)
		{
			// Depth-first search of the owner's controls for the MainGraphic whose
			// DisplayClusterOnly matches this form's, so the chart view and the trend view each
			// take their own parameters. A non-matching MainGraphic is still searched inside. A
			// null owner or no match gives null, and then nothing is redrawn.
			if (parent == null)
				return null;
			foreach (Control c in parent.Controls)
			{
				MainGraphic mg = c as MainGraphic;
				if (mg == null || mg.DisplayClusterOnly != mblDisplayClusterOnly)
					mg = FindGraphic(c);
				if (mg != null)
					return mg;
			}
			return null;
		}

		/// <summary>Days from the start to the end that the saved duration gives (as LoadLastChart counts them).</summary>
		internal static int SpanDays(ConfLastChart c)
		{
			// The end is inclusive: the last unit ends a day or an hour before the next one
			// starts. From 15 Jan with Months 1, the end is 14 Feb, so 30 + 1 = 31 days. From
			// midnight with Hours 24, the end is 23:00 on the same date, giving 1. The Max keeps
			// at least 1 when NumDuration is 0 or less.
			DateTime to;
			switch (c.PieChartInterval)
			{
				case TypePieChartInterval.Hours: to = c.StartDate1.AddHours(c.NumDuration - 1); break;
				case TypePieChartInterval.Weeks: to = c.StartDate1.AddDays(c.NumDuration * 7 - 1); break;
				case TypePieChartInterval.Months: to = c.StartDate1.AddMonths(c.NumDuration).AddDays(-1); break;
				default: to = c.StartDate1.AddDays(c.NumDuration - 1); break;
			}
			return Math.Max(1, (to.Date - c.StartDate1.Date).Days + 1);
		}

		private void SetDuration(TypePieChartInterval unit, int days)
		{
			// Converts days into the unit's count. Hours take 24 per day, weeks are rounded down,
			// months are rounded to the nearest 30 days, and weeks and months are at least 1.
			// Example: 10 days gives 240 hours, 1 week, and 1 month, since (10 + 15) / 30 = 0 is
			// raised to 1.
			mChart.PieChartInterval = unit;
			mChart.NumDuration = unit == TypePieChartInterval.Hours ? 24 * days
				: unit == TypePieChartInterval.Weeks ? Math.Max(1, days / 7)
				: unit == TypePieChartInterval.Months ? Math.Max(1, (days + 15) / 30) : days;
		}

		#region Form

		private TypeOfChart Kind
		{
			// Chart ids are 1-based positions in ChartKinds. The loop in BuildControls adds only
			// ids within its length, so this index stays in range.
			get { return MainGraphic.ChartKinds[((TypeTupla)cmbType.SelectedItem).Id - 1]; }
		}

		/// <summary>
		/// Places a label and its control on a grid: two columns 330 pixels apart and rows 30
		/// apart. A CheckedListBox is made 82 pixels tall so it shows several items. The control is
		/// returned so the caller can cast and keep it.
		/// </summary>
		private Control Add(Control c, string label, int row, int col)
		{
			Label l = new Label();
			l.Text = label;
			l.SetBounds(10 + col * 330, 12 + row * 30, 110, 22);
			c.SetBounds(125 + col * 330, 10 + row * 30, 195, c is CheckedListBox ? 82 : 22);
			Controls.Add(l);
			Controls.Add(c);
			return c;
		}

		private void BuildControls()
		{
			mblShown = true;
			Text = Language.Messages["LBL_TTIP_CHANGECHARPARAMS"];
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = MinimizeBox = false;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new Size(665, 320);

			cmbType = (ComboBox)Add(NewCombo(), Language.Messages["LBL_TYPE"], 0, 0);
			cmbItem1 = (ComboBox)Add(NewCombo(), Language.Messages["LBL_SHOP"] + " 1", 1, 0);
			cmbVariable1 = (ComboBox)Add(NewCombo(), Language.Messages["LBL_VARIABLE"] + " 1", 2, 0);
			cmbItem2 = (ComboBox)Add(NewCombo(), Language.Messages["LBL_SHOP"] + " 2", 3, 0);
			cmbVariable2 = (ComboBox)Add(NewCombo(), Language.Messages["LBL_VARIABLE"] + " 2", 4, 0);
			clbItems = (CheckedListBox)Add(new CheckedListBox(), "", 5, 0);
			clbItems.CheckOnClick = true;
			dtpStart1 = (DateTimePicker)Add(NewDate(mChart.StartDate1), Language.Messages["LBL_INIT_DATE_FILTER"] + " 1", 0, 1);
			dtpStart2 = (DateTimePicker)Add(NewDate(mChart.StartDate2), Language.Messages["LBL_INIT_DATE_FILTER"] + " 2", 1, 1);
			nudDuration = (NumericUpDown)Add(NewNumber(1, 9999, mChart.NumDuration), Language.Messages["LBL_INTERVAL"], 2, 1);
			nudDuration.Width = 60;
			// The unit combo, the end date and the To hour sit beside the input of their own row,
			// so they are placed by hand instead of through Add.
			cmbUnit = NewCombo();
			cmbUnit.SetBounds(190 + 330, 70, 130, 22);
			Controls.Add(cmbUnit);
			chkByCalendar = (CheckBox)Add(new CheckBox(), Language.Messages["LBL_END_DATE_FILTER"], 3, 1);
			chkByCalendar.Width = 20;
			chkByCalendar.Checked = mChart.ByCalendar;
			dtpEnd = NewDate(mChart.EndDate1);
			dtpEnd.SetBounds(150 + 330, 100, 170, 22);
			Controls.Add(dtpEnd);
			nudHFrom = (NumericUpDown)Add(NewNumber(0, 23, mChart.HFrom), Language.Messages["LBL_AXISXHOURS"], 4, 1);
			nudHFrom.Width = 60;
			nudHTo = NewNumber(0, 23, mChart.HTo);
			nudHTo.SetBounds(190 + 330, 130, 60, 22);
			Controls.Add(nudHTo);
			cmbDayOfWeek = (ComboBox)Add(NewCombo(), Language.Messages["LBL_AXISXDAYS"], 5, 1);
			foreach (string day in new string[] { "MONDAY", "TUESDAY", "WEDNESDAY", "THURSDAY", "FRIDAY", "SATURDAY", "SUNDAY" })
				cmbDayOfWeek.Items.Add(Language.Messages["LBL_" + day]);
			// DefDayOfWeek is 1-based with Monday as 1, and is clamped into Monday to Sunday: 0
			// gives Monday and 9 gives Sunday.
			cmbDayOfWeek.SelectedIndex = Math.Min(6, Math.Max(0, mChart.DefDayOfWeek - 1));

			string[] keys = { "LBL_AXISXHOURS", "LBL_AXISXDAYS", "LBL_WEEKS", "LBL_MONTHS" };
			TypePieChartInterval[] units = { TypePieChartInterval.Hours, TypePieChartInterval.Days, TypePieChartInterval.Weeks, TypePieChartInterval.Months };
			// The trend view starts at index 3, lists only Months and selects it. Otherwise the
			// saved unit is selected, and when nothing matches, index 1 (Days) is chosen.
			for (int i = mblDisplayClusterOnly ? 3 : 0; i < units.Length; i++)
			{
				cmbUnit.Items.Add(new DetailLevelItems(Language.Messages[keys[i]], units[i]));
				if (units[i] == mChart.PieChartInterval || mblDisplayClusterOnly)
					cmbUnit.SelectedIndex = cmbUnit.Items.Count - 1;
			}
			if (cmbUnit.SelectedIndex < 0)
				cmbUnit.SelectedIndex = 1;

			Button btnOk = new Button(), btnCancel = new Button();
			btnOk.Text = Language.Messages["BTN_OK"];
			btnCancel.Text = Language.Messages["BTN_CANCEL"];
			btnOk.SetBounds(480, 285, 80, 25);
			btnCancel.SetBounds(570, 285, 80, 25);
			btnOk.Click += delegate
			{
				try
				{
					// The variables the kind uses are needed (a premises with none gives an empty list): the dialog stays open.
					ComboBox empty = cmbVariable1.Enabled && cmbVariable1.SelectedItem == null ? cmbVariable1 : cmbVariable2.Enabled && cmbVariable2.SelectedItem == null ? cmbVariable2 : null;
					if (empty != null)
					{
						MisarelMessages.MsgError.DisplayExclamation(Language.Messages["ERR_MSGBOXTEXT_EMPTY", Language.Messages["LBL_VARIABLE"] + (empty == cmbVariable1 ? " 1" : " 2")], Language.Messages["ERR_MSGBOXTITLE_INVALIDDATA"]);
						return;
					}
					// ApplyGraphic writes the form into the chart and saves it. If it throws, the
					// catch shows the error and the dialog stays open without a DialogResult.
					ApplyGraphic();
					DialogResult = DialogResult.OK;
				}
				catch (Exception ex)
				{
					MisarelMessages.MsgError.UnexpectedError("ChartParams", "ApplyGraphic", ex);
				}
			};
			btnCancel.DialogResult = DialogResult.Cancel;
			Controls.Add(btnOk);
			Controls.Add(btnCancel);
			AcceptButton = btnOk;
			CancelButton = btnCancel;

			// Id 6 is offered only in the trend view and every other id only in the chart view.
			// Ids past ChartKinds are skipped so Kind can index it, and the row whose kind equals
			// the saved TypeChart is selected.
			foreach (DataRow row in mdataBusiness.GetCharts(mblDisplayClusterOnly))
			{
				int id = Convert.ToInt32(row["ID"]);
				if ((id == 6) == mblDisplayClusterOnly && id <= MainGraphic.ChartKinds.Length)
				{
					cmbType.Items.Add(new TypeTupla(row["Name"].ToString(), id));
					if (MainGraphic.ChartKinds[id - 1] == mChart.TypeChart)
						cmbType.SelectedIndex = cmbType.Items.Count - 1;
				}
			}
			cmbItem1.SelectedIndexChanged += delegate { FillVariables(cmbItem1, cmbVariable1, true); };
			cmbItem2.SelectedIndexChanged += delegate { FillVariables(cmbItem2, cmbVariable2, false); };
			// In ManyGroups, cmbItem1 is disabled, so the group list is rebuilt when the variable
			// changes instead.
			cmbVariable1.SelectedIndexChanged += delegate { if (Kind == TypeOfChart.ManyGroups) FillItems(); };
			cmbType.SelectedIndexChanged += delegate { KindChanged(); };
			// The handlers are attached only after the type list is filled, so the selection made
			// while filling fires nothing. KindChanged then runs once: through the handler when no
			// saved kind matched and the first one is chosen, or by a direct call when the saved
			// kind is already selected.
			if (cmbType.SelectedIndex < 0 && cmbType.Items.Count > 0)
				cmbType.SelectedIndex = 0;
			else if (cmbType.Items.Count > 0)
				KindChanged();
		}

		private ComboBox NewCombo()
		{
			ComboBox c = new ComboBox();
			c.DropDownStyle = ComboBoxStyle.DropDownList;
			return c;
		}

		private DateTimePicker NewDate(DateTime value)
		{
			DateTimePicker d = new DateTimePicker();
			d.Format = DateTimePickerFormat.Short;
			d.Value = value.Date;
			return d;
		}

		private NumericUpDown NewNumber(int min, int max, int value)
		{
			NumericUpDown n = new NumericUpDown();
			n.Minimum = min;
			n.Maximum = max;
			n.Value = Math.Min(max, Math.Max(min, value));
			return n;
		}

		/// <summary>Enables the inputs that the chosen kind uses and fills its lists from the saved chart.</summary>
		private void KindChanged()
		{
			TypeOfChart kind = Kind;
			bool many = kind == TypeOfChart.ManyShops || kind == TypeOfChart.Many_Variables || kind == TypeOfChart.ManyGroups;
			cmbItem1.Enabled = kind != TypeOfChart.ManyGroups;
			cmbItem2.Enabled = cmbVariable2.Enabled = kind == TypeOfChart.Counter_Comparison2Counters;
			cmbVariable1.Enabled = kind != TypeOfChart.Many_Variables;
			clbItems.Enabled = many;
			dtpStart2.Enabled = kind == TypeOfChart.Counter_Comparison2Periods;
			cmbDayOfWeek.Enabled = kind == TypeOfChart.Counter_EvaluationDayOfWeek;

			// Encodes the saved item in the combos' ids, with shops positive and groups negative.
			// ManyShops stores a group, so Group1Group 4 selects id -4. Many_Variables takes its
			// sign from IsPremises, and the other kinds mark a group with a negative
			// Count1Variable.
			int selected = kind == TypeOfChart.ManyShops ? -mChart.Group1Group
				: kind == TypeOfChart.Many_Variables ? (mChart.IsPremises ? 1 : -1) * mChart.ItemVariable
				: (mChart.Count1Variable < 0 ? -1 : 1) * mChart.Count1Shop;
			// ManyShops lists only groups, Clustering only shops, and the other kinds list both.
			// The selection made in FillItemList fires SelectedIndexChanged, which refills the
			// variables.
			FillItemList(cmbItem1, kind != TypeOfChart.ManyShops, kind != TypeOfChart.Clustering, selected);
			FillItemList(cmbItem2, true, true, (mChart.Count2Variable < 0 ? -1 : 1) * mChart.Count2Shop);
			// This direct call runs after the selection above, so it replaces the list with the
			// variables of every shop.
			if (kind == TypeOfChart.ManyGroups)
				FillVariables(null, cmbVariable1, true);
		}

		/// <summary>Shops (positive ids) and groups (negative ids).</summary>
		private void FillItemList(ComboBox cmb, bool shops, bool groups, int selected)
		{
			cmb.Items.Clear();
			if (shops)
				foreach (DataRow row in mdataBusiness.GetShops())
					cmb.Items.Add(new TypeTupla(row["Nombre"].ToString(), Convert.ToInt32(row["IdTienda"])));
			if (groups)
				foreach (DataRow row in mdataBusiness.GetGroups())
					cmb.Items.Add(new TypeTupla(Language.Messages["LBL_GROUP"] + " - " + row["Nombre"], -Convert.ToInt32(row["IdGrupo"])));
			// Group ids are negated so one int can tell a shop from a group. The saved id is
			// selected if present, otherwise the first item.
			foreach (TypeTupla t in cmb.Items)
				if (t.Id == selected)
					cmb.SelectedItem = t;
			if (cmb.SelectedIndex < 0 && cmb.Items.Count > 0)
				cmb.SelectedIndex = 0;
		}

		/// <summary>The shops of a list item: the shop itself, a group's shops, or every shop.</summary>
		private DataRow[] ShopsOf(ComboBox cmb)
		{
			// No combo or no selection, as in ManyGroups, stands for every shop.
			if (cmb == null || cmb.SelectedItem == null)
				return mdataBusiness.GetShops();
			int id = ((TypeTupla)cmb.SelectedItem).Id;
			return id > 0 ? new DataRow[] { mdataBusiness.GetShop(id) } : mdataBusiness.GetShopsGroup(-id);
		}

		/// <summary>A shop's variables (by id), or the variable names of a group's or all shops (id -1).</summary>
		private void FillVariables(ComboBox cmbItem, ComboBox cmbVariable, bool first)
		{
			cmbVariable.Items.Clear();
			// A single shop lists its variables under their own ids. For a group or all shops,
			// variables are merged by name, keeping the first of each, with id -1 so that Counters
			// later looks the name up in every shop.
			bool shop = cmbItem != null && cmbItem.SelectedItem != null && ((TypeTupla)cmbItem.SelectedItem).Id > 0;
			ArrayList names = new ArrayList();
			foreach (DataRow shopRow in ShopsOf(cmbItem))
				foreach (DataRow row in mdataBusiness.GetVariablesShop(Convert.ToInt32(shopRow["IdTienda"])))
					if (shop || !names.Contains(row["Nombre"]))
					{
						names.Add(row["Nombre"]);
						cmbVariable.Items.Add(new TypeTupla(row["Nombre"].ToString(), shop ? Convert.ToInt32(row["IdVariable"]) : -1));
					}
			// The saved variable is matched by name. The chart keeps a name for the many-item
			// kinds and for group choices, and otherwise a variable id that is turned into its
			// name; Count1Variable -1, for example, selects Group1Variable.
			string saved = first ? (mChart.TypeChart == TypeOfChart.ManyShops || mChart.TypeChart == TypeOfChart.ManyGroups || mChart.Count1Variable < 0 ? mChart.Group1Variable : mdataBusiness.GetVariableName(mChart.Count1Variable))
				: (mChart.Count2Variable < 0 ? mChart.Group2Variable : mdataBusiness.GetVariableName(mChart.Count2Variable));
			foreach (TypeTupla t in cmbVariable.Items)
				if (t.Name == saved)
					cmbVariable.SelectedItem = t;
			if (cmbVariable.SelectedIndex < 0 && cmbVariable.Items.Count > 0)
				cmbVariable.SelectedIndex = 0;
			// Only the first item and variable pair feeds the ticked list.
			if (first)
				FillItems();
		}

		/// <summary>The items of the many-items kinds: a group's shops, a shop's variables, or the groups.</summary>
		private void FillItems()
		{
			clbItems.Items.Clear();
			TypeOfChart kind = Kind;
			if (kind == TypeOfChart.ManyShops)
				foreach (DataRow row in ShopsOf(cmbItem1))
					clbItems.Items.Add(new TypeTupla(row["Nombre"].ToString(), Convert.ToInt32(row["IdTienda"])), Saved(row["IdTienda"].ToString()));
			else if (kind == TypeOfChart.ManyGroups)
				foreach (DataRow row in mdataBusiness.GetGroups())
					clbItems.Items.Add(new TypeTupla(row["Nombre"].ToString(), Convert.ToInt32(row["IdGrupo"])), Saved(row["IdGrupo"].ToString()));
			else if (kind == TypeOfChart.Many_Variables)
				foreach (DataRow shopRow in ShopsOf(cmbItem1))
					foreach (DataRow row in mdataBusiness.GetVariablesShop(Convert.ToInt32(shopRow["IdTienda"])))
						clbItems.Items.Add(new TypeTupla(shopRow["Nombre"] + "." + row["Nombre"], Convert.ToInt32(row["IdVariable"])), Saved(shopRow["IdTienda"] + "." + row["IdVariable"]));
			// A list that holds none of the saved chart's items ticks them all. Mono may leave a box
			// as it was painted before its tick: the list is painted again.
			if (clbItems.CheckedItems.Count == 0)
				for (int i = 0; i < clbItems.Items.Count; i++)
					clbItems.SetItemChecked(i, true);
			clbItems.Invalidate();
		}

		/// <summary>Whether the saved chart, of the chosen kind, holds the item of this key (its keys: shop, "shop.variable", "group.shop").</summary>
		private bool Saved(string key)
		{
			// Keys are compared by prefix at a dot boundary, so key "3" matches "3" and "3.12" but
			// not "31.2". Only a saved chart of the same kind counts, so changing the kind leaves
			// nothing found and FillItems ticks every item.
			if (mChart.TypeChart == Kind)
				foreach (DictionaryEntry e in mChart.arrlCountersGroup)
					if ((e.Key + ".").StartsWith(key + "."))
						return true;
			return false;
		}

		/// <summary>The counters of a shop's variable (id), or of the variable of that name in the given shops.</summary>
		private ArrayList Counters(TypeTupla variable, DataRow[] shops)
		{
			// Id -1 marks a variable merged by name. Its id is looked up in each given shop and
			// their counters are joined, so a two-shop group returns the counters of both shops'
			// variables of that name.
			if (variable.Id >= 0)
				return mdataBusiness.GetCountersVariable(variable.Id);
			ArrayList counters = new ArrayList();
			foreach (DataRow shop in shops)
				counters.AddRange(mdataBusiness.GetCountersVariable(mdataBusiness.GetIdVariableShop(Convert.ToInt32(shop["IdTienda"]), variable.Name)));
			return counters;
		}

		/// <summary>Writes the form's inputs into the chart.</summary>
		private void ReadControls()
		{
			TypeOfChart kind = Kind;
			mChart.TypeChart = kind;
			TypeTupla item1 = (TypeTupla)cmbItem1.SelectedItem, var1 = (TypeTupla)cmbVariable1.SelectedItem;
			// Reset first so the many-item kinds, which do not set it, leave it marking a name
			// choice, and FillVariables then reads Group1Variable.
			mChart.Count1Variable = -1;
			if (var1 != null)
				mChart.Group1Variable = var1.Name;
			// Rebuilt from the ticked items. Its keys are a shop id, "group.shop" or
			// "shop.variable", the forms that Saved looks for.
			mChart.arrlCountersGroup = new ArrayList();
			if (kind == TypeOfChart.ManyShops)
			{
				mChart.Group1Group = -item1.Id;
				foreach (TypeTupla shop in clbItems.CheckedItems)
					mChart.arrlCountersGroup.Add(new DictionaryEntry(shop.Id, Counters(new TypeTupla(var1.Name, -1), new DataRow[] { mdataBusiness.GetShop(shop.Id) })));
			}
			else if (kind == TypeOfChart.ManyGroups)
			{
				foreach (TypeTupla group in clbItems.CheckedItems)
					foreach (DataRow shop in mdataBusiness.GetShopsGroup(group.Id))
						mChart.arrlCountersGroup.Add(new DictionaryEntry(group.Id + "." + shop["IdTienda"], Counters(new TypeTupla(var1.Name, -1), new DataRow[] { shop })));
			}
			else if (kind == TypeOfChart.Many_Variables)
			{
				// IsPremises keeps the sign of the item id and ItemVariable its size, which
				// KindChanged combines back into the signed id.
				mChart.IsPremises = item1.Id > 0;
				mChart.ItemVariable = Math.Abs(item1.Id);
				foreach (TypeTupla variable in clbItems.CheckedItems)
					mChart.arrlCountersGroup.Add(new DictionaryEntry(mdataBusiness.GetVariable(variable.Id)["IdTienda"] + "." + variable.Id, mdataBusiness.GetCountersVariable(variable.Id)));
			}
			else
			{
				// The shop or group is stored as a positive number, and a group is marked by
				// Count1Variable -1 from the merged variable. For example, group -4 stores
				// Count1Shop 4 and Count1Variable -1, which KindChanged turns back into -4.
				mChart.Count1Shop = Math.Abs(item1.Id);
				mChart.Count1Variable = var1.Id;
				mChart.arrlCountersVariable1 = Counters(var1, ShopsOf(cmbItem1));
				if (kind == TypeOfChart.Counter_Comparison2Counters)
				{
					TypeTupla item2 = (TypeTupla)cmbItem2.SelectedItem, var2 = (TypeTupla)cmbVariable2.SelectedItem;
					mChart.Count2Shop = Math.Abs(item2.Id);
					mChart.Count2Variable = var2.Id;
					mChart.Group2Variable = var2.Name;
					mChart.arrlCountersVariable2 = Counters(var2, ShopsOf(cmbItem2));
				}
			}
			mChart.StartDate1 = dtpStart1.Value.Date;
			mChart.StartDate2 = dtpStart2.Value.Date;
			mChart.ByCalendar = chkByCalendar.Checked;
			mChart.EndDate1 = dtpEnd.Value.Date;
			mChart.NumDuration = (int)nudDuration.Value;
			// The day-of-week kind without an end date always goes by weeks, whatever unit is
			// chosen.
			mChart.PieChartInterval = kind == TypeOfChart.Counter_EvaluationDayOfWeek && !mChart.ByCalendar ? TypePieChartInterval.Weeks : ((DetailLevelItems)cmbUnit.SelectedItem).Interval;
			mChart.HFrom = (int)MainOptions.GetValue(nudHFrom);
			mChart.HTo = (int)MainOptions.GetValue(nudHTo);
			// Stored 1-based, matching the read in BuildControls.
			mChart.DefDayOfWeek = cmbDayOfWeek.SelectedIndex + 1;
		}

		#endregion
	}
}
