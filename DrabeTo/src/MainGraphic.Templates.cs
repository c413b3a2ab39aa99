using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using Configurations;
using Dundas.Charting.WinControl;
using Languages;
using LogMessages;

namespace DrabeTo
{
	/// <summary>
	/// The chart view's styles (ChartTemplate_*, ChartSpl_*), toolbar state and the handlers that
	/// InitializeComponent wires: chart parameters, navigation, display toggles, live view, and the
	/// chart and template files.
	/// </summary>
	public partial class MainGraphic : UserControl
	{
		/// <summary>Chart kinds by the Charts table's ID - 1 (CreateDBCharts adds them in this order).</summary>
		internal static readonly TypeOfChart[] ChartKinds = { TypeOfChart.Counter_Evaluation, TypeOfChart.Counter_EvaluationDayOfWeek, TypeOfChart.Counter_Comparison2Periods,
			TypeOfChart.Counter_Comparison2Counters, TypeOfChart.ManyShops, TypeOfChart.Clustering, TypeOfChart.Many_Variables, TypeOfChart.ManyGroups };

		/// <summary>Draws the saved chart (LastChart, or LastClustering in the trend view).</summary>
		internal void ShowLastChart()
		{
			if (mblDisplayClusterOnly)
				LoadLastClustering();
			else
				LoadLastChart();
		}

		#region Templates

		/// <summary>Series kinds: lines or columns as chosen on the toolbar, or a pie.</summary>
		private void ChartTemplate_1(Chart chart, bool blPie)
		{
			ChartTemplate(chart, blPie ? SeriesChartType.Pie : mSChartType == SeriesChartType.StackedColumn ? SeriesChartType.StackedColumn : SeriesChartType.Line);
		}

		/// <summary>Many items as columns.</summary>
		private void ChartTemplate_3(Chart chart)
		{
			ChartTemplate(chart, SeriesChartType.StackedColumn);
		}

		/// <summary>Many items as a pie.</summary>
		private void ChartTemplate_4(Chart chart)
		{
			ChartTemplate(chart, SeriesChartType.Pie);
		}

		/// <summary>Sets both series' type and gives the chart its title and subtitle.</summary>
		private void ChartTemplate(Chart chart, SeriesChartType type)
		{
			chart.Series[0].Type = chart.Series[1].Type = type;
			chart.Series[1].Enabled = type != SeriesChartType.Pie;
			while (chart.Titles.Count < 2)
			{
				Title title = new Title();
				title.Font = new Font("Verdana", 9f);
				chart.Titles.Add(title);
			}
			chart.Titles[1].Text = "";
			tbtnChartType.Image = imglstToolBar.Images[type == SeriesChartType.StackedColumn ? "Columns" : "Lines"];
			tbtnChartType.ToolTipText = Language.Messages[type == SeriesChartType.StackedColumn ? "LBL_TTIP_COLUMNS" : "LBL_TTIP_LINES"];
		}

		// Chart styles by the Charts table's rules (UpdateChartParams): the chart's name is the
		// title, the series titles are the legend, and the X labels are turned by angle.
		private void ChartSpl_1(Chart chart, string name, string title, int angle) { ChartSpl(chart, name, title, null, angle); }
		private void ChartSpl_2(Chart chart, string name, string title, int angle) { ChartSpl(chart, name, title, null, angle); }
		private void ChartSpl_3(Chart chart, string name, string title, int angle) { ChartSpl(chart, name, title, null, angle); }
		private void ChartSpl_4(Chart chart, string name, string title, int angle) { ChartSpl(chart, name, title, null, angle); }
		private void ChartSpl_5(Chart chart, string name, string title1, string title2, int angle) { ChartSpl(chart, name, title1, title2, angle); }
		private void ChartSpl_6(Chart chart, string name, string title1, string title2, int angle) { ChartSpl(chart, name, title1, title2, angle); }
		private void ChartSpl_7(Chart chart, string name, string title1, string title2, int angle) { ChartSpl(chart, name, title1, title2, angle); }
		private void ChartSpl_8(Chart chart, string name, string title1, string title2, int angle) { ChartSpl(chart, name, title1, title2, angle); }
		private void ChartSpl_9(Chart chart, string name, string title1, string title2, int angle) { ChartSpl(chart, name, title1, title2, angle); }

