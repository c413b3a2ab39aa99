/*
 * Builds and shows the main chart from the saved configuration, with a separate path for the
 * clustering view. ViewChart reads cnfg.LastChart and resolves premises names, variable names and
 * counter lists for one or two series according to the chart type. It then builds titles and hands
 * everything to VChartApply. LoadLastClustering loads the configuration and reuses or seeds a
 * LastClustering definition, saving any seeded one. It works out the view interval and calls
 * ViewClustering, hiding the navigation controls when nothing can be shown. ViewClustering renders
 * one series and then uses PosActualLevel to step the cluster-level spinner back, calling
 * ChangeClusterLevel at each step, while LoadClustering rebuilds the chart area, legend and two
 * line series for clustering mode.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;

using Dundas.Charting.WinControl;
using LogMessages;
using Configurations;
using PeCoGraphDataBusinessLayer;
using Languages;

namespace DrabeTo
{
    public partial class MainGraphic : UserControl
	{
		/// <summary>
		/// Returns true only when a premises name was resolved and VChartApply was reached; it
		/// returns false when the premises name is empty or when any exception is thrown, and the
		/// exception is logged. ManyShops, Many_Variables and ManyGroups all take
		/// arrlCountersGroup, while every other chart type uses the per-counter fields.
		/// </summary>
		private bool ViewChart(ActualViewInterval aViewInterval, Configurations.General cnfg)
		{
			bool blnReturn = false;

			try
			{
				string strTitle1;
                string strTitle2;
                // The empty defaults matter: an empty strPremises1 later means there is nothing to
                // show, and the second-series strings stay empty for single-series chart types.
                string strPremises1 = "";
                string strVariable1 = "";
                string strPremises2 = "";
                string strVariable2 = "";

				// arrlCounters2 is only filled for a two-counter comparison; in every other case
				// VChartApply receives null for it.
				ArrayList arrlCounters1 = null;
				ArrayList arrlCounters2 = null;

                if (cnfg.LastChart.TypeChart == TypeOfChart.ManyShops)
                {
                    strPremises1 = mdataBusiness.GetGroupName(cnfg.LastChart.Group1Group);
                    strVariable1 = cnfg.LastChart.Group1Variable;
                    arrlCounters1 = cnfg.LastChart.arrlCountersGroup;
                }
                else if (cnfg.LastChart.TypeChart == TypeOfChart.Many_Variables)
                {
                    // The same ItemVariable id is looked up as a shop or as a group depending on
                    // IsPremises; strVariable1 stays empty in this branch.
                    if (cnfg.LastChart.IsPremises)
                    {
                        strPremises1 = Languages.Language.Messages["LBL_SHOP"] + " - " +
                        mdataBusiness.GetShopName(cnfg.LastChart.ItemVariable);
                    }
                    else
                    {
                        strPremises1 = Languages.Language.Messages["LBL_GROUP"] + " - " +
                            mdataBusiness.GetGroupName(cnfg.LastChart.ItemVariable);
                    }
                    arrlCounters1 = cnfg.LastChart.arrlCountersGroup;
                }
                else if (cnfg.LastChart.TypeChart == TypeOfChart.ManyGroups)
                {
                    strPremises1 = Languages.Language.Messages["LBL_ALL_GROUPS"];
                    strVariable1 = cnfg.LastChart.Group1Variable;
                    arrlCounters1 = cnfg.LastChart.arrlCountersGroup;
                }
                else
                {
                    // A negative Count1Variable means Count1Shop holds a group id and the variable
                    // name comes from Group1Variable; zero or more means a shop id plus a variable
                    // id to look up.
                    if (cnfg.LastChart.Count1Variable >= 0)
                    {
                        strPremises1 = mdataBusiness.GetShopName(cnfg.LastChart.Count1Shop);
                        strVariable1 = mdataBusiness.GetVariableName(cnfg.LastChart.Count1Variable);
                    }
                    else
                    {
                        strPremises1 = mdataBusiness.GetGroupName(cnfg.LastChart.Count1Shop);
                        strVariable1 = cnfg.LastChart.Group1Variable;
                    }
                    arrlCounters1 = cnfg.LastChart.arrlCountersVariable1;

                    // The second counter is resolved by the same negative-id rule from the Count2
                    // fields and carries its own counter list.
                    if (cnfg.LastChart.TypeChart == TypeOfChart.Counter_Comparison2Counters)
                    {//combined
                        if (cnfg.LastChart.Count2Variable >= 0)
                        {
                            strPremises2 = mdataBusiness.GetShopName(cnfg.LastChart.Count2Shop);
                            strVariable2 = mdataBusiness.GetVariableName(cnfg.LastChart.Count2Variable);
                        }
                        else
                        {
                            strPremises2 = mdataBusiness.GetGroupName(cnfg.LastChart.Count2Shop);
                            strVariable2 = cnfg.LastChart.Group2Variable;
                        }
                        arrlCounters2 = cnfg.LastChart.arrlCountersVariable2;
                    }
                    else if (cnfg.LastChart.TypeChart == TypeOfChart.Counter_Comparison2Periods)
                    {//comparing periods in the same chart
                        // Both periods share premises and variable, and arrlCounters2 stays null,
                        // so the two series differ only through the dtFrom2/dtTo2 dates.
                        strPremises2 = strPremises1;
                        strVariable2 = strVariable1;
                    }
                }

				//format titles
				if (strPremises1.Length > 0)
				{
					// FormatSeriesTitles may fill either title; any title it leaves null or empty
					// is built by the fallbacks below.
					Miscellaneous.FormatSeriesTitles(cnfg.LastChart.TypeChart, cnfg.LastChart.DefDayOfWeek,
						cnfg.LastChart.HFrom, cnfg.LastChart.HTo,
						aViewInterval.dtFrom1, aViewInterval.dtTo1, aViewInterval.dtFrom2, aViewInterval.dtTo2,
						strPremises1,
						strPremises2, strVariable1, strVariable2,
						out strTitle1,
						out strTitle2, cnfg.LastChart.PieChartInterval);
                    
                    string strDayOfWeek = "";
                    // Only the day-of-week evaluation passes a localized day name on to
                    // VChartApply; every other type passes an empty string.
                    if (cnfg.LastChart.TypeChart == TypeOfChart.Counter_EvaluationDayOfWeek)
                    {
                        strDayOfWeek = GetDayOfWeek(cnfg.LastChart.DefDayOfWeek);
                    }

                    if (string.IsNullOrEmpty(strTitle1))
                    {

                        // For a single-day interval the title shows the localized weekday and
                        // date, with the key built from the upper-cased enum name, so Monday
                        // becomes "LBL_MONDAY". Otherwise the title shows a from-to date range.
                        if (aViewInterval.dtFrom1 == aViewInterval.dtTo1)
                        {
                            strTitle1 = strPremises1 + "; " + strVariable1 + "; " + Language.Messages["LBL_" + aViewInterval.dtFrom1.DayOfWeek.ToString().ToUpper()] + ", " +
                                aViewInterval.dtFrom1.ToShortDateString();
                        }
                        else
                        {
                            strTitle1 = strPremises1 + "; " + strVariable1 + "; " + aViewInterval.dtFrom1.ToShortDateString() + " " +
                                Language.Messages["LBL_TO"] + " " + aViewInterval.dtTo1.ToShortDateString();
                        }

                        // The hour range is appended only when it is narrower than the full 0..23
                        // day. HTo is the last included hour, so the end shows HTo + 1: HFrom 9
                        // and HTo 17 give "09:00 <to> 18:00".
                        if (cnfg.LastChart.HFrom > 0 || cnfg.LastChart.HTo < 23)
                        {
                            strTitle1 += "; " + cnfg.LastChart.HFrom.ToString("00") + ":00 " +
                                Language.Messages["LBL_TO"] + " " + (cnfg.LastChart.HTo + 1).ToString("00") + ":00";
                        }
                    }

                    // This mirrors the first title using the period-2 dates; for single-series
                    // types the premises and variable are empty, so the fallback text starts with
                    // "; ".
                    if (string.IsNullOrEmpty(strTitle2))
                    {
                        if (aViewInterval.dtFrom2 == aViewInterval.dtTo2)
                        {
                            strTitle2 = strPremises2 + "; " + strVariable2 + "; " + Language.Messages["LBL_" + aViewInterval.dtFrom2.DayOfWeek.ToString().ToUpper()] + ", " +
                                aViewInterval.dtFrom2.ToShortDateString();
                        }
                        else
                        {
                            strTitle2 = strPremises2 + "; " + strVariable2 + "; " + aViewInterval.dtFrom2.ToShortDateString() + " " +
                                Language.Messages["LBL_TO"] + " " + aViewInterval.dtTo2.ToShortDateString();
                        }
                        if (cnfg.LastChart.HFrom > 0 || cnfg.LastChart.HTo < 23)
                        {
                            strTitle2 += "; " + cnfg.LastChart.HFrom.ToString("00") + ":00 " +
                                Language.Messages["LBL_TO"] + " " + (cnfg.LastChart.HTo + 1).ToString("00") + ":00";
                        }
                    }
                    
					// Both variable ids go through unchanged, so a negative id marking a group
					// reaches VChartApply along with the resolved names.
					VChartApply(strPremises1, strPremises2, strVariable1, cnfg.LastChart.Count1Variable,
						strVariable2, cnfg.LastChart.Count2Variable,
						aViewInterval.dtFrom1,
						aViewInterval.dtTo1, aViewInterval.dtFrom2, aViewInterval.dtTo2,
						cnfg.LastChart.HFrom, cnfg.LastChart.HTo,
						arrlCounters1, arrlCounters2, strTitle1, strTitle2, cnfg.LastChart.DefDayOfWeek, strDayOfWeek,
						cnfg.LastChart.TypeChart,
						cnfg.LastChart.PieChartInterval,
						false);

					blnReturn = true;
				}
				else
				{
					blnReturn = false;
				}
			}
			catch (Exception ex)
			{
				blnReturn = false;
				// The failure is logged and turned into a false return rather than thrown to the
				// caller.
				LogMessages.MisarelMessages.MsgError.UnexpectedError("MainGraphic", "ViewChart", ex);
			}

			return blnReturn;
		}

		/// <summary>
		/// Restores the spinner from the configuration and decides whether a clustering can be
		/// shown. It reuses the saved definition or seeds a default from the shops, and hides the
		/// chart controls when nothing is displayed.
		/// </summary>
		private void LoadLastClustering()
		{
			try
			{
				bool blnLast = false;
				Configurations.General cnfg = new Configurations.General();
				if (cnfg.Load())
				{
					//init configuration (the last period's days may have lowered the Maximum)
					this.nudClusterLevels.Maximum = 7;
					// Setting Value outside Minimum..Maximum makes NumericUpDown throw, which is
					// why Maximum is raised first.
					this.nudClusterLevels.Value = cnfg.InitClusterLevel;
					//load last chart
					if (cnfg.LastClustering.Count1Shop > 0)
					{
						// A saved definition with a shop is reused as-is when it has a counter
						// list. Without one, it is reused only when the variable type is
						// Calculated or CalculatedSumImported.
						if (cnfg.LastClustering.arrlCountersVariable1 != null)
						{
							blnLast = true;
						}
						else
						{
							// If the variable row is not found, blnLast stays false and a default
							// definition is seeded below.
							DataRow row = mdataBusiness.GetVariable(cnfg.LastClustering.Count1Variable);
							if (row != null)
							{
								PeCoGraphDataBusinessLayer.VariablesType variableType =
									(PeCoGraphDataBusinessLayer.VariablesType)row["IdTipoVariable"];
								blnLast = variableType == PeCoGraphDataBusinessLayer.VariablesType.Calculated ||
									variableType == PeCoGraphDataBusinessLayer.VariablesType.CalculatedSumImported;
							}
						}
					}
					// A default can only be seeded when at least one shop exists; with no shops,
					// blnLast stays false and the controls are hidden.
					if (!blnLast)
					{
						DataRow[] rowShops = mdataBusiness.GetShops();
						if (rowShops.Length > 0)
						{
							int intShop = 0;
							int intVariable = 0;
							DateTime dtStart = DateTime.Now;
							DataRow rowShop;
							string strManualType = mdataBusiness.GetParameter("LastDownloadManualItemType");
							// If the manual item is zero or less, or its shop is not found, the
							// Count1 fields keep whatever values they were loaded with. If no
							// manual date is stored, dtStart stays at the current time.
							if (strManualType.Length > 0 && strManualType == "0") //manual download
							{
								// Convert.ToInt32 throws on non-numeric text; the outer catch logs
								// it, and the hide block below is skipped.
								int intManualItem = Convert.ToInt32(mdataBusiness.GetParameter("LastDownloadManualItem"));
								if (intManualItem > 0)
								{
									rowShop = mdataBusiness.GetShop(intManualItem);
									if (rowShop != null)
									{
										intShop = Convert.ToInt32(rowShop["IdTienda"]);
										// The series is the shop's "TotalIn" variable, and its
										// counter list is loaded so that later loads take the
										// reuse path.
										intVariable = mdataBusiness.GetIdVariableShop(intShop, "TotalIn");
										cnfg.LastClustering.Count1Shop = intShop;
										cnfg.LastClustering.Count1Variable = intVariable;
										cnfg.LastClustering.arrlCountersVariable1 = mdataBusiness.GetCountersVariable(intVariable);
									}
								}
								string strManualDate = mdataBusiness.GetParameter("LastDownloadManualDate");
								if (strManualDate.Length > 0)
								{
									// The start is one month before the stored manual date, cut to
									// midnight.
									dtStart = Convert.ToDateTime(strManualDate).AddMonths(-1).Date;
								}
							}
							else //automated download
							{
								// The shop named "counter_demo" is preferred, with the first shop
								// returned as the fallback. The start is five months before now
								// and keeps the current time of day.
								rowShop = mdataBusiness.GetShop("counter_demo");
								if (rowShop == null)
								{
									rowShop = rowShops[0];
								}
								intShop = Convert.ToInt32(rowShop["IdTienda"]);
								dtStart = System.DateTime.Now.AddMonths(-5);
								cnfg.LastClustering.Count1Shop = intShop;
								intVariable = mdataBusiness.GetIdVariableShop(intShop, "TotalIn");
								cnfg.LastClustering.Count1Variable = intVariable;
								cnfg.LastClustering.arrlCountersVariable1 = mdataBusiness.GetCountersVariable(intVariable);
							}

							cnfg.LastClustering.StartDate1 = dtStart;
							cnfg.LastClustering.ByCalendar = false;
							// Seeded definitions measure a duration in months rather than calendar
							// dates, with a default of six.
							cnfg.LastClustering.NumDuration = 6;
							cnfg.LastClustering.HFrom = cnfg.StartWorkingTime;
							// The window ends on the hour before the working start and wraps past
							// midnight, so it always spans 24 hours. A start of 6 gives (6 + 23) %
							// 24 = 5, and a start of 0 gives 23.
							cnfg.LastClustering.HTo = (cnfg.StartWorkingTime + 24 - 1) % 24;
							// Saving means the next load finds a counter list and reuses this
							// definition instead of seeding again.
							cnfg.Save();
							blnLast = true;
						}
					}

					if (blnLast)
					{
						ActualViewInterval aViewInterval = new ActualViewInterval();
						aViewInterval.dtFrom1 = cnfg.LastClustering.StartDate1;

						// By-calendar definitions use the stored end date. Otherwise the end is
						// the start plus NumDuration months, minus one day, which makes the end
						// inclusive.
						if (cnfg.LastClustering.ByCalendar)
						{
							aViewInterval.dtTo1 = cnfg.LastClustering.EndDate1;
						}
						else
						{
							int DayDesp = -1;
							// For 12 months the end moves back by the start's day of month, so it
							// lands on the last day of the month before. A start on day 15 plus 12
							// months, minus 15 days, ends on the previous month's last day.
							if (cnfg.LastClustering.NumDuration == 12)
								DayDesp = -aViewInterval.dtFrom1.Day;

							aViewInterval.dtTo1 = aViewInterval.dtFrom1.AddMonths(cnfg.LastClustering.NumDuration).AddDays(DayDesp);
						}

						// The render result replaces blnLast, so a failed ViewClustering also
						// hides the controls.
						blnLast = ViewClustering(aViewInterval, cnfg);
					}
				}

				//hide all if there is no data
				if (!blnLast)
				{
					// Every chart-related control is hidden or disabled so that an empty view
					// offers no navigation, zoom, live or export actions.
					chartMain.Visible = false;
					btnNextInterval.Visible = false;
					btnPrevInterval.Visible = false;
					btnZoomView1Day.Visible = false;
					btnZoomView7Days.Visible = false;
					btnZoomView15Days.Visible = false;
					btnZoomView30Days.Visible = false;
					btnZoomView90Days.Visible = false;
					btnZoomView365Days.Visible = false;
					btnZoomViewLastData.Visible = false;
					cmbDetailLevel.Visible = false;
					tbtnLive.Enabled = false;
					tcbxLive.Enabled = false;
					pnlCalendar.Visible = false;
					lblClusterLevels.Visible = false;
					nudClusterLevels.Visible = false;
					tbtnExportFile.Enabled = false;
					tlsPopup.Visible = false;
					tlsPopupGroup.Visible = false;
					tlblLoading.Visible = false;
				}
			}
			catch (Exception ex)
			{
				// An exception here is logged, and the hide block is not reached.
				LogMessages.MisarelMessages.MsgError.UnexpectedError("MainGraphic", "LoadLastClustering", ex);
			}
		}

		/// <summary>
		/// Renders a single clustering series. The second-series slots receive the same dates,
		/// counters and title as the first, with empty premises and variable names.
		/// </summary>
		private bool ViewClustering(ActualViewInterval aViewInterval, Configurations.General cnfg)
		{
			bool blnReturn = false;

			try
			{
				string strTitle1;
				string strTitle2;
				string strPremises1 = "";
				string strVariable1 = "";

				ArrayList arrlCounters1 = null;
				// A negative Count1Variable means a group, and its variable name comes from the
				// first column of the first row of the view's underlying table. Because that row
				// is read from the table, any sort or filter on the view does not affect which row
				// is used.
				if (cnfg.LastClustering.Count1Variable >= 0)
				{
					strPremises1 = mdataBusiness.GetShopName(cnfg.LastClustering.Count1Shop);
                    strVariable1 = mdataBusiness.GetVariableName(cnfg.LastClustering.Count1Variable);
				}
				else
				{
					strPremises1 = mdataBusiness.GetGroupName(cnfg.LastClustering.Count1Shop);
					DataView dvVariables = mdataBusiness.GetVariablesGroup(cnfg.LastClustering.Count1Shop);
					if (dvVariables.Count > 0)
					{
						foreach (DataRow row in dvVariables.Table.Rows)
						{
							strVariable1 = row[0].ToString();
							break;
						}
					}
				}
				arrlCounters1 = cnfg.LastClustering.arrlCountersVariable1;

				// Both names must be non-empty; a group with no variables, for example, makes this
				// return false.
				if (strPremises1.Length > 0 &&
					strVariable1.Length > 0)
				{
					// Clustering titles use day 0, repeat period 1 as period 2 and use the Days
					// interval; strTitle2 is discarded and strTitle1 is passed for both series.
					Miscellaneous.FormatSeriesTitles(TypeOfChart.Clustering, 0,
						cnfg.LastClustering.HFrom, cnfg.LastClustering.HTo,
						aViewInterval.dtFrom1, aViewInterval.dtTo1, aViewInterval.dtFrom1, aViewInterval.dtTo1,
						strPremises1, "", strVariable1, "", out strTitle1, out strTitle2, TypePieChartInterval.Days);

					// The spinner value is read before VChartApply so that PosActualLevel can step
					// back to it afterwards.
					decimal nudClusterLevelValue = this.nudClusterLevels.Value;
					//Mostrar la grafica
					VChartApply(strPremises1, "", strVariable1, cnfg.LastClustering.Count1Variable,
						"", cnfg.LastClustering.Count1Variable,
						aViewInterval.dtFrom1, aViewInterval.dtTo1,
						aViewInterval.dtFrom1, aViewInterval.dtTo1,
						cnfg.LastClustering.HFrom, cnfg.LastClustering.HTo,
						arrlCounters1,
						arrlCounters1,
						strTitle1, strTitle1, 0, "", TypeOfChart.Clustering, TypePieChartInterval.Days, false);
					PosActualLevel(nudClusterLevelValue);

					blnReturn = true;
				}
				else
				{
					blnReturn = false;
				}
			}
			catch (Exception ex)
			{
				blnReturn = false;
				LogMessages.MisarelMessages.MsgError.UnexpectedError("MainGraphic", "ViewClustering", ex);
			}

			return blnReturn;
		}

		/// <summary>
		/// Moves the spinner one step at a time toward actualPos and calls
		/// ChangeClusterLevel(false) after each step. A move from 5 to 3 makes two calls. Upward
		/// moves stop at Maximum, so a target of 9 with Maximum 7 stops at 7. Downward moves have
		/// no such check, and a Value set below Minimum throws and is logged by the catch.
		/// </summary>
		private void PosActualLevel(decimal actualPos)
		{
			try
			{
				if (this.nudClusterLevels.Value > actualPos)
				{
					while (this.nudClusterLevels.Value > actualPos)
					{
						this.nudClusterLevels.Value--;
						ChangeClusterLevel(false);
					}
				}
				else if (this.nudClusterLevels.Value < actualPos)
				{
					while (this.nudClusterLevels.Value < actualPos &&
						this.nudClusterLevels.Value < this.nudClusterLevels.Maximum)
					{
						this.nudClusterLevels.Value++;
						ChangeClusterLevel(false);
					}
				}
			}
			catch (Exception ex)
			{
				LogMessages.MisarelMessages.MsgError.UnexpectedError("MainGraphic", "PosActualLevel", ex);
			}
		}

		/// <summary>
		/// Maps 1 to Monday through 7 to Sunday, which differs from .NET DayOfWeek, where Sunday is
		/// 0. Any other number returns an empty string.
		/// </summary>
		private string GetDayOfWeek(int intDayOfWeek)
		{
			string strReturn = "";

			try
			{
				switch (intDayOfWeek)
				{
					case 1:
						strReturn = Language.Messages["LBL_MONDAY"];
						break;
					case 2:
						strReturn = Language.Messages["LBL_TUESDAY"];
						break;
					case 3:
						strReturn = Language.Messages["LBL_WEDNESDAY"];
						break;
					case 4:
						strReturn = Language.Messages["LBL_THURSDAY"];
						break;
					case 5:
						strReturn = Language.Messages["LBL_FRIDAY"];
						break;
					case 6:
						strReturn = Language.Messages["LBL_SATURDAY"];
						break;
					case 7:
						strReturn = Language.Messages["LBL_SUNDAY"];
						break;
				}
			}
			catch (Exception ex)
			{
				strReturn = "";
				LogMessages.MisarelMessages.MsgError.UnexpectedError("MainGraphic", "GetDayOfWeek", ex);
			}

			return strReturn;
		}

		/// <summary>
		/// Switches the control into clustering mode by showing the level spinner, calendar and
		/// prev/next buttons and hiding zoom, detail, popup and file-menu items. It then rebuilds
		/// the chart area, legend and series from scratch, and each collection is cleared before
		/// adding, so repeated calls do not stack elements.
		/// </summary>
		private void LoadClustering()
		{
			lblClusterLevels.Visible = true;
			this.nudClusterLevels.Visible = true;
			pnlCalendar.Visible = true;
			this.btnNextInterval.Visible = true;
			this.btnPrevInterval.Visible = true;
			this.btnZoomView1Day.Visible = false;
			this.btnZoomView7Days.Visible = false;
			this.btnZoomView15Days.Visible = false;
			this.btnZoomView30Days.Visible = false;
			this.btnZoomView90Days.Visible = false;
			this.btnZoomView365Days.Visible = false;
			btnZoomViewLastData.Visible = false;
			this.cmbDetailLevel.Visible = false;

			this.tlsPopup.Visible = false;
			this.tlsPopupGroup.Visible = false;
			this.tbtnTotal.Visible = false;
			this.mnuItOpen.Visible = false;
			this.mnuItSave.Visible = false;
			mnuItSaveAsTemplate.Visible = mnuItOpenTemplate.Visible = mnuItManageTemplates.Visible = false;
			this.mnuItSeparator1.Visible = false;
			this.mnuItExportToFile.Visible = false;
			this.mnuItExportToImage.Visible = false;
			this.lblShopClustering.Visible = true;
			this.mnuItSetupConfig.Visible = false;
			this.lblAnalysis.Visible = true;

			lblClusterLevels.BackColor = SystemColors.Control;

			chartMain.Titles.Clear();
			chartMain.BackColor = SystemColors.Control;
			chartMain.BorderLineColor = Color.Black;
			chartMain.BorderLineStyle = ChartDashStyle.Solid;

			#region ChartArea
			ChartArea chartArea1 = new ChartArea();
			chartArea1.Area3DStyle.Light = LightStyle.Realistic;
			// With Crossing at double.MinValue, the X axis crosses at the minimum Y value.
			chartArea1.AxisX.Crossing = double.MinValue;
			chartArea1.AxisX.LabelsAutoFit = false;
			chartArea1.AxisX.LabelStyle.Font = new Font("Microsoft Sans Serif", 8F, FontStyle.Bold);
			chartArea1.AxisX.LabelStyle.Interval = 0D;
			chartArea1.AxisX.LabelStyle.IntervalOffset = 0D;
			chartArea1.AxisX.LabelStyle.IntervalOffsetType = DateTimeIntervalType.Auto;
			chartArea1.AxisX.LabelStyle.IntervalType = DateTimeIntervalType.Auto;
			chartArea1.AxisX.LineStyle = ChartDashStyle.NotSet;
			chartArea1.AxisX.LineWidth = 5;
			chartArea1.AxisX.MajorGrid.Interval = 1D;
			chartArea1.AxisX.MajorGrid.IntervalOffset = 0D;
			chartArea1.AxisX.MajorGrid.IntervalOffsetType = DateTimeIntervalType.Auto;
			chartArea1.AxisX.MajorGrid.IntervalType = DateTimeIntervalType.Auto;
			chartArea1.AxisX.MajorGrid.LineColor = Color.LightGray;
			chartArea1.AxisX.MajorTickMark.Interval = 0D;
			chartArea1.AxisX.MajorTickMark.IntervalOffset = 0D;
			chartArea1.AxisX.MajorTickMark.IntervalOffsetType = DateTimeIntervalType.Auto;
			chartArea1.AxisX.MajorTickMark.IntervalType = DateTimeIntervalType.Auto;
			chartArea1.AxisX.Margin = false;
			chartArea1.AxisX.ScrollBar.Buttons = ScrollBarButtonStyle.SmallScroll;
			chartArea1.AxisX.Title = Language.Messages["LBL_AXISXHOURS"];
			chartArea1.AxisX.TitleAlignment = StringAlignment.Center;
			chartArea1.AxisX2.LineStyle = ChartDashStyle.NotSet;
			chartArea1.AxisX2.LineWidth = 5;
			chartArea1.AxisX2.LabelStyle.Interval = 0D;
			chartArea1.AxisX2.LabelStyle.IntervalOffset = 0D;
			chartArea1.AxisX2.LabelStyle.IntervalOffsetType = DateTimeIntervalType.Auto;
			chartArea1.AxisX2.LabelStyle.IntervalType = DateTimeIntervalType.Auto;
			chartArea1.AxisX2.MajorGrid.Interval = 0D;
			chartArea1.AxisX2.MajorGrid.IntervalOffset = 0D;
			chartArea1.AxisX2.MajorGrid.IntervalOffsetType = DateTimeIntervalType.Auto;
			chartArea1.AxisX2.MajorGrid.IntervalType = DateTimeIntervalType.Auto;
			chartArea1.AxisX2.MajorGrid.LineColor = Color.LightGray;
			chartArea1.AxisX2.MajorTickMark.Interval = 0D;
			chartArea1.AxisX2.MajorTickMark.IntervalOffset = 0D;
			chartArea1.AxisX2.MajorTickMark.IntervalOffsetType = DateTimeIntervalType.Auto;
			chartArea1.AxisX2.MajorTickMark.IntervalType = DateTimeIntervalType.Auto;
			chartArea1.AxisY.LabelsAutoFit = false;
			chartArea1.AxisY.LabelStyle.Font = new Font("Microsoft Sans Serif", 8F, FontStyle.Bold);
			chartArea1.AxisY.LabelStyle.Interval = 0D;
			chartArea1.AxisY.LabelStyle.IntervalOffset = 1D;
			chartArea1.AxisY.LabelStyle.IntervalOffsetType = DateTimeIntervalType.Auto;
			chartArea1.AxisY.LabelStyle.IntervalType = DateTimeIntervalType.Auto;
			chartArea1.AxisY.MajorGrid.Interval = 0D;
			chartArea1.AxisY.MajorGrid.IntervalOffset = 0D;
			chartArea1.AxisY.MajorGrid.IntervalOffsetType = DateTimeIntervalType.Auto;
			chartArea1.AxisY.MajorGrid.IntervalType = DateTimeIntervalType.Auto;
			chartArea1.AxisY.MajorGrid.LineColor = Color.LightGray;
			chartArea1.AxisY.MajorTickMark.Interval = 0D;
			chartArea1.AxisY.MajorTickMark.IntervalOffset = 0D;
			chartArea1.AxisY.MajorTickMark.IntervalOffsetType = DateTimeIntervalType.Auto;
			chartArea1.AxisY.MajorTickMark.IntervalType = DateTimeIntervalType.Auto;
			chartArea1.AxisY.Minimum = -1D;
			chartArea1.AxisY.ScrollBar.Buttons = ScrollBarButtonStyle.SmallScroll;
			chartArea1.AxisY.Title = Language.Messages["LBL_COUNT"];
			chartArea1.AxisY.TitleAlignment = StringAlignment.Center;
			chartArea1.AxisY.View.Zoomable = false;
			chartArea1.AxisY2.LabelStyle.Interval = 0D;
			chartArea1.AxisY2.LabelStyle.IntervalOffset = 0D;
			chartArea1.AxisY2.LabelStyle.IntervalOffsetType = DateTimeIntervalType.Auto;
			chartArea1.AxisY2.LabelStyle.IntervalType = DateTimeIntervalType.Auto;
			chartArea1.AxisY2.MajorGrid.Interval = 0D;
			chartArea1.AxisY2.MajorGrid.IntervalOffset = 0D;
			chartArea1.AxisY2.MajorGrid.IntervalOffsetType = DateTimeIntervalType.Auto;
			chartArea1.AxisY2.MajorGrid.IntervalType = DateTimeIntervalType.Auto;
			chartArea1.AxisY2.MajorGrid.LineColor = Color.LightGray;
			chartArea1.AxisY2.MajorTickMark.Interval = 0D;
			chartArea1.AxisY2.MajorTickMark.IntervalOffset = 0D;
			chartArea1.AxisY2.MajorTickMark.IntervalOffsetType = DateTimeIntervalType.Auto;
			chartArea1.AxisY2.MajorTickMark.IntervalType = DateTimeIntervalType.Auto;
			chartArea1.BackColor = SystemColors.Control;
			chartArea1.CursorX.UserSelection = true;
			// Both positions are percentages. The area takes 94% with a 3% margin on each side,
			// and the inner plot values are relative to that area.
			chartArea1.InnerPlotPosition.Auto = false;
			chartArea1.InnerPlotPosition.Height = 88.47046F;
			chartArea1.InnerPlotPosition.Width = 86.29647F;
			chartArea1.InnerPlotPosition.X = 12.028F;
			chartArea1.InnerPlotPosition.Y = 1.67553F;
			// The area and legend are both named "Default", and the series created below do not
			// set an area or legend name of their own.
			chartArea1.Name = "Default";
			chartArea1.Position.Auto = false;
			chartArea1.Position.Height = 94F;
			chartArea1.Position.Width = 94F;
			chartArea1.Position.X = 3F;
			chartArea1.Position.Y = 3F;
			chartMain.ChartAreas.Clear();
			chartMain.ChartAreas.Add(chartArea1);
			#endregion

			#region Legend
			Legend legend1 = new Legend();
			// The legend is disabled, so series names are not shown; only the axis titles and
			// value labels describe the data.
			legend1.Enabled = false;
			legend1.Name = "Default";
			chartMain.Legends.Clear();
			chartMain.Legends.Add(legend1);
			#endregion

			this.chartMain.Name = "chartMain";
			chartMain.Palette = ChartColorPalette.Pastel;

			#region Series
			Series series1 = new Series();
			// An alpha of 120 out of 255 gives the series border a semi-transparent dark gray.
			series1.BorderColor = Color.FromArgb(120, 64, 64, 64);
			series1.BorderWidth = 1;
			series1.ChartType = "Line";
			// With the .NET custom format "#", values are labelled as whole numbers, so 12.6 shows
			// as "13" and zero shows no label.
			series1.LabelFormat = "#";
			series1.Name = "Series1";
			series1.ShadowOffset = 1;
			series1.ShowLabelAsValue = true;
			series1.XValueType = ChartValueTypes.Double;
			series1.YValueType = ChartValueTypes.Double;
			// The second series has the same line style but no value labels, so only the first
			// series shows numbers on its points.
			Series series2 = new Series();
			series2.BorderColor = Color.FromArgb(120, 64, 64, 64);
			series2.BorderWidth = 1;
			series2.ChartType = "Line";
			series2.Name = "Series2";
			series2.ShadowOffset = 1;
			series2.XValueType = ChartValueTypes.Double;
			series2.YValueType = ChartValueTypes.Double;
			chartMain.Series.Clear();
			chartMain.Series.Add(series1);
			chartMain.Series.Add(series2);
			#endregion

			this.chartMain.TabIndex = 0;
		}
	}
}
