using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Languages; // Para el uso de Language.Messages
using PeCoGraphDataBusinessLayer;
using PecoDataDownloader;
using Configurations;
namespace DrabeTo
{

	/// <summary>
	/// Summary description for MainGraphic.
	/// </summary>
	public partial class MainGraphic : UserControl
	{
		#region "Métodos de visualización gráfica"

		#region "Apply series to graphic"


		/// <summary>
		/// Despues de la validación de los datos
		/// Se obtiene los datos a visualizar y se actualizara
		/// el Chart. Se carga la serie para la variable seleccionada,
		/// comparando dos periodos. Cada serie es de un color diferente.
		/// </summary>
		/// <param name="strShopName1">Shop name</param>
		/// <param name="strVariableName1">Variable name</param>
		/// <param name="TitSerie1">X serie title</param>
		/// <param name="TitSerie2">Y serie title</param>
		/// <param name="intIdVariable1">Variable id</param>
		/// <param name="dtFrom1">Date from (first period)</param>
		/// <param name="dtTo1">Date to (first period)</param>
		/// <param name="hFrom">Hour from</param>
		/// <param name="hTo">Hour to</param>
		/// <param name="dtFrom2">Date from (second period)</param>
		/// <param name="dtTo2">Date to (second period)</param>
		private void Apply_C_Comparison_2Periods_Series(string strShopName1, string strVariableName1, string TitSerie1, string TitSerie2, int intIdVariable1, DateTime dtFrom1, DateTime dtTo1, int hFrom, int hTo, DateTime dtFrom2, DateTime dtTo2, ArrayList arrlCountersVariable1, TypePieChartInterval PieChartInterval, int intTotalDays, int intTotalWeeks, int intTotalMonths, int offset, ArrayList pgSeries, int indxImported, string strShopPath, General config)
		{
			string[] arrDays = GetWeekdays();

			ArrayList arrFinalData = null;
			ArrayList arrFinalData2 = null;
			bool blError = false;

			//intMaxValueShop
			if (PieChartInterval == TypePieChartInterval.Hours)
			{
				int intMaxValueShop = 24;
				arrFinalData = GetCalculateCountersVariable(intMaxValueShop * intTotalDays, offset, pgSeries, indxImported, TypePieChartInterval.Hours, ref blError, arrlCountersVariable1, dtFrom1, dtTo1, hFrom, hTo, 0, intIdVariable1);
				// indxImported is passed by ref and set by GetCounterFiles, so it is reset before
				// loading the files of the second period.
				indxImported = -1;
				// The second period is read from the same shop's folder, reloading pgSeries for
				// dtFrom2..dtTo2.
				strShopPath = Path.Combine(config.FilesDirectory, strShopName1);
				pgSeries = CommonValidateData2.GetCounterFiles(mdataBusiness, strShopPath, arrlCountersVariable1, intIdVariable1, dtFrom2, dtTo2, ref indxImported);
				arrFinalData2 = GetCalculateCountersVariable(intMaxValueShop * intTotalDays, offset, pgSeries, indxImported, TypePieChartInterval.Hours, ref blError, arrlCountersVariable1, dtFrom2, dtTo2, hFrom, hTo, 0, intIdVariable1);
				ArrayList arrTextTable = FillXTableTexts(intTotalDays, intMaxValueShop, config, dtFrom1, arrDays);
				// ToArray with the string type is needed for the cast to string[] to succeed.
				string[] arrXTableTexts = (string[])arrTextTable.ToArray("".GetType());
				chartMain.Series[0].YValueType = Dundas.Charting.WinControl.ChartValueTypes.Auto;
				chartMain.ChartAreas[0].AxisX.Title = Language.Messages["LBL_AXISXHOURS"];
				VChartApplyAddSeries(ref arrFinalData, ref arrFinalData2, strShopName1, strVariableName1, strShopName1, strVariableName1, arrXTableTexts, ref chartMain, blError, new object[] { TitSerie1, TitSerie2 });
				// Only the first 24 points, one day, get a date suffix, and each of them gets the
				// start date of its period.
				for (int i = 0; i < intMaxValueShop; i++)
				{
					Dundas.Charting.WinControl.DataPoint datePoint1D = chartMain.Series[0].Points[i];
					datePoint1D.ToolTip = datePoint1D.ToolTip + "\r" + dtFrom1.ToShortDateString();
					Dundas.Charting.WinControl.DataPoint datePoint2D = chartMain.Series[1].Points[i];
					datePoint2D.ToolTip = datePoint2D.ToolTip + "\r" + dtFrom2.ToShortDateString();
				}
			}
			else if (PieChartInterval == TypePieChartInterval.Days)
			{
				// Names are indexed by DayOfWeek, so Sunday must stay at index 0.
				arrDays = new string[] { Language.Messages["LBL_SUNDAY"], Language.Messages["LBL_MONDAY"],Language.Messages["LBL_TUESDAY"],Language.Messages["LBL_WEDNESDAY"],Language.Messages["LBL_THURSDAY"], Language.Messages["LBL_FRIDAY"], Language.Messages["LBL_SATURDAY"] };
				arrFinalData = GetCalculateCountersVariable(intTotalDays, offset, pgSeries, indxImported, TypePieChartInterval.Days, ref blError, arrlCountersVariable1, dtFrom1, dtTo1, hFrom, hTo, 0, intIdVariable1);
				indxImported = -1;
				strShopPath = Path.Combine(config.FilesDirectory, strShopName1);
				pgSeries = CommonValidateData2.GetCounterFiles(mdataBusiness, strShopPath, arrlCountersVariable1, intIdVariable1, dtFrom2, dtTo2, ref indxImported);
				arrFinalData2 = GetCalculateCountersVariable(intTotalDays, offset, pgSeries, indxImported, TypePieChartInterval.Days, ref blError, arrlCountersVariable1, dtFrom2, dtTo2, hFrom, hTo, 0, intIdVariable1);
				ArrayList arrTextTable = new ArrayList();
				// When the hour range starts before the configured working start, the labels begin
				// one day earlier. The data above was already computed with the unshifted dtFrom1,
				// and this shifted date is also used for the tooltips below.
				if (hFrom < config.StartWorkingTime) { dtFrom1 = dtFrom1.AddDays(-1); }
				for (int i = 0; i < intTotalDays; i++)
				{
					DateTime currDate = dtFrom1.AddDays(i);
					string dayName = arrDays[(int)currDate.DayOfWeek];
					arrTextTable.Add(dayName);
				}
				string[] arrXTableTexts = (string[])arrTextTable.ToArray("".GetType());
				VChartApplyAddSeries(ref arrFinalData, ref arrFinalData2, strShopName1, strVariableName1, strShopName1, strVariableName1, arrXTableTexts, ref chartMain, blError, new object[] { TitSerie1, TitSerie2 });
				// Point i of each series is tagged with its period start plus i days, so both
				// series must hold at least intTotalDays points.
				for (int i = 0; i < intTotalDays; i++)
				{
					Dundas.Charting.WinControl.DataPoint datePoint1D = chartMain.Series[0].Points[i];
					datePoint1D.ToolTip = datePoint1D.ToolTip + "\r" + dtFrom1.AddDays(i).ToShortDateString();
					Dundas.Charting.WinControl.DataPoint datePoint2D = chartMain.Series[1].Points[i];
					datePoint2D.ToolTip = datePoint2D.ToolTip + "\r" + dtFrom2.AddDays(i).ToShortDateString();
				}
			}
			else if (PieChartInterval == TypePieChartInterval.Weeks)
			{
				arrFinalData = GetCalculateCountersVariable(intTotalWeeks, offset, pgSeries, indxImported, TypePieChartInterval.Weeks, ref blError, arrlCountersVariable1, dtFrom1, dtTo1, hFrom, hTo, 0, intIdVariable1);
				indxImported = -1;
				strShopPath = Path.Combine(config.FilesDirectory, strShopName1);
				pgSeries = CommonValidateData2.GetCounterFiles(mdataBusiness, strShopPath, arrlCountersVariable1, intIdVariable1, dtFrom2, dtTo2, ref indxImported);
				arrFinalData2 = GetCalculateCountersVariable(intTotalWeeks, offset, pgSeries, indxImported, TypePieChartInterval.Weeks, ref blError, arrlCountersVariable1, dtFrom2, dtTo2, hFrom, hTo, 0, intIdVariable1);
				ArrayList arrTextTable = new ArrayList();
				if (hFrom < config.StartWorkingTime) { dtFrom1 = dtFrom1.AddDays(-1); }
				for (int i = 0; i < intTotalWeeks; i++)
				{
					DateTime currDate = dtFrom1.AddDays(i * 7);
					// The week label is the weekday name of the week start plus "dd/MM", stepping
					// 7 days per label.
					string dateToText = arrDays[(int)currDate.DayOfWeek] + "-" + currDate.ToString("dd/MM");
					arrTextTable.Add(dateToText);
				}
				string[] arrXTableTexts = (string[])arrTextTable.ToArray("".GetType());
				VChartApplyAddSeries(ref arrFinalData, ref arrFinalData2, strShopName1, strVariableName1, strShopName1, strVariableName1, arrXTableTexts, ref chartMain, blError, new object[] { TitSerie1, TitSerie2 });
			}
			else if (PieChartInterval == TypePieChartInterval.Months)
			{
				arrFinalData = GetCalculateCountersVariable(intTotalMonths, offset, pgSeries, indxImported, TypePieChartInterval.Months, ref blError, arrlCountersVariable1, dtFrom1, dtTo1, hFrom, hTo, 0, intIdVariable1);
				indxImported = -1;
				strShopPath = Path.Combine(config.FilesDirectory, strShopName1);
				pgSeries = CommonValidateData2.GetCounterFiles(mdataBusiness, strShopPath, arrlCountersVariable1, intIdVariable1, dtFrom2, dtTo2, ref indxImported);
				arrFinalData2 = GetCalculateCountersVariable(intTotalMonths, offset, pgSeries, indxImported, TypePieChartInterval.Months, ref blError, arrlCountersVariable1, dtFrom2, dtTo2, hFrom, hTo, 0, intIdVariable1);
				ArrayList arrTextTable = new ArrayList();
				if (hFrom < config.StartWorkingTime) { dtFrom1 = dtFrom1.AddDays(-1); }
				for (int i = 0; i < intTotalMonths; i++)
				{
					DateTime currDate = dtFrom1.AddMonths(i);
					// Month labels step with AddMonths, which clamps to the month's last day. For
					// example, Jan 31 plus one month gives Feb 28 or 29.
					string dateToText = currDate.ToString("dd/MM");
					arrTextTable.Add(dateToText);
				}
				string[] arrXTableTexts = (string[])arrTextTable.ToArray("".GetType());
				VChartApplyAddSeries(ref arrFinalData, ref arrFinalData2, strShopName1, strVariableName1, strShopName1, strVariableName1, arrXTableTexts, ref chartMain, blError, new object[] { TitSerie1, TitSerie2 });
			}

			// The border takes the fill colour assigned by VChartApplyAddSeries, so it must be set
			// after that call.
			chartMain.Series[0].BorderColor = chartMain.Series[0].Color;
			chartMain.Series[1].BorderColor = chartMain.Series[1].Color;
		}

