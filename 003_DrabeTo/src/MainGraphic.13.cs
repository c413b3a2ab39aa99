using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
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

		/// <summary>Twelve calendars from the period's first month, with the calendar menu.</summary>
		private void FillCalendar()
		{
			if (calendars == null)
			{
				calendars = new ZensaNor.Calendar[12];
				gbxCalendars = new GroupBox[12];
				for (int i = 0; i < 12; i++)
				{
					gbxCalendars[i] = new GroupBox();
					gbxCalendars[i].SetBounds(3 + (i % 3) * 147, 19 + (i / 3) * 132, 147, 132);
					// The calendar sizes itself when it paints, so it is not docked.
					calendars[i] = new ZensaNor.Calendar();
					calendars[i].ViewButtons = false;
					calendars[i].ContextMenu = ctxMenuCalendar;
					calendars[i].ClickDayEvent += new ZensaNor.ClickDayHandle(calendar_ClickDayEvent);
					calendars[i].DoubleClickDayEvent += new EventHandler(calendar_DoubleClickDayEvent);
					gbxCalendars[i].Controls.Add(calendars[i]);
					pnlCalendar.Controls.Add(gbxCalendars[i]);
				}
			}
			DateTime first = new DateTime(mactualViewInterval.dtFrom1.Year, mactualViewInterval.dtFrom1.Month, 1);
			for (int i = 0; i < 12; i++)
			{
				calendars[i].SelectedDate = first.AddMonths(i);
				calendars[i].RestoreColors();
			}
		}

		/// <summary>
		/// Groups the days that are not excluded. With blRead, the days' curves are read again from
		/// the count files of the period.
		/// </summary>
		private void ObtainClusters(bool blRead)
		{
			General config = new General();
			config.Load();
			ConfLastChart chart = config.LastClustering;
			if (blRead || clusterDays == null)
			{
				clusterDays = new SortedList<string, double[]>();
				int indxImported = -1;
				string folder = Path.Combine(config.FilesDirectory, chart.Count1Variable >= 0 ? mdataBusiness.GetShopName(chart.Count1Shop) : "");
				ArrayList files = CommonValidateData2.GetCounterFiles(mdataBusiness, folder, chart.arrlCountersVariable1, chart.Count1Variable, mactualViewInterval.dtFrom1, mactualViewInterval.dtTo1, ref indxImported);
				for (DateTime day = mactualViewInterval.dtFrom1.Date; day <= mactualViewInterval.dtTo1.Date; day = day.AddDays(1))
				{
					double[] curve = new double[24];
					double total = 0;
					for (int n = 0; n < files.Count; n++)
						if (n != indxImported)
						{
							ArrayList res, masks = new ArrayList();
							masks.Add(((DictionaryEntry)chart.arrlCountersVariable1[n]).Value);
							((PGSeries)((DictionaryEntry)files[n]).Value).HourlyOneDay(day, day, (chart.HFrom - config.StartWorkingTime + 24) % 24, chart.HFrom, chart.HTo, out res, masks);
							for (int h = 0; h < 24; h++)
							{
								curve[h] += ((double[])res[0])[h];
								total += ((double[])res[0])[h];
							}
						}
					if (total > 0)
						clusterDays.Add(day.ToString("yyyyMMdd"), curve);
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
			clustering = totalDias > 0 ? new Clustering(totalDias, 24, values) : null;
			clusterized = totalDias > 0;
			nudClusterLevels.Maximum = Math.Max(1, Math.Min(7, totalDias));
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
		}

		/// <summary>Clears the days' colours and borders.</summary>
		private void RestauraCalendario()
		{
			if (calendars != null)
				foreach (ZensaNor.Calendar c in calendars)
					c.RestoreColors();
		}

		/// <summary>Gives each group's curve its colour.</summary>
		private void PintaSeries(int etapa)
		{
			int k = 0;
			for (int i = 0; i < chartMain.Series.Count && i < 2 * totalDias - 1; i++)
				if (chartMain.Series[i].Enabled)
					chartMain.Series[i].Color = clusterColors[k++ % clusterColors.Length];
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
