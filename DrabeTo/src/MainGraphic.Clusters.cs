using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using Configurations;
using Dundas.Charting.WinControl;
using PecoDataDownloader;

namespace DrabeTo
{
	/// <summary>
	/// The trend view: the days of the shop variable's 24-hour curves (LastClustering), grouped by
	/// Clustering and shown on twelve month calendars, each day coloured by its group.
	/// </summary>
	public partial class MainGraphic : UserControl
	{
		/// <summary>The colours of the groups (BrightnessColor lightens and restores these).</summary>
		private static readonly Color[] clusterColors = { Color.FromArgb(128, 0, 0), Color.FromArgb(255, 0, 0), Color.FromArgb(128, 0, 128),
			Color.FromArgb(0, 0, 128), Color.FromArgb(255, 153, 0), Color.FromArgb(0, 128, 0), Color.FromArgb(255, 0, 255) };

		/// <summary>Each day (yyyyMMdd) with counts in the period, and its counts by hour from the working day's start.</summary>
		private SortedList<string, double[]> clusterDays;

		/// <summary>Twelve month calendars from the period's first month, with the calendar menu.</summary>
		private void FillCalendar()
		{
			if (calendars == null)
			{
				calendars = new ZensaNor.Calendar[12];
				gbxCalendars = new GroupBox[12];
				for (int i = 0; i < 12; i++)
				{
					gbxCalendars[i] = new GroupBox();
					gbxCalendars[i].SetBounds(1 + (i % 3) * 148, 20 + (i / 3) * 132, 146, 130);
					calendars[i] = new ZensaNor.Calendar();
					// The group box titles the month; a calendar sizes itself as it paints.
					calendars[i].ViewTitle = false;
					calendars[i].BackColor = Color.White;
					calendars[i].Location = new Point(4, 16);
					// Any month set later then differs from this one, so its days are laid out at once (ItColorDay).
					calendars[i].SelectedDate = DateTime.MinValue;
					calendars[i].ContextMenu = ctxMenuCalendar;
					calendars[i].ClickDayEvent += new ZensaNor.ClickDayHandle(calendar_ClickDayEvent);
					calendars[i].DoubleClickDayEvent += new EventHandler(calendar_DoubleClickDayEvent);
					gbxCalendars[i].Controls.Add(calendars[i]);
					pnlCalendar.Controls.Add(gbxCalendars[i]);
				}
				ctxMenuCalendar.Popup += new EventHandler(ctxMenuCalendar_Popup);
			}
			DateTime first = new DateTime(mactualViewInterval.dtFrom1.Year, mactualViewInterval.dtFrom1.Month, 1);
			for (int i = 0; i < 12; i++)
			{
				calendars[i].SelectedDate = first.AddMonths(i);
				gbxCalendars[i].Text = first.AddMonths(i).ToString("MMMM yyyy");
				calendars[i].RestoreColors();
			}
		}

		/// <summary>The menu acts on the right-clicked day; an excluded day can be added back.</summary>
		private void ctxMenuCalendar_Popup(object sender, EventArgs e)
		{
			ZensaNor.Calendar c = ctxMenuCalendar.SourceControl as ZensaNor.Calendar;
			if (c != null)
			{
				calendar_ClickDayEvent(c, c.SelectedDate.Day, MouseButtons.Right);
				mnuItCalenAddDay.Visible = excludedDays != null && excludedDays.Contains(c.SelectedDate.ToString("yyyyMMdd", CultureInfo.InvariantCulture));
			}
		}