		/// <summary>
		/// Despues de la validación de los datos
		/// Se obtiene los datos a visualizar y se actualizara
		/// el Chart. Se carga la serie para la variable seleccionada,
		/// evaluando hasta 5 contadores de la misma tienda.
		/// </summary>
		/// <param name="strVariableName1">Variable name</param>
		/// <param name="intIdVariable1">Variable id</param>
		/// <param name="dtFrom1">Date from</param>
		/// <param name="dtTo1">Date to</param>
		/// <param name="hFrom">Hour from</param>
		/// <param name="hTo">Hour to</param>
		private void Apply_C_Evaluation_Counter_Series(string strShopName1, string strVariableName1, string TitSerie1, int intIdVariable1, DateTime dtFrom1, DateTime dtTo1, int hFrom, int hTo, ArrayList arrlCountersVariable1, TypePieChartInterval PieChartInterval, int intTotalDays, int intTotalWeeks, int intTotalMonths, int offset, ArrayList pgSeries, int indxImported, General config)
		{
			string[] arrDays = GetWeekdays();
			ArrayList arrFinalData = null;
			ArrayList arrFinalData2 = null;
			bool blError = false;
			string[] arrXTableTexts = null;
			//intMaxValueShop
			if (PieChartInterval == TypePieChartInterval.Hours)
			{
				int intMaxValueShop = 24;
				arrFinalData = GetCalculateCountersVariable(intMaxValueShop * intTotalDays, offset, pgSeries, indxImported, TypePieChartInterval.Hours, ref blError, arrlCountersVariable1, dtFrom1, dtTo1, hFrom, hTo, 0, intIdVariable1);
				ArrayList arrTextTable = FillXTableTexts(intTotalDays, intMaxValueShop, config, dtFrom1, arrDays);
				arrXTableTexts = (string[])arrTextTable.ToArray("".GetType());
				chartMain.Series[0].YValueType = Dundas.Charting.WinControl.ChartValueTypes.Auto;
			}
			else if (PieChartInterval == TypePieChartInterval.Days)
			{
				// The daily, weekly and monthly cases here pass offset 0, while the hourly case
				// passes the caller's offset.
				arrFinalData = GetCalculateCountersVariable(intTotalDays, 0, pgSeries, indxImported, TypePieChartInterval.Days, ref blError, arrlCountersVariable1, dtFrom1, dtTo1, hFrom, hTo, 0, intIdVariable1);
				ArrayList arrTextTable = new ArrayList();
				if (hFrom < config.StartWorkingTime) { dtFrom1 = dtFrom1.AddDays(-1); }
				for (int i = 0; i < intTotalDays; i++)
				{
					DateTime currDate = dtFrom1.AddDays(i);
					string dateToText = arrDays[(int)currDate.DayOfWeek] + "-" + currDate.Day.ToString("00") + "/" + currDate.Month.ToString("00") + "/" + currDate.Year.ToString();
					arrTextTable.Add(dateToText);
				}
				arrXTableTexts = (string[])arrTextTable.ToArray("".GetType());
			}
			else if (PieChartInterval == TypePieChartInterval.Weeks)
			{
				arrFinalData = GetCalculateCountersVariable(intTotalWeeks, 0, pgSeries, indxImported, TypePieChartInterval.Weeks, ref blError, arrlCountersVariable1, dtFrom1, dtTo1, hFrom, hTo, 0, intIdVariable1);
				ArrayList arrTextTable = new ArrayList();
				if (hFrom < config.StartWorkingTime) { dtFrom1 = dtFrom1.AddDays(-1); }
				for (int i = 0; i < intTotalWeeks; i++)
				{
					DateTime currDate = dtFrom1.AddDays(i * 7);
					string dateToText = arrDays[(int)currDate.DayOfWeek] + "-" + currDate.ToString("dd/MM");
					arrTextTable.Add(dateToText);
				}
				arrXTableTexts = (string[])arrTextTable.ToArray("".GetType());
			}
			else if (PieChartInterval == TypePieChartInterval.Months)
			{
				arrFinalData = GetCalculateCountersVariable(intTotalMonths, 0, pgSeries, indxImported, TypePieChartInterval.Months, ref blError, arrlCountersVariable1, dtFrom1, dtTo1, hFrom, hTo, 0, intIdVariable1);
				ArrayList arrTextTable = new ArrayList();
				if (hFrom < config.StartWorkingTime) { dtFrom1 = dtFrom1.AddDays(-1); }
				for (int i = 0; i < intTotalMonths; i++)
				{
					DateTime currDate = dtFrom1.AddMonths(i);
					string dateToText = currDate.ToString("dd/MM");
					arrTextTable.Add(dateToText);
				}
				arrXTableTexts = (string[])arrTextTable.ToArray("".GetType());
			}
			// Passing null for the second shop and variable and a single title plots only one
			// series. arrFinalData2 stays null.
			VChartApplyAddSeries(ref arrFinalData, ref arrFinalData2, strShopName1, strVariableName1, null, null, arrXTableTexts, ref chartMain, blError, new object[] { TitSerie1 });
			chartMain.Series[0].BorderColor = chartMain.Series[0].Color;
		}