		/// <summary>Many items: the title is the chart's name, the subtitle the series title.</summary>
		private void ChartSpl_10(Chart chart, string name, string title)
		{
			chart.Titles[0].Text = name;
			chart.Titles[1].Text = title;
		}

		private void ChartSpl_11(Chart chart, string name, string title)
		{
			ChartSpl_10(chart, name, title);
		}

		private void ChartSpl(Chart chart, string name, string title1, string title2, int angle)
		{
			chart.Titles[0].Text = name;
			chart.Series[0].Name = title1;
			chart.Series[1].Enabled = title2 != null;
			if (title2 != null)
				chart.Series[1].Name = title2;
			chart.Series[0].FontAngle = chart.Series[1].FontAngle = angle;
		}

		#endregion

		#region Toolbar

		/// <summary>Shows or hides the values over the points.</summary>
		private void ViewLabels(bool blView)
		{
			foreach (Series s in chartMain.Series)
				s.ShowLabelAsValue = blView;
		}

		private void ZoomOff()
		{
			chartMain.ChartAreas[0].AxisX.View.Size = double.NaN;
			chartMain.ChartAreas[0].CursorX.UserSelection = true;
			tbtnZoom.Visible = false;
		}

		/// <summary>The roundings of ratios (formats of RatioExternalCounter).</summary>
		private void FilltspcbxDecimals()
		{
			tcbxDecimals.Items.Clear();
			tcbxDecimals.Items.AddRange(new object[] { "0", "0.0", "0.00", "0.000" });
			tcbxDecimals.SelectedIndex = 2;
		}

		/// <summary>Zoom buttons and the detail level, for charts with a duration.</summary>
		private void EnableShortCuts(TypePieChartInterval interval, bool blEnable)
		{
			btnZoomView1Day.Visible = btnZoomView7Days.Visible = btnZoomView15Days.Visible = btnZoomView30Days.Visible =
				btnZoomView90Days.Visible = btnZoomView365Days.Visible = blEnable;
			cmbDetailLevel.Visible = blEnable && interval != TypePieChartInterval.Weekday;
		}

		/// <summary>The units of the chart's first shop, to look at one live.</summary>
		private void FillcbxLive(General config)
		{
			tcbxLive.Items.Clear();
			ConfLastChart c = mblDisplayClusterOnly ? config.LastClustering : config.LastChart;
			if (c.Count1Variable >= 0)
				foreach (DataRow unit in mdataBusiness.GetUnitsShop(c.Count1Shop))
					tcbxLive.Items.Add(new TypeTupla(unit["Nombre"].ToString(), Convert.ToInt32(unit["IdEquipo"])));
			if (tcbxLive.Items.Count > 0)
				tcbxLive.SelectedIndex = 0;
			tbtnLive.Enabled = tcbxLive.Items.Count > 0;
		}

		private void tbtnLive_Click(object sender, EventArgs e)
		{
			try
			{
				DataRow ip = tcbxLive.SelectedItem == null ? null : mdataBusiness.GetIPAddressByDefault(((TypeTupla)tcbxLive.SelectedItem).Id);
				if (ip != null)
					Process.Start("http://" + ip["DireccionIP"] + ":" + ip["Puerto"] + "/");
			}
			catch (Exception ex)
			{
				MisarelMessages.MsgError.UnexpectedError("MainGraphic", "tbtnLive_Click", ex);
			}
		}

		private void tcbxLive_SelectedIndexChanged(object sender, EventArgs e)
		{
			tbtnLive.Enabled = tcbxLive.SelectedItem != null;
		}

		private void tbtnTotal_Click(object sender, EventArgs e)
		{
			ViewLabels(tbtnTotal.Checked);
			SaveChart(delegate (ConfLastChart c) { c.GraphicLabels = tbtnTotal.Checked; }, false);
		}

		private void tbtnZoom_Click(object sender, EventArgs e)
		{
			ZoomOff();
			ShowScrollBar();
		}

		private void chartMain_AxisViewChanged(object sender, ViewEventArgs e)
		{
			tbtnZoom.Visible = true;
		}

		private void tcbxDecimals_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (mLoadControl && tcbxDecimals.Visible)
				RefreshControl();
		}

