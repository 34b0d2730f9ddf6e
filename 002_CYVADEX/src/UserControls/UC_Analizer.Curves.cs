/*
 * Draws and restyles the analyzer's ZedGraph charts and sorts its report grid rows by date. The
 * SMS reaction handler rebuilds that chart from `listSMSReaction` as per-interval and
 * running-total series, optionally scaled to percent. The other three menu handlers convert the
 * curves already on one chart between bar and line form, then set a matching Y-axis title. Each
 * handler reads the chosen style from the clicked menu item's `Tag` and ends by rescaling and
 * repainting its chart. The nested comparer orders `DataGridViewRow`s by the first cell, which can
 * hold a real date, a parseable date string or a "month-name year" label.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using CYVADEX.CYVADEXControls;
using CYVADEX.Reports;
using cyvadex.core;
using System.Collections;
using System.Collections.Generic;
using ZedGraph;
using cyvadex.core.Data;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using cyvadex.core;
using cyvadex.core.Data;
using cyvadex.core.Enums;
using cyvadex.core.Utils;
using CYVADEX.CYVADEXControls;
using CYVADEX.Forms;
using CYVADEX.Reports;
using CYVADEX.UserControls;
using LocalizationStrings;
using ZedGraph;

namespace CYVADEX.UserControls
{
	public partial class UC_Analizer : UserControl
	{
		/// <summary>
		/// Rebuilds the SMS reaction chart from scratch for the line style held in the menu item's
		/// `Tag`. A `Tag` of any other type leaves the chart untouched. The sender must be exactly
		/// a `ToolStripMenuItem`, so a subclass is rejected by the exact type comparison.
		/// </summary>
		void SMSReactionChangeCurveType(object sender, EventArgs args)
		{		
			if (sender == null || sender.GetType() != typeof(System.Windows.Forms.ToolStripMenuItem) || ((ToolStripMenuItem)sender).Tag == null)
			{
				return;
			}
			
			if (((ToolStripMenuItem)sender).Tag.GetType() == typeof(LineType))
			{
				
				// Grand totals per series are taken first, because both the trimming test and the
				// percent scaling below divide by them.
				double totalQuantityCall = 0;
				double totalQuantitySMS = 0;
				double totalQuantityMix = 0;
				
				foreach (_ST_SMSReaction row in listSMSReaction)
				{
					totalQuantityCall += row.QuantityCall;
					totalQuantitySMS += row.QuantitySMS;
					totalQuantityMix += row.QuantityMix;

				}
				
				// The old curves and zoom are cleared before the new lists exist, so an empty
				// `listSMSReaction` leaves a titled but empty chart.
				var pane = zedGraphControl_SMSReaction.GraphPane;
				pane.CurveList.Clear();
				pane.Title.Text = tabPageSMSReaction.Text;
				pane.XAxis.Title.Text = CommonStrings.TIME;
				zedGraphControl_SMSReaction.ZoomOutAll(pane);

				zedGraphControl_SMSReaction.AxisChange();
				zedGraphControl_SMSReaction.Invalidate();
				// Running totals for the call, SMS and mixed series, rebuilt in step with the rows
				// in the second pass.
				double tQC1 = 0;
				double tQS1 = 0;
				double tQM1 = 0;
				if (listSMSReaction.Count > 0)
				{
					// Six lists, two per series: the "1" list holds the per-interval count and the
					// "2" list holds the running total. X is read as a time and Y as the plotted
					// value.
					SamplePointList spLiCall1 = new SamplePointList();
					spLiCall1.XType = SampleType.Time;
					spLiCall1.YType = SampleType.Position;
					SamplePointList spLiCall2 = new SamplePointList();
					spLiCall2.XType = SampleType.Time;
					spLiCall2.YType = SampleType.Position;
					SamplePointList spLiSMS1 = new SamplePointList();
					spLiSMS1.XType = SampleType.Time;
					spLiSMS1.YType = SampleType.Position;
					SamplePointList spLiSMS2 = new SamplePointList();
					spLiSMS2.XType = SampleType.Time;
					spLiSMS2.YType = SampleType.Position;
					SamplePointList spLiMix1 = new SamplePointList();
					spLiMix1.XType = SampleType.Time;
					spLiMix1.YType = SampleType.Position;
					SamplePointList spLiMix2 = new SamplePointList();
					spLiMix2.XType = SampleType.Time;
					spLiMix2.YType = SampleType.Position;
					// Every list starts with a zero point at `DateTime.MinValue`, so each curve
					// rises from the origin.
					DateTime timeMark = DateTime.MinValue;
					Sample p = new Sample();
					p.Time = timeMark;
					p.Position = 0;
					spLiCall1.Add(p);
					p = new Sample();
					p.Time = timeMark;
					p.Position = 0;
					spLiCall2.Add(p);
					p = new Sample();
					p.Time = timeMark;
					p.Position = 0;
					spLiSMS1.Add(p);
					p = new Sample();
					p.Time = timeMark;
					p.Position = 0;
					spLiSMS2.Add(p);
					p = new Sample();
					p.Time = timeMark;
					p.Position = 0;
					spLiMix1.Add(p);
					p = new Sample();
					p.Time = timeMark;
					p.Position = 0;
					spLiMix2.Add(p);

					foreach (_ST_SMSReaction row in listSMSReaction)
					{
						tQC1 += row.QuantityCall;
						tQS1 += row.QuantitySMS;
						tQM1 += row.QuantityMix;
						
						// The interval number becomes a seconds offset from `DateTime.MinValue`,
						// so the time axis shows elapsed time rather than calendar dates.
						timeMark = DateTime.MinValue.AddSeconds(row.IntervalNumber);
						// A row's point is kept while the running share is at most 99.5%, or when
						// the row alone exceeds 0.5%. This trims the long tail of tiny intervals.
						// Example with a total of 200: a cumulative 199 (99.5%) is kept, but a
						// later row of 1 call at cumulative 200 (100%, own share 0.5%) is dropped.
						// With a zero total both ratios are NaN and the test is false, so only the
						// origin point remains.
						if ((tQC1 / totalQuantityCall * 100 <= 99.5 || row.QuantityCall / totalQuantityCall * 100 > 0.5))
						{
							p = new Sample();
							p.Time = timeMark;
							p.Position = row.QuantityCall;
							// In `Stack` mode each value becomes a percentage of the series total.
							// For example, 30 of 200 plots as 15, and the running curve ends near
							// 100.
							if ((LineType)((System.Windows.Forms.ToolStripMenuItem)sender).Tag == LineType.Stack && totalQuantityCall != 0)
							{
								p.Position = p.Position / totalQuantityCall * 100;
							}
							spLiCall1.Add(p);
							p = new Sample();
							p.Time = timeMark;
							p.Position = tQC1;
							if ((LineType)((System.Windows.Forms.ToolStripMenuItem)sender).Tag == LineType.Stack && totalQuantityCall != 0)
							{
								p.Position = p.Position / totalQuantityCall * 100;
							}
							spLiCall2.Add(p);
						}
						if ((tQS1 / totalQuantitySMS * 100 <= 99.5 || row.QuantitySMS / totalQuantitySMS * 100 > 0.5))
						{
							p = new Sample();
							p.Time = timeMark;
							p.Position = row.QuantitySMS;
							if ((LineType)((System.Windows.Forms.ToolStripMenuItem)sender).Tag == LineType.Stack && totalQuantitySMS != 0)
							{
								p.Position = p.Position / totalQuantitySMS * 100;
							}
							spLiSMS1.Add(p);
							p = new Sample();
							p.Time = timeMark;
							p.Position = tQS1;
							if ((LineType)((System.Windows.Forms.ToolStripMenuItem)sender).Tag == LineType.Stack && totalQuantitySMS != 0)
							{
								p.Position = p.Position / totalQuantitySMS * 100;
							}
							spLiSMS2.Add(p);
						}
						if ((tQM1 / totalQuantityMix * 100 <= 99.5 || row.QuantityMix / totalQuantityMix * 100 > 0.5))
						{
							p = new Sample();
							p.Time = timeMark;
							p.Position = row.QuantityMix;
							if ((LineType)((System.Windows.Forms.ToolStripMenuItem)sender).Tag == LineType.Stack && totalQuantityMix != 0)
							{
								p.Position = p.Position / totalQuantityMix * 100;
							}
							spLiMix1.Add(p);
							p = new Sample();
							p.Time = timeMark;
							p.Position = tQM1;
							if ((LineType)((System.Windows.Forms.ToolStripMenuItem)sender).Tag == LineType.Stack && totalQuantityMix != 0)
							{
								p.Position = p.Position / totalQuantityMix * 100;
							}
							spLiMix2.Add(p);
						}
					}

					// The box named `Call2` shows the per-interval list `spLiCall1`, and `Call1`
					// shows the running list `spLiCall2`. The SMS and Mix boxes below follow the
					// same crossing. Unchecked boxes add no curve, although their lists were still
					// built.
					if (cyvaDex_CheckBox_SMSReaction_Call2.Checked)
					{
						var lineCall1 = pane.AddCurve(cyvaDex_CheckBox_SMSReaction_Call2.Text, spLiCall1, Color.Red, SymbolType.TriangleDown);
						lineCall1.Line.IsSmooth = true;
						lineCall1.Symbol.Fill = new Fill(Color.White);
						lineCall1.Symbol.Size = 3;
					}

					if (cyvaDex_CheckBox_SMSReaction_Call1.Checked)
					{
						var lineCall2 = pane.AddCurve(cyvaDex_CheckBox_SMSReaction_Call1.Text, spLiCall2, Color.Red, SymbolType.TriangleDown);
						lineCall2.Line.IsSmooth = true;
						lineCall2.Symbol.Fill = new Fill(Color.White);
						lineCall2.Symbol.Size = 3;
					}

					if (cyvaDex_CheckBox_SMSReaction_SMS2.Checked)
					{
						var lineSMS1 = pane.AddCurve(cyvaDex_CheckBox_SMSReaction_SMS2.Text, spLiSMS1, Color.Green, SymbolType.TriangleDown);
						lineSMS1.Line.IsSmooth = true;
						lineSMS1.Symbol.Fill = new Fill(Color.White);
						lineSMS1.Symbol.Size = 3;
					}

					if (cyvaDex_CheckBox_SMSReaction_SMS1.Checked)
					{
						var lineSMS2 = pane.AddCurve(cyvaDex_CheckBox_SMSReaction_SMS1.Text, spLiSMS2, Color.Green, SymbolType.TriangleDown);
						lineSMS2.Line.IsSmooth = true;
						lineSMS2.Symbol.Fill = new Fill(Color.White);
						lineSMS2.Symbol.Size = 3;
					}

					if (cyvaDex_CheckBox_SMSReaction_Mix2.Checked)
					{
						var lineMix1 = pane.AddCurve(cyvaDex_CheckBox_SMSReaction_Mix2.Text, spLiMix1, Color.Blue, SymbolType.TriangleDown);
						lineMix1.Line.IsSmooth = true;
						lineMix1.Symbol.Fill = new Fill(Color.White);
						lineMix1.Symbol.Size = 3;
					}

					if (cyvaDex_CheckBox_SMSReaction_Mix1.Checked)
					{
						var lineMix2 = pane.AddCurve(cyvaDex_CheckBox_SMSReaction_Mix1.Text, spLiMix2, Color.Blue, SymbolType.TriangleDown);
						lineMix2.Line.IsSmooth = true;
						lineMix2.Symbol.Fill = new Fill(Color.White);
						lineMix2.Symbol.Size = 3;
					}



				}


				// After curves are added, zooming out and `AxisChange` let ZedGraph recompute the
				// axis ranges from the new data, and `Invalidate` schedules a repaint.
				zedGraphControl_SMSReaction.ZoomOutAll(pane);
				zedGraphControl_SMSReaction.AxisChange();
				zedGraphControl_SMSReaction.Invalidate();
				// The Y title shows "%" only for `Stack`, matching the percent scaling applied to
				// the points above.
				if ((LineType)((System.Windows.Forms.ToolStripMenuItem)sender).Tag == LineType.Stack)
				{
					zedGraphControl_SMSReaction.GraphPane.YAxis.Title.Text = CommonStrings.ORDER_COUNT + ", " + "%";
				}
				else
				{
					zedGraphControl_SMSReaction.GraphPane.YAxis.Title.Text = CommonStrings.ORDER_COUNT + ", " + CommonStrings.PCS;
				}
				// The rescale runs again after the Y title changes, so the layout accounts for the
				// new title.
				zedGraphControl_SMSReaction.ZoomOutAll(zedGraphControl_SMSReaction.GraphPane);
				zedGraphControl_SMSReaction.AxisChange();
				zedGraphControl_SMSReaction.Invalidate();
			}			
		}
		
		/// <summary>
		/// Switches every curve on `zedGraph1` to the bar or line style held in the clicked item's
		/// `Tag`. `BarType` and `LineType` tags are the only ones handled, and any other tag only
		/// triggers the final rescale. The control's own `Tag` records which family (the `Type`
		/// object) was chosen last.
		/// </summary>
		void ChangeCurveType(object sender, EventArgs args)
		{
			
			if (sender == null || sender.GetType() != typeof(System.Windows.Forms.ToolStripMenuItem) || ((ToolStripMenuItem)sender).Tag == null)
			{
				return;
			}

			if (((ToolStripMenuItem)sender).Tag.GetType() == typeof(BarType))
			{
				zedGraph1.Tag = typeof(BarType);
				// The pane-wide `BarSettings.Type` decides stacking for all bars, so per-curve
				// conversion only has to change the item kind.
				zedGraph1.GraphPane.BarSettings.Type = (BarType)((ToolStripMenuItem)sender).Tag;
				int count = zedGraph1.GraphPane.CurveList.Count;
				// Curves that are not already bars are replaced at the same index, keeping legend
				// order and stacking order. The new item takes the old curve's label, points and
				// colour, with a solid fill and no border. Removing and inserting at `n` keeps the
				// count fixed, so the cached `count` stays valid.
				for (int n = 0; n < count; n++)
				{
					CurveItem c = zedGraph1.GraphPane.CurveList[n];
					if (!c.IsBar)
					{
						BarItem bar = new BarItem(c.Label.Text, c.Points, c.Color);
						bar.Bar.Fill = new Fill(c.Color);
						bar.Bar.Border.IsVisible = false;
						zedGraph1.GraphPane.CurveList.RemoveAt(n);
						zedGraph1.GraphPane.CurveList.Insert(n, bar);
					}
				}
				// `PercentStack` draws shares of a 100% column, so the axis is titled in percent.
				// Every other bar type shows raw counts in pieces.
				if (zedGraph1.GraphPane.BarSettings.Type == BarType.PercentStack)
				{
					zedGraph1.GraphPane.YAxis.Title.Text = CommonStrings.ORDER_COUNT + ", " + "%";
				}
				else
				{
					zedGraph1.GraphPane.YAxis.Title.Text = CommonStrings.ORDER_COUNT + ", " + CommonStrings.PCS;
				}
			}
			else if (((ToolStripMenuItem)sender).Tag.GetType() == typeof(LineType))
			{
				zedGraph1.Tag = typeof(LineType);
				// For lines the pane-level `LineType` selects stacked versus normal drawing. Any
				// curve that is not a line becomes a smoothed line with a white-to-colour gradient
				// fill at 45 degrees and small white-filled markers.
				zedGraph1.GraphPane.LineType = (LineType)((ToolStripMenuItem)sender).Tag;
				int count = zedGraph1.GraphPane.CurveList.Count;
				for (int n = 0; n < count; n++)
				{
					CurveItem c = zedGraph1.GraphPane.CurveList[n];
					if (!c.IsLine)
					{
						var line = new LineItem(c.Label.Text, c.Points, c.Color, SymbolType.TriangleDown);
						line.Line.IsSmooth = true;
						line.Line.Fill = new Fill(Color.White, c.Color, 45);
						line.Symbol.Fill = new Fill(Color.White);
						line.Symbol.Size = 5;
						zedGraph1.GraphPane.CurveList.RemoveAt(n);
						zedGraph1.GraphPane.CurveList.Insert(n, line);
					}
				}
				if (zedGraph1.GraphPane.LineType == LineType.Stack)
				{
					zedGraph1.GraphPane.YAxis.Title.Text = CommonStrings.ORDER_COUNT + ", " + "%";
				}
				else
				{
					zedGraph1.GraphPane.YAxis.Title.Text = CommonStrings.ORDER_COUNT + ", " + CommonStrings.PCS;
				}
			}

			// The axes are recomputed and the chart repainted whichever branch ran, even when the
			// tag matched neither type.
			zedGraph1.ZoomOutAll(zedGraph1.GraphPane);
			zedGraph1.AxisChange();
			zedGraph1.Invalidate();
		}
		
		/// <summary>
		/// Applies the same bar/line switching and axis titling as `ChangeCurveType`, but to
		/// `zedGraphControl_AutosetDriversCount`.
		/// </summary>
		void AutoassignOffersChangeCurveType(object sender, EventArgs args)
		{
			if (sender == null || sender.GetType() != typeof(System.Windows.Forms.ToolStripMenuItem) || ((ToolStripMenuItem)sender).Tag == null)
			{
				return;
			}
			
			// Only curves of the other kind are rebuilt, so repeating the same choice changes just
			// the pane setting and the title.
			if (((ToolStripMenuItem)sender).Tag.GetType() == typeof(BarType))
			{
				zedGraphControl_AutosetDriversCount.Tag = typeof(BarType);
				zedGraphControl_AutosetDriversCount.GraphPane.BarSettings.Type = (BarType)((ToolStripMenuItem)sender).Tag;
				int count = zedGraphControl_AutosetDriversCount.GraphPane.CurveList.Count;
				for (int n = 0; n < count; n++)
				{
					CurveItem c = zedGraphControl_AutosetDriversCount.GraphPane.CurveList[n];
					if (!c.IsBar)
					{
						BarItem bar = new BarItem(c.Label.Text, c.Points, c.Color);
						bar.Bar.Fill = new Fill(c.Color);
						bar.Bar.Border.IsVisible = false;
						zedGraphControl_AutosetDriversCount.GraphPane.CurveList.RemoveAt(n);
						zedGraphControl_AutosetDriversCount.GraphPane.CurveList.Insert(n, bar);
					}
				}
				if (zedGraphControl_AutosetDriversCount.GraphPane.BarSettings.Type == BarType.PercentStack)
				{
					zedGraphControl_AutosetDriversCount.GraphPane.YAxis.Title.Text = CommonStrings.ORDER_COUNT + ", " + "%";
				}
				else
				{
					zedGraphControl_AutosetDriversCount.GraphPane.YAxis.Title.Text = CommonStrings.ORDER_COUNT + ", " + CommonStrings.PCS;
				}
			}
			else if (((ToolStripMenuItem)sender).Tag.GetType() == typeof(LineType))
			{
				// Lines here get the same gradient fill and size-5 markers as on `zedGraph1`.
				zedGraphControl_AutosetDriversCount.Tag = typeof(LineType);
				zedGraphControl_AutosetDriversCount.GraphPane.LineType = (LineType)((ToolStripMenuItem)sender).Tag;
				int count = zedGraphControl_AutosetDriversCount.GraphPane.CurveList.Count;
				for (int n = 0; n < count; n++)
				{
					CurveItem c = zedGraphControl_AutosetDriversCount.GraphPane.CurveList[n];
					if (!c.IsLine)
					{
						var line = new LineItem(c.Label.Text, c.Points, c.Color, SymbolType.TriangleDown);
						line.Line.IsSmooth = true;
						line.Line.Fill = new Fill(Color.White, c.Color, 45);
						line.Symbol.Fill = new Fill(Color.White);
						line.Symbol.Size = 5;
						zedGraphControl_AutosetDriversCount.GraphPane.CurveList.RemoveAt(n);
						zedGraphControl_AutosetDriversCount.GraphPane.CurveList.Insert(n, line);
					}
				}
				if (zedGraphControl_AutosetDriversCount.GraphPane.LineType == LineType.Stack)
				{
					zedGraphControl_AutosetDriversCount.GraphPane.YAxis.Title.Text = CommonStrings.ORDER_COUNT + ", " + "%";
				}
				else
				{
					zedGraphControl_AutosetDriversCount.GraphPane.YAxis.Title.Text = CommonStrings.ORDER_COUNT + ", " + CommonStrings.PCS;
				}
			}

			// Rescale and repaint are needed because converted items and new stack settings change
			// the value ranges.
			zedGraphControl_AutosetDriversCount.ZoomOutAll(zedGraphControl_AutosetDriversCount.GraphPane);
			zedGraphControl_AutosetDriversCount.AxisChange();
			zedGraphControl_AutosetDriversCount.Invalidate();
		}
		
		/// <summary>
		/// Applies the same bar/line switching and axis titling to
		/// `zedGraphControl_CanceledOrderCount`.
		/// </summary>
		void CanceledOrderCountChangeCurveType(object sender, EventArgs args)
		{
			if (sender == null || sender.GetType() != typeof(System.Windows.Forms.ToolStripMenuItem) || ((ToolStripMenuItem)sender).Tag == null)
			{
				return;
			}

			if (((ToolStripMenuItem)sender).Tag.GetType() == typeof(BarType))
			{
				zedGraphControl_CanceledOrderCount.Tag = typeof(BarType);
				zedGraphControl_CanceledOrderCount.GraphPane.BarSettings.Type = (BarType)((ToolStripMenuItem)sender).Tag;
				int count = zedGraphControl_CanceledOrderCount.GraphPane.CurveList.Count;
				for (int n = 0; n < count; n++)
				{
					CurveItem c = zedGraphControl_CanceledOrderCount.GraphPane.CurveList[n];
					if (!c.IsBar)
					{
						BarItem bar = new BarItem(c.Label.Text, c.Points, c.Color);
						bar.Bar.Fill = new Fill(c.Color);
						bar.Bar.Border.IsVisible = false;
						zedGraphControl_CanceledOrderCount.GraphPane.CurveList.RemoveAt(n);
						zedGraphControl_CanceledOrderCount.GraphPane.CurveList.Insert(n, bar);
					}
				}
				if (zedGraphControl_CanceledOrderCount.GraphPane.BarSettings.Type == BarType.PercentStack)
				{
					zedGraphControl_CanceledOrderCount.GraphPane.YAxis.Title.Text = CommonStrings.ORDER_COUNT + ", " + "%";
				}
				else
				{
					zedGraphControl_CanceledOrderCount.GraphPane.YAxis.Title.Text = CommonStrings.ORDER_COUNT + ", " + CommonStrings.PCS;
				}
			}
			else if (((ToolStripMenuItem)sender).Tag.GetType() == typeof(LineType))
			{
				// Storing the `Type` object in the control's `Tag` records which family was last
				// applied to this chart.
				zedGraphControl_CanceledOrderCount.Tag = typeof(LineType);
				zedGraphControl_CanceledOrderCount.GraphPane.LineType = (LineType)((ToolStripMenuItem)sender).Tag;
				int count = zedGraphControl_CanceledOrderCount.GraphPane.CurveList.Count;
				for (int n = 0; n < count; n++)
				{
					CurveItem c = zedGraphControl_CanceledOrderCount.GraphPane.CurveList[n];
					if (!c.IsLine)
					{
						var line = new LineItem(c.Label.Text, c.Points, c.Color, SymbolType.TriangleDown);
						line.Line.IsSmooth = true;
						line.Line.Fill = new Fill(Color.White, c.Color, 45);
						line.Symbol.Fill = new Fill(Color.White);
						line.Symbol.Size = 5;
						zedGraphControl_CanceledOrderCount.GraphPane.CurveList.RemoveAt(n);
						zedGraphControl_CanceledOrderCount.GraphPane.CurveList.Insert(n, line);
					}
				}
				if (zedGraphControl_CanceledOrderCount.GraphPane.LineType == LineType.Stack)
				{
					zedGraphControl_CanceledOrderCount.GraphPane.YAxis.Title.Text = CommonStrings.ORDER_COUNT + ", " + "%";
				}
				else
				{
					zedGraphControl_CanceledOrderCount.GraphPane.YAxis.Title.Text = CommonStrings.ORDER_COUNT + ", " + CommonStrings.PCS;
				}
			}

			// Final rescale and repaint for the canceled-order chart.
			zedGraphControl_CanceledOrderCount.ZoomOutAll(zedGraphControl_CanceledOrderCount.GraphPane);
			zedGraphControl_CanceledOrderCount.AxisChange();
			zedGraphControl_CanceledOrderCount.Invalidate();
		}
		
		/// <summary>
		/// Orders grid rows by the value in their first cell, with the chosen direction applied to
		/// most results through `sortOrderModifier`.
		/// </summary>
		class ReportPartnerProgramDateComparer : IComparer
		{
			/// <summary>
			/// Both fields are static, so they are shared by every instance, and each new comparer
			/// overwrites the direction and group type used by all of them.
			/// </summary>
			static int sortOrderModifier = 1;
			static int _type = 3;

			/// <summary>
			/// Only Descending sets the modifier to -1 and Ascending sets it to 1. `SortOrder.None`
			/// keeps whatever value the shared field already held.
			/// </summary>
			public ReportPartnerProgramDateComparer(SortOrder sortOrder, int selectedGroupType)
			{
				if (sortOrder == SortOrder.Descending)
				{
					sortOrderModifier = -1;
				}
				else if (sortOrder == SortOrder.Ascending)
				{
					sortOrderModifier = 1;
				}
				_type = selectedGroupType;
			}

			//Сравнение дат с русскими месяцами и сортировка годов по убыванию
			public int Compare(Object x, Object y)
			{
				DateTime time1 = DateTime.MinValue;
				DateTime time2 = DateTime.MinValue;

				int result = 0;
				try
				{
					var rowX = (DataGridViewRow)x;
					var rowY = (DataGridViewRow)y;
					// Null and tagged rows return before the final multiply. Rows with a `Tag`
					// come first in ascending order and last in descending order, and two tagged
					// rows count as equal.
					if (rowX == null)
					{
						return 1;
					}
					else if (rowY == null)
					{
						return -1;
					}
					else if ((rowX.Tag != null) || (rowY.Tag != null))
					{
						return (rowX.Tag != null && rowY.Tag != null) ? 0 : (rowX.Tag != null ? -sortOrderModifier : sortOrderModifier);
					}
					string dateX = rowX.Cells[0].Value.ToString();
					string dateY = rowY.Cells[0].Value.ToString();
					// Cells holding real `DateTime` values compare chronologically, and the
					// direction is applied at the end.
					if (rowX.Cells[0].Value is DateTime && (rowY.Cells[0].Value is DateTime))
					{
						time1 = (DateTime)rowX.Cells[0].Value;
						time2 = (DateTime)rowY.Cells[0].Value;
						result = time1.CompareTo(time2);
					}
					else
					{
						// Text after the first space in the X cell is cut from both strings at
						// that same position before parsing.
						int startOfMonth = dateX.IndexOf(" ");
						if (startOfMonth != -1)
						{
							dateX = dateX.Substring(0, startOfMonth);
							dateY = dateY.Substring(0, startOfMonth);
						}

						if (DateTime.TryParse(dateX, out time1) && DateTime.TryParse(dateY, out time2))
						{
							// The sign is flipped before the final multiply, so in ascending order
							// later dates come first.
							result = -CompareDateTime(time1, time2);
						}
						else if (DateTime.TryParse(dateX, out time1) && !DateTime.TryParse(dateY, out time2))
						{
							// When only X parses, it is compared with `DateTime.MaxValue` and the
							// flipped result is positive, so the parseable row is placed after the
							// other.
							result = -CompareDateTime(time1, DateTime.MaxValue);
						}
						else
						{
							dateX = rowX.Cells[0].Value.ToString();
							dateY = rowY.Cells[0].Value.ToString();
							// The "month-name year" branch runs only for group type 2 when neither
							// full string contains '-'. Otherwise the rows are equal, returned
							// without the direction.
							if (!(_type == 2
							      && dateX.IndexOf('-') == -1
							      && dateY.IndexOf('-') == -1))
							{
								return 0;
							}
							
							// The full cell text splits on spaces into month name at index 0 and
							// year at index 1. Example in ascending order: "Март 2021" against
							// "Январь 2022" finds 2021 < 2022 and returns +1, so the later year
							// sorts first.
							var splitX = dateX.Split(new char[] { ' ' });
							var splitY = dateY.Split(new char[] { ' ' });

							int year1 = Convert.ToInt32(splitX[1]);
							int year2 = Convert.ToInt32(splitY[1]);

							if (year1 < year2)
							{
								return sortOrderModifier;
							}
							else if (year1 > year2)
							{
								return -1 * sortOrderModifier;
							}
							else
							{
								int month1 = MonthNameToInt(splitX[0]);
								int month2 = MonthNameToInt(splitY[0]);
								if (month1 < month2)
								{
									return sortOrderModifier;
								}
								else if (month1 > month2)
								{
									return -1 * sortOrderModifier;
								}
								else
								{
									result = 0;
								}
							}
						}
					}
					// Ties from either date path fall back to comparing the full cell text as
					// strings.
					if (result == 0)
					{
						result = string.Compare(rowX.Cells[0].Value.ToString(), rowY.Cells[0].Value.ToString());
					}
				}
				catch (Exception ex)
				{
					// Any failure, such as a null cell value, a short split, a non-numeric year or
					// an unknown month name, is logged as a warning. The result reached so far is
					// then returned with the direction applied.
					Global.Logger.MessageException(EnumLogType.Warn, ex);
				}
				return result * sortOrderModifier;
			}

			/// <summary>
			/// A plain chronological comparison, negated by the caller.
			/// </summary>
			private int CompareDateTime(DateTime left, DateTime right)
			{
				return left.CompareTo(right);
			}

			/// <summary>
			/// Maps the twelve month names used in the grid labels to 1–12 for ordering. Any other
			/// text throws `ArgumentException`, which `Compare` catches and logs.
			/// </summary>
			private int MonthNameToInt(string name)
			{
				switch (name)
				{
					case "Январь":
						return 1;
					case "Февраль":
						return 2;
					case "Март":
						return 3;
					case "Апрель":
						return 4;
					case "Май":
						return 5;
					case "Июнь":
						return 6;
					case "Июль":
						return 7;
					case "Август":
						return 8;
					case "Сентябрь":
						return 9;
					case "Октябрь":
						return 10;
					case "Ноябрь":
						return 11;
					case "Декабрь":
						return 12;
					default:
						throw new ArgumentException("Неизвестное имя месяца '" + name + "'");
				}
			}
		}

	}
}