		/// <summary>
		/// Despues de la validación de los datos
		/// Se obtiene los datos a visualizar y se actualizara
		/// el Chart. Se carga la serie para la variable seleccionada, dado un día de la semana. 
		/// </summary>
		/// <param name="intIdVariable1">Id de la variable principal</param>
		/// <param name="strVariableName1">Nombre de la variable principal</param>
		/// <param name="dtFrom1">Intervalo inicial</param>
		/// <param name="dtTo1">Intervalo final</param>
		/// <param name="TitSerie1">Titulo la variable</param>
		/// <param name="intDayOfWeek">Int day of week to plot. If: 0=>Sunday,1=>Monday,2=>Tuesday,3=>Wednesday,4=>Thursday,5=>Friday,6=>Saturday</param>
		private void Apply_C_Evaluation_DayOfWeek_Series(string strShopName1, string strVariableName1, string TitSerie1, int intIdVariable1, DateTime dtFrom1, DateTime dtTo1, int hFrom, int hTo, ArrayList arrlCountersVariable1, int intDayOfWeek, TypePieChartInterval PieChartInterval, ArrayList pgSeries, int indxImported)
		{
			ArrayList arrFinalData = null;
			ArrayList arrFinalData2 = null;
			bool blError = false;
			// dtFrom1 is passed by ref, so it may come back moved. The labels below step 7 days
			// from the returned date, one per counted weekday.
			int intCountDaysOfWeek = NumDayWeekOfInterval(ref dtFrom1, dtTo1, hFrom, hTo, intDayOfWeek);
			arrFinalData = GetCalculateCountersVariable(intCountDaysOfWeek, 0, pgSeries, indxImported, TypePieChartInterval.Weekday, ref blError, arrlCountersVariable1, dtFrom1, dtTo1, hFrom, hTo, intDayOfWeek, intIdVariable1);
			ArrayList arrTextTable = new ArrayList();
			for (int i = 0; i < intCountDaysOfWeek; i++)
			{
				DateTime currDate = dtFrom1.AddDays(7 * i);
				string dateToText = currDate.Day.ToString("00") + "/" + currDate.Month.ToString("00") + "/" + currDate.Year.ToString();
				arrTextTable.Add(dateToText);
			}
			string[] arrXTableTexts = (string[])arrTextTable.ToArray("".GetType());
			// The axis title is set before the series is added.
			chartMain.ChartAreas[0].AxisX.Title = Language.Messages["LBL_AXISXDAYS"];
			VChartApplyAddSeries(ref arrFinalData, ref arrFinalData2, strShopName1, strVariableName1, null, null, arrXTableTexts, ref chartMain, blError, new object[] { TitSerie1 });
			chartMain.Series[0].BorderColor = chartMain.Series[0].Color;
		}