		/// <summary>Lines or columns.</summary>
		private void tbtnChartType_Click(object sender, EventArgs e)
		{
			mSChartType = mSChartType == SeriesChartType.StackedColumn ? SeriesChartType.Line : SeriesChartType.StackedColumn;
			ChartTemplate_1(chartMain, false);
			chartMain.Series[1].Enabled = chartMain.Series[1].Points.Count > 0;
			SaveChart(delegate (ConfLastChart c) { c.SerieChartType = mSChartType.ToString(); }, false);
		}

		/// <summary>Pie or columns, for many shops.</summary>
		private void tbtnChartTypeGroup_Click(object sender, EventArgs e)
		{
			mSChartType = mSChartType == SeriesChartType.Pie ? SeriesChartType.StackedColumn100 : SeriesChartType.Pie;
			SaveChart(delegate (ConfLastChart c) { c.SerieChartType = mSChartType.ToString(); }, true);
		}

		private void tbtnSelectChart_Click(object sender, EventArgs e)
		{
			try
			{
				frmChartParams = new ChartParams();
				frmChartParams.DataBusiness = mdataBusiness;
				frmChartParams.DisplayClusterOnly = mblDisplayClusterOnly;
				frmChartParams.LoadControl(true);
				frmChartParams.ShowDialog(ParentForm);
			}
			catch (Exception ex)
			{
				MisarelMessages.MsgError.UnexpectedError("MainGraphic", "tbtnSelectChart_Click", ex);
			}
			finally
			{
				frmChartParams = null;
			}
		}

		private void btnPrevInterval_Click(object sender, EventArgs e)
		{
			MoveInterval(-1);
		}

		private void btnNextInterval_Click(object sender, EventArgs e)
		{
			MoveInterval(1);
		}

		/// <summary>Moves the chart's dates by the length of the interval shown.</summary>
		private void MoveInterval(int sign)
		{
			int days = sign * ((mactualViewInterval.dtTo1.Date - mactualViewInterval.dtFrom1.Date).Days + 1);
			SaveChart(delegate (ConfLastChart c)
			{
				c.StartDate1 = c.StartDate1.AddDays(days);
				c.StartDate2 = c.StartDate2.AddDays(days);
				c.EndDate1 = c.EndDate1.AddDays(days);
			}, true);
		}

		private void MainGraphic_Leave(object sender, EventArgs e)
		{
			tlblLoading.Visible = false;
			Cursor = Cursors.Default;
		}

		/// <summary>Changes the saved chart and, with blRedraw, draws it again.</summary>
		private void SaveChart(Action<ConfLastChart> change, bool blRedraw)
		{
			General g = new General();
			if (!g.Load())
				return;
			change(mblDisplayClusterOnly ? g.LastClustering : g.LastChart);
			g.Save();
			if (blRedraw)
				RefreshControl();
		}

		#endregion

		#region Chart files and templates

		private void mnuItExportToFile_Click(object sender, EventArgs e)
		{
			ExportToFile("");
		}

		private string FileDialog(FileDialog dialog)
		{
			dialog.Filter = "XML (*.xml)|*.xml";
			dialog.RestoreDirectory = true;
			return dialog.ShowDialog() == DialogResult.OK ? dialog.FileName : null;
		}

		/// <summary>Saves the chart with its shops and variables to a file.</summary>
		private void mnuItSave_Click(object sender, EventArgs e)
		{
			string file = FileDialog(new SaveFileDialog());
			General g = new General();
			if (file != null && g.Load())
				using (XmlTextWriter w = new XmlTextWriter(file, Encoding.UTF8))
				{
					w.WriteStartElement("configuration");
					g.SetLastChart(w);
					w.WriteEndElement();
				}
		}

		private void mnuItOpen_Click(object sender, EventArgs e)
		{
			string file = FileDialog(new OpenFileDialog());
			if (file == null)
				return;
			try
			{
				XmlDocument doc = new XmlDocument();
				doc.Load(file);
				ConfLastChart chart = General.GetLastChart(doc, true);
				SaveChart(delegate (ConfLastChart c) { CopyFields(chart, c, false); }, true);
			}
			catch (Exception ex)
			{
				MisarelMessages.MsgError.UnexpectedError("MainGraphic", "mnuItOpen_Click", ex);
			}
		}