		/// <summary>
		/// Groups the period's days that have counts and are not excluded (fechas, totalDias,
		/// clustering). With blRead the days' curves are read again from the count files.
		/// </summary>
		private void ObtainClusters(bool blRead)
		{
			if (blRead || clusterDays == null)
			{
				General config = new General();
				config.Load();
				ConfLastChart c = config.LastClustering;
				if (c.arrlCountersVariable1 == null && c.Count1Variable >= 0)
					c.arrlCountersVariable1 = mdataBusiness.GetCountersVariable(c.Count1Variable);
				clusterDays = new SortedList<string, double[]>();
				int indxImported = -1;
				string folder = Path.Combine(config.FilesDirectory, c.Count1Variable >= 0 ? mdataBusiness.GetShopName(c.Count1Shop) : "");
				DateTime from = mactualViewInterval.dtFrom1.Date, to = mactualViewInterval.dtTo1.Date;
				ArrayList files = CommonValidateData2.GetCounterFiles(mdataBusiness, folder, c.arrlCountersVariable1, c.Count1Variable, from, to.AddDays(1), ref indxImported);
				bool wraps = c.HFrom > c.HTo;
				for (DateTime day = from; day <= to; day = day.AddDays(1))
				{
					double[] curve = DayCurve(files, indxImported, c, day, c.HFrom, wraps ? 23 : c.HTo, config.StartWorkingTime);
					// A day that wraps round midnight ends with the next day's first hours.
					double[] next = wraps ? DayCurve(files, indxImported, c, day.AddDays(1), 0, c.HTo, config.StartWorkingTime) : new double[24];
					double total = 0;
					for (int h = 0; h < 24; h++)
						total += curve[h] += next[h];
					if (total > 0)
						clusterDays.Add(day.ToString("yyyyMMdd", CultureInfo.InvariantCulture), curve);
				}
				// Days excluded out of this period are dropped: their months may now stand on other calendars.
				if (excludedDays != null)
					for (int i = excludedDays.Count - 1; i >= 0; i--)
					{
						DateTime d = DateTime.ParseExact((string)excludedDays[i], "yyyyMMdd", CultureInfo.InvariantCulture);
						if (d < from || d > to)
							excludedDays.RemoveAt(i);
					}
			}
			List<string> days = new List<string>();
			foreach (string day in clusterDays.Keys)
				if (excludedDays == null || !excludedDays.Contains(day))
					days.Add(day);
			fechas = days.ToArray();
			totalDias = fechas.Length;
			double[][] values = new double[totalDias][];
			for (int i = 0; i < totalDias; i++)
				values[i] = clusterDays[fechas[i]];
			// With no day FillGraph empties the chart; a level needs as many days.
			clustering = totalDias > 0 ? new Clustering(totalDias, 24, values) : null;
			nudClusterLevels.Maximum = Math.Max(1, Math.Min(7, totalDias));
			clusterized = true;
		}

		/// <summary>A day's counts of the hours hFrom..hTo, by hour from the working day's start.</summary>
		private double[] DayCurve(ArrayList files, int indxImported, ConfLastChart c, DateTime day, int hFrom, int hTo, int start)
		{
			bool blError = false;
			return (double[])GetCalculateCountersVariable(24, (hFrom - start + 24) % 24, files, indxImported, TypePieChartInterval.Hours, ref blError,
				c.arrlCountersVariable1, day, day, hFrom, hTo, 0, c.Count1Variable)[0];
		}

		/// <summary>Undoes the highlight of a selected group (MarcaSerie).</summary>
		private void RestoreClusters()
		{
			foreach (Series s in chartMain.Series)
				if (s.Name.IndexOf("_only") < 0)
				{
					s.ShowLabelAsValue = false;
					s.MarkerStyle = MarkerStyle.None;
					s.BorderWidth = 1;
					s.Color = BrightnessColor(s.Color, false);
				}
			// The chart shows the highlight that MarcaSerie sets after this.
			chartMain.Invalidate();
		}

		/// <summary>Clears the days' colours and borders.</summary>
		private void RestauraCalendario()
		{
			if (calendars != null)
				foreach (ZensaNor.Calendar c in calendars)
					c.RestoreColors();
		}

		/// <summary>
		/// Gives each group's curve its colour. A group keeps its colour from level to level: at each
		/// level a merge is undone, its later-made part keeps the colour and the other takes the next.
		/// </summary>
		private void PintaSeries(int etapa)
		{
			if (clustering == null)
				return;
			bool[][] step = clustering.ObtainStepComposedBy();
			int[] colour = new int[2 * totalDias - 1];
			for (int s = totalDias - 1, k = 1; s > totalDias - etapa; s--)
			{
				// Row s - 1 holds the two groups that merge s made into slot totalDias + s - 1.
				bool first = true;
				for (int i = colour.Length - 1; i >= 0; i--)
					if (step[s - 1][i] && !step[s][i])
					{
						colour[i] = first ? colour[totalDias + s - 1] : k++;
						first = false;
					}
			}
			for (int i = 0; i < colour.Length && i < chartMain.Series.Count; i++)
				if (step[totalDias - etapa][i])
					chartMain.Series[i].Color = clusterColors[colour[i] % clusterColors.Length];
		}

		private ZensaNor.Calendar CalendarOf(int month)
		{
			return calendars[(month - mactualViewInterval.dtFrom1.Month + 12) % 12];
		}

		private void PintaDia(int month, int day, Color color)
		{
			CalendarOf(month).ItColorDay(day, color, color.GetBrightness() < 0.5 ? Color.White : Color.Black);
		}

		private void BorderDay(int month, int day, Color color)
		{
			CalendarOf(month).ItBorderDay(day, color);
		}
	}
}