		/// <summary>
		/// Despues de la validación de los datos
		/// Se obtiene los datos a visualizar y se actualizara
		/// el Chart. Se carga la serie para comparar dos variables de una misma tienda considerando
		/// la relacion de porcentaje de (variable1/variable2)*100.
		/// </summary>
		/// <param name="strShopName1">Tienda 1</param>
		/// <param name="strShopName2">Tienda 2</param>
		/// <param name="strVariableName1">Nombre Variable 1</param>
		/// <param name="strVariableName2">Nombre Variable 2</param>
		/// <param name="TitSerie1">Titulo del chart con el nombre de la tienda 1</param>
		/// <param name="TitSerie2">Titulo del chart con el nombre de la tienda 2</param>
		/// <param name="intIdVariable1">Id Variable1 en tienda 1</param>
		/// <param name="intIdVariable2">Id Variable2 en tienda 2</param>
		/// <param name="dtFrom1">Fecha inicial</param>
		/// <param name="dtTo1">Fecha final</param>
		/// <param name="hFrom">Hora inicial</param>
		/// <param name="hTo">Hora final</param>
		/// <param name="dtFrom2">Fecha inicial 2</param>
		/// <param name="dtTo2">Fecha final 2</param>
		/// <param name="intTotalDays">Cantidad de días calculados</param>
		/// <param name="intTotalWeeks">Cantidad de semanas calculadas</param>
		/// <param name="intTotalMonths">Cantidad de meses calculados</param>
		private void Apply_C_Comparison_2Counters_Ratio_Series(string strShopName1, string strShopName2, string strVariableName1, string strVariableName2, string TitSerie1, string TitSerie2, int intIdVariable1, int intIdVariable2, DateTime dtFrom1, DateTime dtTo1, int hFrom, int hTo, DateTime dtFrom2, DateTime dtTo2, TypePieChartInterval PieChartInterval, int intTotalDays, int intTotalWeeks, int intTotalMonths, int offset, string strShopPath, General config, VariablesType varType)
		{
			string[] arrDays = GetWeekdays();
			ArrayList arrTextTable = null;
			string[] arrXTableTexts = null;
			int intMaxValueShop = 24;
			bool blError = false;
			// Both ratio series use the first period, dtFrom1..dtTo1. The first is read from the
			// incoming strShopPath.
			ArrayList arrFinalData = GetRatioSeries(intIdVariable1, dtFrom1, dtTo1, hFrom, hTo, 0, PieChartInterval, intTotalDays, intTotalWeeks, intTotalMonths, 0, strShopPath, varType, ref blError);
			// The path is switched to the second shop only after the first series is read, so the
			// order of these calls matters.
			strShopPath = Path.Combine(config.FilesDirectory, strShopName2);
			ArrayList arrFinalData2 = GetRatioSeries(intIdVariable2, dtFrom1, dtTo1, hFrom, hTo, 0, PieChartInterval, intTotalDays, intTotalWeeks, intTotalMonths, 0, strShopPath, varType, ref blError);
			if (PieChartInterval == TypePieChartInterval.Hours)
			{
				arrTextTable = FillXTableTexts(intTotalDays, intMaxValueShop, config, dtFrom1, arrDays);
				arrXTableTexts = (string[])arrTextTable.ToArray("".GetType());
				chartMain.Series[0].YValueType = Dundas.Charting.WinControl.ChartValueTypes.Auto;
			}
			else if (PieChartInterval == TypePieChartInterval.Days)
			{
				arrTextTable = new ArrayList();
				if (hFrom < config.StartWorkingTime) { dtFrom1 = dtFrom1.AddDays(-1); }
				for (int i = 0; i < intTotalDays; i++)
				{
					DateTime currDate = dtFrom1.AddDays(i);
					string dateToText = arrDays[(int)currDate.DayOfWeek] + "-" + currDate.Day.ToString("00") + "/" + currDate.Month.ToString("00") + "/" + currDate.Year.ToString();
					arrTextTable.Add(dateToText);
				}
				arrXTableTexts = (string[])arrTextTable.ToArray("".GetType());
			}
			else if (PieChartInterval == TypePieChartInterval.Weeks)
			{
				arrTextTable = new ArrayList();
				if (hFrom < config.StartWorkingTime) { dtFrom1 = dtFrom1.AddDays(-1); }
				for (int i = 0; i < intTotalWeeks; i++)
				{
					DateTime currDate = dtFrom1.AddDays(i * 7);
					string dateToText = arrDays[(int)currDate.DayOfWeek] + "-" + currDate.ToString("dd/MM");
					arrTextTable.Add(dateToText);
				}
				arrXTableTexts = (string[])arrTextTable.ToArray("".GetType());
			}
			else if (PieChartInterval == TypePieChartInterval.Months)
			{
				arrTextTable = new ArrayList();
				if (hFrom < config.StartWorkingTime) { dtFrom1 = dtFrom1.AddDays(-1); }
				for (int i = 0; i < intTotalMonths; i++)
				{
					DateTime currDate = dtFrom1.AddMonths(i);
					string dateToText = currDate.ToString("dd/MM");
					arrTextTable.Add(dateToText);
				}
				arrXTableTexts = (string[])arrTextTable.ToArray("".GetType());
			}
			VChartApplyAddSeries(ref arrFinalData, ref arrFinalData2, strShopName1, strVariableName1, strShopName2, strVariableName2, arrXTableTexts, ref chartMain, blError, new object[] { TitSerie1, TitSerie2 });

			// Only series 0 gets its border matched to its colour.
			chartMain.Series[0].BorderColor = chartMain.Series[0].Color;
		}

