/*
 * Styles the main chart from a database row chosen by chart kind, combines an imported series into
 * a calculated one, and plots series into the chart. ApplyMainChartStyle reads the row for a kind
 * and hands its colour strings to UpdateChartColors, which parses each through GetColorFromDB. It
 * hands the row's axis and scale settings to UpdateChartParams, which resets the two series names
 * and picks one ChartSpl_ layout. RatioExternalCounter rewrites the first calculated array in
 * place and marks zero-divisor points with a tiny sentinel value. VChartApplyAddSeries recognises
 * that sentinel when binding points, scales the Y axis and appends totals to the series names.
 * NumDayWeekOfInterval counts how often a weekday falls in a date range.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;
using PeCoGraphDataBusinessLayer;
using Configurations;
using static LogMessages.MisarelMessages;
using Dundas.Charting.WinControl;
using Languages;

namespace DrabeTo
{
	public partial class MainGraphic : UserControl
	{
		#region chart

		#region Aplicar estilos por defecto

		/// <summary>
		/// Método que extrae de la BD los estilos del TypeOfChart y los aplica
		/// </summary>
		/// <param name="toc"></param>
		private void ApplyMainChartStyle(TypeOfChart toc, string TitSerie1, string TitSerie2)
		{
			try
			{
				// Layout is suspended so the colour and parameter changes below are applied
				// together and the chart lays itself out once, at ResumeLayout.
				chartMain.SuspendLayout();
				string graphicStyleName = "";
				// The style names of the chart kinds are not read: the colours come from the kind's
				// row of the Charts table below.
				switch (toc)
				{
					case TypeOfChart.Counter_Evaluation:
						graphicStyleName = "EvaluationCounter";
						break;
					case TypeOfChart.Counter_EvaluationDayOfWeek:
						graphicStyleName = "EvaluationDayOfWeek";
						break;
					case TypeOfChart.Counter_Comparison2Periods:
						graphicStyleName = "Comparison2Periods";
						break;
					case TypeOfChart.Counter_Comparison2Counters:
						graphicStyleName = "Comparison2Counters";
						break;
					case TypeOfChart.ManyShops:
						graphicStyleName = "ManyShops";
						break;
					case TypeOfChart.Clustering:
						graphicStyleName = "Clustering";
						break;
					case TypeOfChart.Many_Variables:
						graphicStyleName = "ManyVariables";
						break;
					case TypeOfChart.ManyGroups:
						graphicStyleName = "AllGroups";
						break;
				}
				// Get data to apply
				System.Data.DataRow drow = mdataBusiness.GetChart(Array.IndexOf(ChartKinds, toc) + 1);
				// The row id is the one-based position of toc in ChartKinds: a kind at index 2
				// reads row 3, and a kind missing from ChartKinds gives IndexOf -1 and so id 0.
				// With no row, no styling is applied and only the layout is resumed.
				if (drow != null)
				{
					//Apply Colors
					string BackColor = drow["BackColor"].ToString();
					string BackGradientEndColor = drow["BackGradientEndColor"].ToString();
					string Serie1Color = drow["Serie1Color"].ToString();
					string Serie1BackGradientEndColor = drow["Serie1BackGradientEndColor"].ToString();
					string Serie2Color = drow["Serie2Color"].ToString();
					string Serie2BackGradientEndColor = drow["Serie2BackGradientEndColor"].ToString();
					string AreaBackColor = drow["AreaBackColor"].ToString();
					string AreaBackGradientEndColor = drow["AreaBackGradientEndColor"].ToString();
					// Colour cells are passed on as text, so each may hold "R;G;B", eight hex
					// digits starting with "ff", or a colour name. The parameter cells below are
					// unboxed straight to int and enum types, so a null cell or one of another
					// numeric type throws and is reported by the catch.
					UpdateChartColors(chartMain, BackColor, BackGradientEndColor, Serie1Color, Serie1BackGradientEndColor, Serie2Color, Serie2BackGradientEndColor, AreaBackColor, AreaBackGradientEndColor);
					// Apply Params
					UpdateChartParams(chartMain, (string)drow["Name"], (int)drow["Type"], (int)drow["FontSizeAxisX"],
						(Chart_XRangeType)drow["X_Range_Type"], (Chart_XTickType)drow["X_Tick_Type"], (Chart_XTickDefinition)drow["X_Tick_Definition"], (Chart_IntervalType)drow["X_Start_Interval1"], (Chart_IntervalType)drow["X_Start_Interval2"],
						(Chart_YScale)drow["Y_Scale"], (int)drow["Y_Total_Counts"],
						TitSerie1, TitSerie2);
				}
				chartMain.ResumeLayout();
			}
			catch (Exception ex)
			{
				// Errors are reported and swallowed, so the chart keeps whatever colours and
				// parameters were set before the failure.
				MsgError.UnexpectedError("MainGraphic", "ApplyMainChartStyle", ex);
			}
		}

		/// <summary>
		/// Type 1 and Type 2 select ChartSpl_10 and ChartSpl_11 whatever the other settings are.
		/// Otherwise the seven axis and scale values must match one of nine exact combinations,
		/// checked in order, and the first match wins. If none matches, only the series names and
		/// legend font change. For example, Day, Hour, None, DefineDate, None, Absolute and 1 total
		/// count select ChartSpl_1.
		/// </summary>
		private void UpdateChartParams(Dundas.Charting.WinControl.Chart dunChart, string Name, int Type, int FontSizeAxisX, Chart_XRangeType X_Range_Type, Chart_XTickType X_Tick_Type, Chart_XTickDefinition X_Tick_Definition,
			Chart_IntervalType X_Start_Interval1, Chart_IntervalType X_Start_Interval2, Chart_YScale Y_Scale,
			int Y_Total_Counts, string Serie1Title, string Serie2Title)
		{
			try
			{
				// Names are reset on each call because VChartApplyAddSeries appends the total to
				// them, and repeated calls would otherwise keep growing the legend text.
				dunChart.Series[0].Name = "S1";
				dunChart.Series[1].Name = "S2";
				// The legend keeps its current font family, but its size comes from the
				// FontSizeAxisX column, and the style is forced to Regular.
				dunChart.Legends[0].Font = new Font(dunChart.Legends[0].Font.Name, FontSizeAxisX, FontStyle.Regular);

				if (Type == 1)
				{
					// An empty title is replaced by a sample label that starts with the localised
					// unit text. A caller-supplied title passes through unchanged, and so does
					// null, since only "" is compared.
					if (Serie1Title == "") Serie1Title = Language.Messages["LBL_UNIT"] + "; TotalIn; 06/10/2006";
					ChartSpl_10(dunChart, Name, Serie1Title);
				}
				else
					if (Type == 2)
					{
						if (Serie1Title == "") Serie1Title = Language.Messages["LBL_UNIT"] + "; TotalIn; 06/10/2006";
						ChartSpl_11(dunChart, Name, Serie1Title);
					}
					else
						if (X_Range_Type == Chart_XRangeType.Day
							&& X_Tick_Type == Chart_XTickType.Hour
							&& X_Tick_Definition == Chart_XTickDefinition.None
							&& X_Start_Interval1 == Chart_IntervalType.DefineDate
							&& X_Start_Interval2 == Chart_IntervalType.None
							&& Y_Scale == Chart_YScale.Absolute
							&& Y_Total_Counts == 1)
						{
							if (Serie1Title == "") Serie1Title = Language.Messages["LBL_UNIT"] + "; TotalIn; 06/10/2006";
							// This is the single-period, single-count day layout; the two-period
							// variant further down differs only in X_Start_Interval2.
							ChartSpl_1(dunChart, Name, Serie1Title, -45);
						}
						else
							if (X_Range_Type == Chart_XRangeType.Week
								&& (X_Tick_Type == Chart_XTickType.Hour || X_Tick_Type == Chart_XTickType.TotalDay)
								&& X_Tick_Definition == Chart_XTickDefinition.HourDefiniton
								&& X_Start_Interval1 == Chart_IntervalType.DefineWeek
								&& X_Start_Interval2 == Chart_IntervalType.None
								&& Y_Scale == Chart_YScale.Absolute
								&& Y_Total_Counts == 1)
							{
								if (Serie1Title == "") Serie1Title = Language.Messages["LBL_UNIT"] + "; TotalIn; 15/09/2006 - 21/09/2006";
								// Matches both the Hour and the TotalDay tick types for a one-week
								// range.
								ChartSpl_2(dunChart, Name, Serie1Title, -45);
							}
							else
								if (X_Range_Type == Chart_XRangeType.WeekRange
									&& (X_Tick_Type == Chart_XTickType.Hour || X_Tick_Type == Chart_XTickType.TotalDay)
									&& X_Tick_Definition == Chart_XTickDefinition.HourDefiniton
									&& X_Start_Interval1 == Chart_IntervalType.DefineWeek
									&& X_Start_Interval2 == Chart_IntervalType.None
									&& Y_Scale == Chart_YScale.Absolute
									&& Y_Total_Counts == 1)
								{
									if (Serie1Title == "") Serie1Title = Language.Messages["LBL_UNIT"] + "; TotalIn; 01/09/2006 - 28/09/2006";
									// Same settings as the ChartSpl_2 branch except that the range
									// is WeekRange.
									ChartSpl_3(dunChart, Name, Serie1Title, -45);
								}
								else
									if (X_Range_Type == Chart_XRangeType.WeekRange
										&& X_Tick_Type == Chart_XTickType.TotalDayOfWeek
										&& X_Tick_Definition == Chart_XTickDefinition.DayOfWeekDefiniton
										&& X_Start_Interval1 == Chart_IntervalType.DefineDate
										&& X_Start_Interval2 == Chart_IntervalType.None
										&& Y_Scale == Chart_YScale.Absolute
										&& Y_Total_Counts == 1)
									{
										// The day-of-week layout starts from a defined date rather
										// than a week, and its default title also carries the
										// localised weekday name.
										if (Serie1Title == "") Serie1Title = Language.Messages["LBL_UNIT"] + "; TotalIn; " + Language.Messages["LBL_MONDAY"] + ": 02/10/2006 - 18/12/2006";
										ChartSpl_4(dunChart, Name, Serie1Title, -45);
									}
									else
										if (X_Range_Type == Chart_XRangeType.Day
											&& X_Tick_Type == Chart_XTickType.Hour
											&& X_Tick_Definition == Chart_XTickDefinition.None
											&& X_Start_Interval1 == Chart_IntervalType.DefineDate
											&& X_Start_Interval2 == Chart_IntervalType.DefineDate
											&& Y_Scale == Chart_YScale.Absolute
											&& Y_Total_Counts == 1)
										{
											// This is reached only when X_Start_Interval2 is
											// DefineDate. With None, the same settings would
											// already have matched the ChartSpl_1 branch, so this
											// layout draws two periods and both titles get
											// defaults.
											if (Serie1Title == "") Serie1Title = Language.Messages["LBL_UNIT"] + "; TotalIn; 02/10/2006";
											if (Serie2Title == "") Serie2Title = Language.Messages["LBL_UNIT"] + "; TotalIn; 11/10/2006";
											ChartSpl_5(dunChart, Name, Serie1Title, Serie2Title, -45);
										}
										else
											if (X_Range_Type == Chart_XRangeType.Week
												&& (X_Tick_Type == Chart_XTickType.Hour || X_Tick_Type == Chart_XTickType.TotalDay)
												&& X_Tick_Definition == Chart_XTickDefinition.HourDefiniton
												&& X_Start_Interval1 == Chart_IntervalType.DefineWeek
												&& X_Start_Interval2 == Chart_IntervalType.DefineWeek
												&& Y_Scale == Chart_YScale.Absolute
												&& Y_Total_Counts == 1)
											{
												// The week layout with a second DefineWeek interval
												// likewise defaults both series titles.
												if (Serie1Title == "") Serie1Title = Language.Messages["LBL_UNIT"] + "; TotalIn; 06/10/2006"+ "-" + "12/10/2006";
												if (Serie2Title == "") Serie2Title = Language.Messages["LBL_UNIT"] + "; TotalIn; 13/10/2006"+ "-" + "19/10/2006";
												ChartSpl_6(dunChart, Name, Serie1Title, Serie2Title, -45);
											}
											else
												if (X_Range_Type == Chart_XRangeType.WeekRange
													&& (X_Tick_Type == Chart_XTickType.Hour || X_Tick_Type == Chart_XTickType.TotalDay)
													&& X_Tick_Definition == Chart_XTickDefinition.HourDefiniton
													&& X_Start_Interval1 == Chart_IntervalType.DefineWeek
													&& X_Start_Interval2 == Chart_IntervalType.DefineWeek
													&& Y_Scale == Chart_YScale.Absolute
													&& Y_Total_Counts == 1)
												{
													// This is the multi-week range with two intervals,
													// ending in ChartSpl_7.
													if (Serie1Title == "") Serie1Title = Language.Messages["LBL_UNIT"] + "; TotalIn; 01/09/2006 - 14/09/2006";
													if (Serie2Title == "") Serie2Title = Language.Messages["LBL_UNIT"] + "; TotalIn; 02/10/2006 - 15/10/2006";
													ChartSpl_7(dunChart, Name, Serie1Title, Serie2Title, -45);
												}
												else
													if (X_Range_Type == Chart_XRangeType.Day
														&& X_Tick_Type == Chart_XTickType.Hour
														&& X_Tick_Definition == Chart_XTickDefinition.None
														&& X_Start_Interval1 == Chart_IntervalType.DefineDate
														&& X_Start_Interval2 == Chart_IntervalType.None
														&& Y_Scale == Chart_YScale.Absolute
														&& Y_Total_Counts == 2)
													{
														// A Y_Total_Counts of 2 with one interval draws two
														// counts over the same period, so the second default
														// title uses a different variable label from the
														// first.
														if (Serie1Title == "") Serie1Title = Language.Messages["LBL_UNIT"] + "; TotalIn; 02/10/2006";
														if (Serie2Title == "") Serie2Title = Language.Messages["LBL_UNIT"] + "; PeCo01In; 02/10/2006";
														ChartSpl_8(dunChart, Name, Serie1Title, Serie2Title, -45);
													}
													else
														if (X_Range_Type == Chart_XRangeType.Week
															&& (X_Tick_Type == Chart_XTickType.Hour || X_Tick_Type == Chart_XTickType.TotalDay)
															&& X_Tick_Definition == Chart_XTickDefinition.HourDefiniton
															&& X_Start_Interval1 == Chart_IntervalType.DefineWeek
															&& X_Start_Interval2 == Chart_IntervalType.None
															&& Y_Scale == Chart_YScale.Absolute
															&& Y_Total_Counts == 2)
														{
															if (Serie1Title == "") Serie1Title = Language.Messages["LBL_UNIT"] + "; TotalIn; 15/09/2006 a 21/09/2006";
															if (Serie2Title == "") Serie2Title = Language.Messages["LBL_UNIT"] + "; PeCo01In; 15/09/2006 a 21/09/2006";
															// The last combination; any later configuration
															// needs another branch before this closing point.
															ChartSpl_9(dunChart, Name, Serie1Title, Serie2Title, -45);
														}
			}
			catch (Exception ex)
			{
				// As in ApplyMainChartStyle, failures are only reported, and series names already
				// reset stay reset.
				MsgError.UnexpectedError("MainGraphic", "UpdateChartParams", ex);
			}
		}

		/// <summary>
		/// Sets the chart, first chart area and both series from the row's colours. Series 0 also
		/// gets its fill colour as its border colour, while the border of series 1 is left as it
		/// was. A malformed colour string turns only its own property black, because GetColorFromDB
		/// catches its own errors. A chart with fewer than two series or no chart area throws here,
		/// and the remaining assignments are skipped.
		/// </summary>
		private void UpdateChartColors(Dundas.Charting.WinControl.Chart dunChart, string BackColor, string BackGradientEndColor, string Serie1Color, string Serie1BackGradientEndColor, string Serie2Color, string Serie2BackGradientEndColor,
			string AreaBackColor, string AreaBackGradientEndColor)
		{
			try
			{
				dunChart.BackColor = GetColorFromDB(BackColor);
				dunChart.BackGradientEndColor = GetColorFromDB(BackGradientEndColor);
				dunChart.ChartAreas[0].BackColor = GetColorFromDB(AreaBackColor);
				dunChart.ChartAreas[0].BackGradientEndColor = GetColorFromDB(AreaBackGradientEndColor);
				dunChart.Series[0].Color = GetColorFromDB(Serie1Color);
				dunChart.Series[0].BorderColor = GetColorFromDB(Serie1Color);
				dunChart.Series[0].BackGradientEndColor = GetColorFromDB(Serie1BackGradientEndColor);
				dunChart.Series[1].Color = GetColorFromDB(Serie2Color);
				dunChart.Series[1].BackGradientEndColor = GetColorFromDB(Serie2BackGradientEndColor);
			}
			catch (Exception ex)
			{
				MsgError.UnexpectedError("MainGraphic", "UpdateChartColors", ex);
			}
		}

		/// <summary>
		/// Accepts three forms, tried in order. Decimal "R;G;B" such as "0;128;255" gives
		/// FromArgb(0,128,255). Eight characters beginning with lowercase "ff" are read as hex
		/// pairs after that prefix. Anything else is looked up as a colour name, so "FF..." in
		/// upper case goes to FromName.
		/// </summary>
		private Color GetColorFromDB(string sColor)
		{
			try
			{
				string[] arrColor = sColor.Split(new Char[] { ';' });
				// Out-of-range or non-numeric parts make FromArgb or ToInt32 throw, which ends in
				// the black fallback.
				if (arrColor.Length == 3)
				{
					return System.Drawing.Color.FromArgb(Convert.ToInt32(arrColor[0]), Convert.ToInt32(arrColor[1]), Convert.ToInt32(arrColor[2]));
				}
				else if (sColor.Length == 8 && sColor.Substring(0, 2) == "ff")
				{
					// Base-16 ToSByte accepts the "0x" prefix, and pairs above 7F come back as
					// negative sbytes whose byte cast restores the bits: "c0" gives -64 and then
					// 192.
					byte red = (byte)Convert.ToSByte("0x" + sColor.Substring(2, 2), 16);
					byte green = (byte)Convert.ToSByte("0x" + sColor.Substring(4, 2), 16);
					byte blue = (byte)Convert.ToSByte("0x" + sColor.Substring(6, 2), 16);
					// The leading "ff" is not parsed, and the three-argument FromArgb makes the
					// colour fully opaque.
					return System.Drawing.Color.FromArgb(red, green, blue);
				}
				else
				{
					return System.Drawing.Color.FromName(sColor);
				}
			}
			catch (Exception ex)
			{
				MsgError.UnexpectedError("MainGraphic", "GetColorFromDB", ex);
				// Callers always receive a colour: after the error is reported, a null or
				// malformed string yields black.
				return System.Drawing.Color.FromArgb(0, 0, 0);
			}
		}

		#endregion

		/// <summary>
		/// Función donde se suman los datos de una serie de tipo RATIO sobre datos existentes.
		/// </summary>
		/// <param name="vtRatio">Tipo de operación con el contador externo</param>
		/// <param name="intTotalX">Cantidad de puntos</param>
		/// <param name="arrlSeriesImportada">Datos de la serie RATIO</param>
		/// <param name="arrlSeries1">Datos de las series de datos</param>
		/// <returns></returns>
		private bool RatioExternalCounter(VariablesType vtRatio, int intTotalX, ArrayList arrlSeriesImportada, ref ArrayList arrlSeries1)
		{
			// Works only on the first double array of each list and on indexes 0 to intTotalX - 1,
			// so both arrays need at least intTotalX entries. Returns true when at least one point
			// had a zero divisor. It also returns false if anything throws.
			bool blReturn = false;
			try
			{
				#region TEST 1 : Suma o resta de series para mostrar solo una con los datos resultado

				double dbN1 = 0;
				double dbN2 = 0;
				// Sentinel written into a ratio point whose divisor is zero; VChartApplyAddSeries
				// compares against this exact literal to draw the point as an error cross at zero,
				// so both values must stay identical.
				double dbERROR = 0.00000000000001;
				// Each ratio is rounded by formatting it with the selected decimals item and
				// parsing it back in the current culture. With a format of "0.00", 2 divided by 3
				// becomes 0.67. A null selection throws and makes the method return false.
				string decimalsFormat = tcbxDecimals.SelectedItem.ToString();
				for (int x = 0; x < intTotalX; x++)
				{
					double dbNumerator = 0;
					double dbDivisor = 0;
					string ratio;
					switch (vtRatio)
					{
						// In the sum case the imported value is added into the calculated point,
						// so 4 plus 6 leaves 10 there.
						case VariablesType.CalculatedSumImported:
							((double[])(arrlSeries1[0]))[x] += ((double[])(arrlSeriesImportada[0]))[x];
							break;
						// Here the imported value is divided by the calculated one; the next case
						// divides the other way round.
						case VariablesType.ImportedDivCalculated:
							dbNumerator = ((double[])(arrlSeriesImportada[0]))[x];
							dbDivisor = ((double[])(arrlSeries1[0]))[x];
							break;
						case VariablesType.CalculatedDivImported:
							dbNumerator = ((double[])(arrlSeries1[0]))[x];
							dbDivisor = ((double[])(arrlSeriesImportada[0]))[x];
							break;
					}
					dbN1 += dbNumerator;
					dbN2 += dbDivisor;
					// Only the Sub and Mul variants compute a ratio; Add has already summed into
					// the series in place, so its dbNumerator and dbDivisor stay zero and no division
					// happens.
					if (Convert.ToInt32(vtRatio) > (int)VariablesType.CalculatedSumImported)
					{

						// The decimals selector is shown as soon as any point goes through the
						// ratio path, including points that end as errors.
						tcbxDecimals.Visible = true;
						// A zero divisor writes the sentinel over the point. For example, a
						// numerator of 5 and a divisor of 0 marks the point, and the method
						// returns true. An enum value above the sum kind that the switch does not
						// handle also divides 0 by 0 and lands here.
						if (dbDivisor == 0)
						{
							((double[])(arrlSeries1[0]))[x] = dbERROR;
							blReturn = true;
						}
						else
						{
							// For example, a numerator of 10 and a divisor of 4 store 2.5, rounded
							// to the selected decimals.
							ratio = (dbNumerator / dbDivisor).ToString(decimalsFormat);
							((double[])(arrlSeries1[0]))[x] = Convert.ToDouble(ratio);
						}
					}
				}

				#endregion
			}
			catch (Exception ex)
			{
				// Points already rewritten before the exception keep their new values.
				blReturn = false;
				MsgError.UnexpectedError("MainGraphic", "RatioExtenalCounter", ex);
			}
			return blReturn;
		}

		/// <summary>
		/// Devuelte la cantidad de días de la semana que hay entre dos fechas
		/// </summary>
		/// <param name="dtFrom"></param>
		/// <param name="dtTo"></param>
		/// <param name="intDayOfWeek"></param>
		/// <returns>NumDayWeekOfInterval</returns>
		private int NumDayWeekOfInterval(ref DateTime dtFrom, DateTime dtTo, int hFrom, int hTo, int intDayOfWeek)
		{
			// Moves dtFrom, which the caller sees through ref, to the first date on or after it
			// whose DayOfWeek matches intDayOfWeek, where Sunday is 0. It then counts that date
			// plus one for each whole week up to dtTo. From a Wednesday to a Monday, 3 is greater
			// than 1, so 7 - 2 = 5 days are added. If dtTo is 15 days after that Monday, the count
			// is 1 + 15/7 = 3.
			int NumDayWeekOfInterval = 0;
			try
			{
				if ((int)dtFrom.DayOfWeek > intDayOfWeek)
				{
					dtFrom = dtFrom.AddDays(7).AddDays(((int)dtFrom.DayOfWeek - intDayOfWeek) * -1);
				}
				else
				{
					dtFrom = dtFrom.AddDays(intDayOfWeek - (int)dtFrom.DayOfWeek);
				}

				// If the shifted date is already past dtTo, the weekday does not occur and the
				// result stays 0.
				if (dtFrom <= dtTo)
				{
					NumDayWeekOfInterval = 1;
					TimeSpan dif = dtTo - dtFrom;
					NumDayWeekOfInterval += (dif.Days / 7);
				}
			}
			catch (Exception ex)
			{
				// On failure the count is 0, though dtFrom may already have been moved.
				NumDayWeekOfInterval = 0;
				MsgError.UnexpectedError("MainGraphic", "NumDayWeekOfInterval", ex);
			}
			return NumDayWeekOfInterval;
		}

		#region Common Function To Plot The Charts

		///<summary>
		/// Pinta el resultado del cálculo en el gráfico de la aplicación
		///<param name="series1"> Arraylist que contiene los datos de la 1º linea que se pintará.</param>
		///<param name="series2"> Arraylist que contiene los datos de la 2º linea que se pintará.</param>
		///<param name="strShopName1"> Nombre de la primera tienda para los tooltips que contendrán también el dato de la linea que se pinta.</param>
		///<param name="strVariableName1"> Nombre de la variable de la 1ª linea.</param>
		///<param name="strShopName2"> Nombre de la 2ª tienda.</param>
		///<param name="strVariableName2"> Nombre de la variable de la 2ª linea.</param>
		///<param name="xvalues"> Array que contiene los datos sobre los que se pinta en el eje X</param>
		///<param name="chrt"> Recibe la referencia del gráfico sobre el que se pintará.</param>
		///<param name="Titles"> Array que contiene los títulos que se mostrarán en las lineas</param>
		private void VChartApplyAddSeries(ref ArrayList series1, ref ArrayList series2, string strShopName1, string strVariableName1, string strShopName2, string strVariableName2, string[] xvalues, ref Dundas.Charting.WinControl.Chart chrt, bool blError, params object[] Titles)
		{
			// Totals and the Y maximum cover every array in each list, but only the first array of
			// each list is bound and drawn. Titles is used only for its length: one entry adds the
			// first total to the legend, and two add both.
			try
			{
				double dbTotalSerie1 = 0;
				double dbTotalSerie2 = 0;
				double maxY = 0;

				#region VChartApplyAddSeries : Serie1

				if (series1 != null)
				{
					for (int i = 0; i < series1.Count; i++)
					{
						for (int j = 0; j < ((double[])(series1[i])).Length; j++)
						{
							maxY = Math.Max(maxY, ((double[])(series1[i]))[j]);
							dbTotalSerie1 += ((double[])(series1[i]))[j];
						}
					}

					// The loop below indexes Points by array position, relying on the binding to
					// create one point per value in order.
					chrt.Series[0].Points.DataBindXY(xvalues, (double[])series1[0]);

					for (int j = 0; j < ((double[])(series1[0])).Length; j++)
					{
						// Exact equality with the sentinel from RatioExternalCounter. A point is
						// only shown as an error when blError is set; otherwise the tiny value is
						// drawn with a normal tooltip.
						if (((double[])(series1[0]))[j] == 0.00000000000001 && blError != false)
						{
							chrt.Series[0].Points[j].SetValueY(0, 0);
							chrt.Series[0].Points[j].LabelFormat = " ";
							chrt.Series[0].Points[j].LegendToolTip = "Error";
							chrt.Series[0].Points[j].MarkerSize = 15;
							chrt.Series[0].Points[j].MarkerStyle = MarkerStyle.Cross;
						}
						else
						{
							// #VALY is the charting keyword that the tooltip replaces with the
							// point's Y value.
							chrt.Series[0].Points[j].ToolTip = strShopName1 + " (" + strVariableName1 + "): #VALY";
						}
					}
				}
				#endregion

				#region VChartApplyAddSeries : Serie2

				if (series2 != null)
				{
					for (int i = 0; i < series2.Count; i++)
					{
						for (int j = 0; j < ((double[])(series2[i])).Length; j++)
						{
							maxY = Math.Max(maxY, ((double[])(series2[i]))[j]);
							dbTotalSerie2 += ((double[])(series2[i]))[j];
						}
					}
					// The second series is bound against the same xvalues as the first.
					chrt.Series[1].Points.DataBindXY(xvalues, (double[])series2[0]);

					for (int j = 0; j < ((double[])(series2[0])).Length; j++)
					{
						if (((double[])(series2[0]))[j] == 0.00000000000001 && blError != false)
						{
							chrt.Series[1].Points[j].SetValueY(0, 0);
							chrt.Series[1].Points[j].LabelFormat = " ";
							chrt.Series[1].Points[j].LegendToolTip = "Error";
							chrt.Series[1].Points[j].MarkerSize = 15;
							chrt.Series[1].Points[j].MarkerStyle = MarkerStyle.Cross;
						}
						else
						{
							chrt.Series[1].Points[j].ToolTip = strShopName2 + " (" + strVariableName2 + "): #VALY";
						}
					}
				}

				#endregion

				// When the largest value is exactly the sentinel, the axis is pinned to 1 rather
				// than to a near-zero maximum. Otherwise it gets 10 percent headroom, so a peak of
				// 200 sets the maximum to 220.
				if (maxY == 0.00000000000001)
				{
					chrt.ChartAreas[0].AxisY.Maximum = 1;
				}
				else
				{
					chrt.ChartAreas[0].AxisY.Maximum = maxY * 1.1;
				}

				#region Titles.Length >= 1
				if (Titles.Length >= 1)
				{
					// The total uses the default double formatting and is appended after whatever
					// name the chosen layout left on the series.
					chrt.Series[0].Name += " (" + Language.Messages["LBL_TOTALLEGEND"].ToLower() + ": " + dbTotalSerie1.ToString() + ")";

					if (chrt.Legends.Count > 0)
					{
						// The legend text is black when the first series name mentions TotalIn or
						// TotalOut, and red otherwise.
						chrt.Legends[0].FontColor = ((chrt.Series[0].Name.Contains("TotalIn") || chrt.Series[0].Name.Contains("TotalOut")) ? System.Drawing.Color.Black : System.Drawing.Color.Red);
					}
				}
				#endregion
				#region Titles.Length >= 2
				if (Titles.Length >= 2)
				{
					chrt.Series[1].Name += " (" + Language.Messages["LBL_TOTALLEGEND"].ToLower() + ": " + dbTotalSerie2.ToString() + ")";

					if (chrt.Legends.Count > 0)
					{
						if (chrt.Series[0].Name.Contains("TotalIn")
							|| chrt.Series[0].Name.Contains("TotalOut"))
						{
							// The second series can change the legend colour only when the first
							// is a TotalIn or TotalOut series; a red legend set for the first
							// series stays red.
							chrt.Legends[0].FontColor = ((chrt.Series[1].Name.Contains("TotalIn") || chrt.Series[1].Name.Contains("TotalOut")) ? System.Drawing.Color.Black : System.Drawing.Color.Red);
						}
					}
				}
				#endregion
			}
			catch (Exception ex)
			{
				// Failures are reported and swallowed, so series bound before the error stay on
				// the chart.
				MsgError.UnexpectedError("MainGraphic", "VChartpplyAddSeries", ex);
			}
		}

		#endregion
		#endregion
	}
}