		/// <summary>Copies a chart's fields; with blKeepSource, to keeps its own shops, groups, variables and counters.</summary>
		private static void CopyFields(ConfLastChart from, ConfLastChart to, bool blKeepSource)
		{
			foreach (FieldInfo f in typeof(ConfLastChart).GetFields())
				if (!blKeepSource || Array.IndexOf(new string[] { "IsPremises", "Count1Shop", "Count1Variable", "Count2Shop", "Count2Variable", "Group1Group", "ItemVariable", "Group1Variable", "Group2Variable" }, f.Name) < 0 && !f.Name.StartsWith("arrl"))
					f.SetValue(to, f.GetValue(from));
		}

		/// <summary>Saves the chart's kind, dates and display, without its data source, as a named template.</summary>
		private void mnuItSaveAsTemplate_Click(object sender, EventArgs e)
		{
			using (Form f = TemplateDialog(Language.Messages["MNU_SAVE_AS_TEMPLATE"], null))
			{
				string name = f.ShowDialog(this) == DialogResult.OK ? f.Controls[0].Text.Trim() : "";
				if (name.Length > 0 && !PGTemplates.SaveTemplate(name, false)
					&& MessageBox.Show(name, Language.Messages["MNU_SAVE_AS_TEMPLATE"], MessageBoxButtons.YesNo) == DialogResult.Yes)
					PGTemplates.SaveTemplate(name, true);
			}
		}

		/// <summary>Applies a template to the current data source.</summary>
		private void mnuItOpenTemplate_Click(object sender, EventArgs e)
		{
			using (Form f = TemplateDialog(Language.Messages["LBL_OPEN_TEMPLATE"], new ComboBox()))
				if (f.ShowDialog(this) == DialogResult.OK && ((ComboBox)f.Controls[0]).SelectedItem != null)
				{
					ConfLastChart template = PGTemplates.GetTemplate(((PGTemplateComboItems)((ComboBox)f.Controls[0]).SelectedItem).FilePath);
					SaveChart(delegate (ConfLastChart c) { CopyFields(template, c, true); }, true);
				}
		}

		/// <summary>Deletes the templates chosen in the list.</summary>
		private void mnuItManageTemplates_Click(object sender, EventArgs e)
		{
			using (Form f = TemplateDialog(Language.Messages["LBL_MANAGE_TEMPLATES"], new ListBox()))
				if (f.ShowDialog(this) == DialogResult.OK)
					foreach (PGTemplateComboItems item in ((ListBox)f.Controls[0]).SelectedItems)
						File.Delete(item.FilePath);
		}

		/// <summary>A small dialog: a name box, or a list of the templates, with OK and Cancel.</summary>
		private Form TemplateDialog(string title, ListControl list)
		{
			Form f = new Form();
			f.Text = title;
			f.FormBorderStyle = FormBorderStyle.FixedDialog;
			f.StartPosition = FormStartPosition.CenterParent;
			f.ClientSize = new Size(300, list is ListBox ? 190 : 75);
			Control c = list == null ? new TextBox() : (Control)list;
			c.SetBounds(10, 10, 280, f.ClientSize.Height - 55);
			f.Controls.Add(c);
			if (list is ComboBox)
				((ComboBox)list).DropDownStyle = ComboBoxStyle.DropDownList;
			if (list is ListBox)
				((ListBox)list).SelectionMode = SelectionMode.MultiExtended;
			if (list != null)
				foreach (KeyValuePair<string, string> t in PGTemplates.GetAllTemplates())
				{
					PGTemplateComboItems item = new PGTemplateComboItems();
					item.Name = t.Key;
					item.FilePath = t.Value;
					if (list is ComboBox)
						((ComboBox)list).Items.Add(item);
					else
						((ListBox)list).Items.Add(item);
				}
			string[] texts = { "BTN_OK", "BTN_CANCEL" };
			for (int i = 0; i < 2; i++)
			{
				Button b = new Button();
				b.Text = Language.Messages[texts[i]];
				b.DialogResult = i == 0 ? DialogResult.OK : DialogResult.Cancel;
				b.SetBounds(130 + 85 * i, f.ClientSize.Height - 35, 75, 25);
				f.Controls.Add(b);
			}
			return f;
		}

		#endregion
	}
}