		/// <summary>
		/// Despues de la validación de los datos
		/// Se obtiene los datos a visualizar y se actualizara
		/// el Chart. Se carga un punto por cada tienda con el ratio
		/// (o la diferencia) de la variable seleccionada.
		/// </summary>
		/// <param name="strVariableName1">Variable name</param>
		/// <param name="TitSerie1">Titulo del chart</param>
		/// <param name="dtFrom1">Date from</param>
		/// <param name="dtTo1">Date to</param>
		/// <param name="hFrom">Hour from</param>
		/// <param name="hTo">Hour to</param>
		private void Apply_C_Many_Shops_Ratio_Series(string strVariableName1, string TitSerie1, DateTime dtFrom1, DateTime dtTo1, int hFrom, int hTo, TypePieChartInterval PieChartInterval, int intTotalDays, int intTotalWeeks, int intTotalMonths, ArrayList arrlCountersVariable1, string strShopPath, General config, VariablesType varType)
		{
			string[] arrShops = null;
			tbtnChartType.Visible = false;
			// With an empty list the chart is not rebound, but the chart-type button is still
			// hidden.
			if (arrlCountersVariable1.Count > 0)
			{
				int intMaxValueCount = arrlCountersVariable1.Count;
				double[] arrTotals = new double[intMaxValueCount];
				arrShops = new string[intMaxValueCount];
				for (int i = 0; i < arrlCountersVariable1.Count; i++)
				{
					DictionaryEntry pair = (DictionaryEntry)arrlCountersVariable1[i];
					DataRow shop =
						mdataBusiness.GetShop(Convert.ToInt32(pair.Key));
					string shopName = shop["Nombre"].ToString();
					arrShops[i] = shopName;
					ArrayList arrValues = (ArrayList)pair.Value;
					// The variable id is looked up per shop by name, because each shop has its own
					// id for the same variable.
					int intIdVariable1 = mdataBusiness.GetIdVariableShop((int)shop["IdTienda"], strVariableName1);
					bool blError = false;
					strShopPath = Path.Combine(config.FilesDirectory, shopName);
					// true reads variable A and false reads variable B. blError is returned but not
					// used afterwards.
					ArrayList arrFinalData1 = GetVariableAOrVariableBSeries(true, intIdVariable1, dtFrom1, dtTo1, hFrom, hTo, 0, PieChartInterval, intTotalDays, intTotalWeeks, intTotalMonths, 0, strShopPath, ref blError);
					double vTotal1 = 0;
					// All points of every array are summed into one total per shop, whatever the
					// interval.
					for (int j = 0; j < arrFinalData1.Count; j++)
					{
						double[] m = (double[])arrFinalData1[j];
						foreach (double v in m)
						{
							vTotal1 += v;
						}
					}

					ArrayList arrFinalData2 = GetVariableAOrVariableBSeries(false, intIdVariable1, dtFrom1, dtTo1, hFrom, hTo, 0, PieChartInterval, intTotalDays, intTotalWeeks, intTotalMonths, 0, strShopPath, ref blError);
					double vTotal2 = 0;
					for (int j = 0; j < arrFinalData2.Count; j++)
					{
						double[] m = (double[])arrFinalData2[j];
						foreach (double v in m)
						{
							vTotal2 += v;
						}
					}

					// Any type other than RATIO plots the plain difference A − B, which can be
					// negative.
					if (varType == VariablesType.Ratio)
					{
						// A ratio is only computed when both totals are positive. A zero or
						// negative total plots 0 instead of dividing by zero or giving a negative
						// percentage.
						if ((vTotal1 > 0) && (vTotal2 > 0))
						{
							double ratio = vTotal1 / vTotal2;
							// Ratio as a percentage, truncated (not rounded) to three decimals.
							// For example, 1 / 3 gives 33.333…, times 1000 is 33333.3, truncated
							// to 33333, divided by 1000 gives 33.333.
							ratio = Math.Truncate(((vTotal1 / vTotal2) * 100) * 1000) / 1000;
							arrTotals[i] = ratio;
						}
						else
							arrTotals[i] = 0;
					}
					else
						arrTotals[i] = vTotal1 - vTotal2;
				}
				// Points are bound in list order, so index i below matches shop i.
				chartMain.Series[0].Points.DataBindXY(arrShops, arrTotals);
				// The title total adds each value cast to int, so fractions are dropped one by
				// one. For example, 33.9 and 12.5 add up to 45, not 46.
				int intTotal = 0;
				for (int i = 0; i < arrTotals.Length; i++)
					intTotal += (int)arrTotals[i];
				chartMain.Titles[1].Text = TitSerie1 + " (" + Language.Messages["LBL_TOTALLEGEND"] + ": " + intTotal.ToString() + ")";
				for (int i = 0; i < arrlCountersVariable1.Count; i++)
				{
					// Seeding with the point index gives each position the same colour on every
					// redraw.
					Random random = new Random(i);
					byte[] RGB = new byte[3];
					random.NextBytes(RGB);
					// Each channel is capped at 185 so that adding 70 below stays within a byte.
					// For example, 200 becomes 185 and its gradient end 255, while 100 gets a
					// gradient end of 170.
					if (RGB[0] > 185) RGB[0] = 185;
					if (RGB[1] > 185) RGB[1] = 185;
					if (RGB[2] > 185) RGB[2] = 185;
					chartMain.Series[0].Points[i].Color = Color.FromArgb(RGB[0], RGB[1], RGB[2]);
					chartMain.Series[0].Points[i].BorderColor = Color.FromArgb(RGB[0], RGB[1], RGB[2]);
					// The gradient end colour is a lighter version of the base colour, 70 higher
					// per channel.
					RGB[0] = RGB[0] > 185 ? (byte)255 : (byte)(RGB[0] + 70);
					RGB[1] = RGB[1] > 185 ? (byte)255 : (byte)(RGB[1] + 70);
					RGB[2] = RGB[2] > 185 ? (byte)255 : (byte)(RGB[2] + 70);
					chartMain.Series[0].Points[i].BackGradientEndColor = Color.FromArgb(RGB[0], RGB[1], RGB[2]);
					chartMain.Series[0].Points[i].BackGradientType = Dundas.Charting.WinControl.GradientType.VerticalCenter;

					// In a pie only shops with a positive total get a tooltip, each on the point of
					// its own shop.
					if (mSChartType == Dundas.Charting.WinControl.SeriesChartType.Pie)
					{
						//Si estoy graficando Pie solo muestro las tienda con resultados positivos
						if (arrTotals[i] > 0)
						{
							chartMain.Series[0].Points[i].ToolTip = arrShops[i];
						}
					}
					else
					{
						chartMain.Series[0].Points[i].ToolTip = arrShops[i];
					}
				}
			}

		}

		/// <summary>
		/// Despues de la validación de los datos
		/// Se obtiene los datos a visualizar y se actualizara
		/// el Chart. Se carga un punto por cada grupo de tiendas con el ratio
		/// (o la diferencia) de la variable seleccionada.
		/// </summary>
		/// <param name="strVariableName1">Variable name</param>
		/// <param name="dtFrom1">Fecha inicial</param>
		/// <param name="dtTo1">Fecha final</param>
		/// <param name="hFrom">Hora inicial</param>
		/// <param name="hTo">Hora final</param>
		/// <param name="intTotalDays">Días</param>
		/// <param name="intTotalWeeks">Semanas</param>
		/// <param name="intTotalMonths">Meses</param>
		private void Apply_C_All_Groups_Ratio_Series(string strVariableName1, DateTime dtFrom1, DateTime dtTo1, int hFrom, int hTo, TypePieChartInterval PieChartInterval, int intTotalDays, int intTotalWeeks, int intTotalMonths, ArrayList arrlCountersVariable1, ArrayList pgSeries, string strShopPath, General config, VariablesType varType)
		{
			string[] arrGroups = null;
			tbtnChartType.Visible = false;
			if (arrlCountersVariable1.Count > 0)
			{
				// One point per group from GetGroups, including groups with no shop in the list.
				DataRow[] rows = mdataBusiness.GetGroups();
				double[] arrTotals = new double[rows.Length];
				arrGroups = new string[rows.Length];
				for (int i = 0; i < rows.Length; i++)
				{
					DataRow row = rows[i];
					arrGroups[i] = row["Nombre"].ToString();
					double valuesTotWhoHave = 0;
					double valuesTotGenerals = 0;
					for (int j = 0; j < arrlCountersVariable1.Count; j++)
					{
						DictionaryEntry pair = (DictionaryEntry)arrlCountersVariable1[j];
						// The key is expected as "group.shop". Index 0 is compared with IdGrupo
						// and index 1 is taken as the shop id.
						string[] shopAndGroup = pair.Key.ToString().Split('.');
						// Every shop whose key carries this group id adds its A and B totals to
						// the group sums before the ratio is taken. The ratio is therefore of
						// summed totals, not an average of per-shop ratios.
						if (row["IdGrupo"].ToString() == shopAndGroup[0])
						{
							DataRow shop =
						 mdataBusiness.GetShop(Convert.ToInt32(shopAndGroup[1]));
							string shopName = shop["Nombre"].ToString();
							ArrayList arrValues = (ArrayList)pair.Value;
							int intIdVariable1 = mdataBusiness.GetIdVariableShop((int)shop["IdTienda"], strVariableName1);
							bool blError = false;
							strShopPath = Path.Combine(config.FilesDirectory, shopName);
							ArrayList arrFinalData1 = GetVariableAOrVariableBSeries(true, intIdVariable1, dtFrom1, dtTo1, hFrom, hTo, 0, PieChartInterval, intTotalDays, intTotalWeeks, intTotalMonths, 0, strShopPath, ref blError);
							for (int x = 0; x < arrFinalData1.Count; x++)
							{
								double[] numbArr = (double[])arrFinalData1[x];
								foreach (double num in numbArr)
								{
									valuesTotWhoHave += num;
								}
							}

							ArrayList arrFinalData2 = GetVariableAOrVariableBSeries(false, intIdVariable1, dtFrom1, dtTo1, hFrom, hTo, 0, PieChartInterval, intTotalDays, intTotalWeeks, intTotalMonths, 0, strShopPath, ref blError);
							for (int x = 0; x < arrFinalData2.Count; x++)
							{
								double[] numbArr = (double[])arrFinalData2[x];
								foreach (double num in numbArr)
								{
									valuesTotGenerals += num;
								}
							}
						}
					}

					if (varType == VariablesType.Ratio)
					{
						// A group with no matching shops keeps both totals at 0, so it plots 0
						// here.
						if ((valuesTotWhoHave > 0) && (valuesTotGenerals > 0))
						{
							double ratio = valuesTotWhoHave / valuesTotGenerals;
							// Same percentage rule as the per-shop chart. For example, 2 / 7 gives
							// 28.5714…, which is stored as 28.571.
							ratio = Math.Truncate(((valuesTotWhoHave / valuesTotGenerals) * 100) * 1000) / 1000;
							arrTotals[i] = ratio;

						}
						else
							arrTotals[i] = 0;
					}
					else
						arrTotals[i] = valuesTotWhoHave - valuesTotGenerals;
				}
				// Points are bound in the order of GetGroups, so index i matches group i.
				chartMain.Series[0].Points.DataBindXY(arrGroups, arrTotals);
				for (int i = 0; i < arrGroups.Length; i++)
				{
					Random random = new Random(i);
					byte[] RGB = new byte[3];
					random.NextBytes(RGB);
					if (RGB[0] > 185) RGB[0] = 185;
					if (RGB[1] > 185) RGB[1] = 185;
					if (RGB[2] > 185) RGB[2] = 185;
					chartMain.Series[0].Points[i].Color = Color.FromArgb(RGB[0], RGB[1], RGB[2]);
					chartMain.Series[0].Points[i].BorderColor = Color.FromArgb(RGB[0], RGB[1], RGB[2]);
					RGB[0] = RGB[0] > 185 ? (byte)255 : (byte)(RGB[0] + 70);
					RGB[1] = RGB[1] > 185 ? (byte)255 : (byte)(RGB[1] + 70);
					RGB[2] = RGB[2] > 185 ? (byte)255 : (byte)(RGB[2] + 70);
					chartMain.Series[0].Points[i].BackGradientEndColor = Color.FromArgb(RGB[0], RGB[1], RGB[2]);
					chartMain.Series[0].Points[i].BackGradientType = Dundas.Charting.WinControl.GradientType.VerticalCenter;
					chartMain.Series[0].Points[i].ToolTip = arrGroups[i];
				}
			}
		}

		#endregion // Apply series to graphic

		#endregion
	}
}
