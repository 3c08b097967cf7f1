// Stand-in for the DevExpress WinForms control suite (written from Velratec's calls alone).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraCharts
{
	/// <summary>Lays out and draws a chart plainly: titles, strips, grid, series (bars, areas, lines), labels and axes.</summary>
	internal class ChartPainter
	{
		private const int AxisGap = 4;

		private ChartControl chart;
		private Graphics g;
		private XYDiagram diagram;
		private Font font;
		private Rectangle bounds;
		private Rectangle plot;
		private List<Series> visibleSeries = new List<Series>();
		private Dictionary<Series, List<SeriesPoint>> points = new Dictionary<Series, List<SeriesPoint>>();
		private List<string> categories = new List<string>();
		private bool qualitative;
		private bool dateTime;
		private Dictionary<AxisBase, double[]> ranges = new Dictionary<AxisBase, double[]>();
		private Dictionary<AxisBase, List<AxisLabelItem>> labels = new Dictionary<AxisBase, List<AxisLabelItem>>();
		private Dictionary<AxisBase, int> labelWidths = new Dictionary<AxisBase, int>();

		public ChartPainter(ChartControl chart, Graphics g)
		{
			this.chart = chart;
			this.g = g;
			this.diagram = chart.Diagram as XYDiagram;
			this.font = chart.Font;
		}

		private IEnumerable<AxisYBase> AxesY
		{
			get { return new AxisYBase[] { diagram.AxisY }.Concat(diagram.SecondaryAxesY.Cast<AxisYBase>()); }
		}

		/// <summary>
		/// Only titles, strips, grid, interlacing, series, point labels and axes are drawn; the
		/// legend, axis titles, chart border, pane fill and crosshair that DevExpress draws for
		/// these settings never appear here.
		/// </summary>
		public void Draw()
		{
			g.SmoothingMode = SmoothingMode.AntiAlias;
			DrawTitles(true);

			// Under 20 pixels nothing more is drawn and SmallChartText is never shown, whereas
			// DevExpress displays that text when the chart is too small for its diagram.
			if (diagram == null || bounds.Width < 20 || bounds.Height < 20)
			{
				return;
			}

			Layout();

			if (points.Values.All(x => x.Count == 0))
			{
				if (!string.IsNullOrEmpty(chart.EmptyChartText.Text))
				{
					DrawText(chart.EmptyChartText.Text, chart.EmptyChartText.Font, Color.Gray, bounds, StringAlignment.Center, StringAlignment.Center);
				}
				return;
			}

			foreach (AxisYBase axis in AxesY)
			{
				DrawInterlacedAndGrid(axis, false);
			}
			DrawInterlacedAndGrid(diagram.AxisX, true);
			foreach (AxisYBase axis in AxesY)
			{
				DrawStrips(axis);
			}
			DrawStrips(diagram.AxisX);

			g.SetClip(plot);
			foreach (Series s in visibleSeries)
			{
				DrawSeries(s);
			}
			g.ResetClip();

			foreach (Series s in visibleSeries)
			{
				DrawPointLabels(s);
			}

			DrawAxes();
		}

		/// <summary>Zooms the X axes by factor around the argument under the mouse, within the whole range.</summary>
		public void ZoomX(int x, double factor)
		{
			// Only the X axes zoom, and only through the mouse wheel; the keyboard and Y-axis zoom
			// options and every scrolling option are ignored here, unlike DevExpress.
			if (diagram == null)
			{
				return;
			}

			using (g = chart.CreateGraphics())
			{
				DrawTitles(false);
				Layout();
			}

			double[] range = ranges[diagram.AxisX];
			double[] whole = WholeRange();
			if (plot.Width <= 0 || whole == null)
			{
				return;
			}

			double v = range[0] + (x - plot.Left) * (range[1] - range[0]) / plot.Width;
			double min = Math.Max(whole[0], v - (v - range[0]) * factor);
			double max = Math.Min(whole[1], v + (range[1] - v) * factor);
			if (max > min)
			{
				diagram.AxisX.Range.SetMinMaxValues(min, max);
				foreach (SecondaryAxisX axis in diagram.SecondaryAxesX)
				{
					axis.Range.SetMinMaxValues(min, max);
				}
			}
		}

		/// <summary>The argument of the X axis under an x of the chart; NaN beside the plot.</summary>
		public double ArgumentAt(int x)
		{
			if (diagram == null)
			{
				return double.NaN;
			}

			using (g = chart.CreateGraphics())
			{
				DrawTitles(false);
				Layout();
			}

			double[] range = ranges[diagram.AxisX];
			if (plot.Width <= 0 || x < plot.Left || x > plot.Right)
			{
				return double.NaN;
			}
			return range[0] + (x - plot.Left) * (range[1] - range[0]) / plot.Width;
		}

		private double[] WholeRange()
		{
			AxisRange range = diagram.AxisX.Range;
			if (!range.ScrollingRange.Auto)
			{
				return new double[] { ToDouble(range.ScrollingRange.MinValue), ToDouble(range.ScrollingRange.MaxValue) };
			}
			return DataRangeX();
		}

		#region Layout

		private void Layout()
		{
			foreach (Series s in chart.Series)
			{
				if (s.Visible && s.View is XYDiagramSeriesViewBase)
				{
					visibleSeries.Add(s);
					points[s] = s.GetPoints();
				}
			}

			SeriesPoint first = points.Values.SelectMany(x => x).FirstOrDefault(x => x.Argument != null);
			qualitative = visibleSeries.Any(x => x.ArgumentScaleType == ScaleType.Qualitative) ||
				first != null && visibleSeries.All(x => x.ArgumentScaleType == ScaleType.Auto) && !(first.Argument is DateTime) && !IsNumber(first.Argument);
			dateTime = !qualitative && first != null && first.Argument is DateTime;

			if (qualitative)
			{
				foreach (SeriesPoint p in points.Values.SelectMany(x => x))
				{
					string text = Convert.ToString(p.Argument);
					if (!categories.Contains(text))
					{
						categories.Add(text);
					}
				}
			}

			double[] dataX = DataRangeX() ?? new double[] { 0, 1 };
			ranges[diagram.AxisX] = AxisRangeX(diagram.AxisX, dataX);
			foreach (SecondaryAxisX axis in diagram.SecondaryAxesX)
			{
				ranges[axis] = axis.Range.Auto ? ranges[diagram.AxisX] : AxisRangeX(axis, dataX);
			}

			foreach (AxisYBase axis in AxesY)
			{
				ranges[axis] = AxisRangeY(axis);
			}

			// First pass with an estimated plot to size the labels, then the real plot.
			plot = bounds;
			MakeLabels();

			int left = bounds.Left + diagram.Margins.Left;
			int right = bounds.Right - diagram.Margins.Right;
			foreach (AxisYBase axis in AxesY.Where(x => x.Visible))
			{
				int width = AxisWidth(axis);
				if (((Axis2D)axis).Alignment == AxisAlignment.Far)
				{
					right -= width;
				}
				else
				{
					left += width;
				}
			}

			int bottom = bounds.Bottom - diagram.Margins.Bottom;
			if (diagram.AxisX.Visible)
			{
				// MaxLineCount only reserves height for at most two lines; labels are drawn on one
				// unwrapped line and Label.Angle is ignored, whereas DevExpress wraps and rotates
				// axis labels by these settings.
				bottom -= diagram.AxisX.Tickmarks.Length + AxisGap + (diagram.AxisX.Label.Visible ? font.Height * Math.Max(1, Math.Min(2, diagram.AxisX.Label.MaxLineCount)) : 0);
			}

			int top = bounds.Top + diagram.Margins.Top + font.Height / 2;
			plot = new Rectangle(left, top, Math.Max(1, right - left), Math.Max(1, bottom - top));
			labels.Clear();
			MakeLabels();
		}

		private static bool IsNumber(object value)
		{
			return value is double || value is float || value is int || value is long || value is short || value is byte || value is decimal;
		}

		private double ArgumentPosition(object argument)
		{
			if (qualitative)
			{
				return categories.IndexOf(Convert.ToString(argument));
			}
			return ToDouble(argument);
		}

		private static double ToDouble(object value)
		{
			if (value is DateTime)
			{
				return ((DateTime)value).ToOADate();
			}
			return value == null ? 0 : Convert.ToDouble(value, CultureInfo.InvariantCulture);
		}

		private double[] DataRangeX()
		{
			if (qualitative)
			{
				return new double[] { -0.5, Math.Max(0, categories.Count - 1) + 0.5 };
			}

			double min = double.MaxValue;
			double max = double.MinValue;
			foreach (Series s in visibleSeries)
			{
				double half = s.View is BarSeriesView ? ((BarSeriesView)s.View).BarWidth / 2 : 0;
				foreach (SeriesPoint p in points[s])
				{
					double x = ArgumentPosition(p.Argument);
					min = Math.Min(min, x - half);
					max = Math.Max(max, x + half);
				}
			}

			if (min > max)
			{
				return null;
			}
			if (min == max)
			{
				return new double[] { min - 1, max + 1 };
			}
			return new double[] { min, max };
		}

		private double[] AxisRangeX(AxisXBase axis, double[] data)
		{
			if (!axis.Range.Auto && !qualitative && ToDouble(axis.Range.MaxValue) > ToDouble(axis.Range.MinValue))
			{
				return new double[] { ToDouble(axis.Range.MinValue), ToDouble(axis.Range.MaxValue) };
			}

			axis.Range.SetAutoValues(data[0], data[1]);
			return data;
		}

		private double[] AxisRangeY(AxisYBase axis)
		{
			if (!axis.Range.Auto && ToDouble(axis.Range.MaxValue) > ToDouble(axis.Range.MinValue))
			{
				return new double[] { ToDouble(axis.Range.MinValue), ToDouble(axis.Range.MaxValue) };
			}

			double min = double.MaxValue;
			double max = double.MinValue;
			foreach (Series s in visibleSeries.Where(x => AxisYOf(x) == axis))
			{
				foreach (SeriesPoint p in points[s])
				{
					min = Math.Min(min, p.Values[0]);
					max = Math.Max(max, p.Values[0]);
				}
			}

			if (min > max)
			{
				min = 0;
				max = 1;
			}
			if (axis.Range.AlwaysShowZeroLevel)
			{
				min = Math.Min(min, 0);
				max = Math.Max(max, 0);
			}
			if (axis.Range.SideMarginsEnabled)
			{
				double margin = (max - min) * 0.05;
				max += margin;
				min = min < 0 || !axis.Range.AlwaysShowZeroLevel ? min - margin : min;
			}
			if (min == max)
			{
				// a single value lies in the middle of the range (zero at its bottom)
				min -= min == 0 ? 0 : 0.5;
				max = min + 1;
			}

			axis.Range.SetAutoValues(min, max);
			return new double[] { min, max };
		}

		private AxisYBase AxisYOf(Series s)
		{
			return ((XYDiagramSeriesViewBase)s.View).AxisY ?? diagram.AxisY;
		}

		private AxisXBase AxisXOf(Series s)
		{
			AxisXBase axis = ((XYDiagramSeriesViewBase)s.View).AxisX ?? diagram.AxisX;
			return ranges.ContainsKey(axis) ? axis : diagram.AxisX;
		}

		private float X(AxisBase axis, double value)
		{
			double[] r = ranges[axis];
			return (float)(plot.Left + (value - r[0]) / (r[1] - r[0]) * plot.Width);
		}

		private float Y(AxisBase axis, double value)
		{
			double[] r = ranges[axis];
			return (float)(plot.Bottom - (value - r[0]) / (r[1] - r[0]) * plot.Height);
		}

		private static double NiceStep(double range, int count)
		{
			double raw = range / Math.Max(1, count);
			double magnitude = Math.Pow(10, Math.Floor(Math.Log10(raw)));
			double norm = raw / magnitude;
			return (norm <= 1 ? 1 : norm <= 2 ? 2 : norm <= 5 ? 5 : 10) * magnitude;
		}

		private void MakeLabels()
		{
			MakeLabels(diagram.AxisX, true);
			foreach (AxisYBase axis in AxesY)
			{
				MakeLabels(axis, false);
			}
		}

		/// <summary>The axis' tick values and texts: its custom labels, or categories, or nice steps.</summary>
		private void MakeLabels(AxisBase axis, bool isX)
		{
			List<AxisLabelItem> items = new List<AxisLabelItem>();
			double[] r = ranges[axis];

			if (axis.CustomLabels.Count > 0)
			{
				foreach (CustomAxisLabel label in axis.CustomLabels)
				{
					items.Add(new AxisLabelItem(axis, label.AxisValue, label.Name));
				}
			}
			else if (isX && qualitative)
			{
				foreach (string category in categories)
				{
					items.Add(new AxisLabelItem(axis, category, category));
				}
			}
			else if (r[1] > r[0])
			{
				// Tick spacing comes from the plot size alone; GridSpacingAuto, MinorCount and the
				// date-time grid alignment and measure unit are ignored, whereas DevExpress
				// honours them.
				int count = Math.Max(2, (isX ? plot.Width / 80 : plot.Height / 40));
				double step = NiceStep(r[1] - r[0], count);
				if (isX && dateTime)
				{
					step = Math.Max(1, Math.Round(step));
				}

				double start = Math.Ceiling(r[0] / step);
				for (int i = 0; i < 500 && (start + i) * step <= r[1] + step * 1e-9; i++)
				{
					double value = Math.Round((start + i) * step, 9);
					if (isX && dateTime)
					{
						DateTime date = DateTime.FromOADate(value);
						// Dates always use the short date format here; DateTimeOptions.Format is
						// ignored, whereas DevExpress formats date-time labels by it.
						items.Add(new AxisLabelItem(axis, date, date.ToShortDateString()));
					}
					else
					{
						items.Add(new AxisLabelItem(axis, value, value.ToString(CultureInfo.CurrentCulture)));
					}
				}
			}

			int width = 0;
			foreach (AxisLabelItem item in items)
			{
				item.Text = chart.OnCustomDrawAxisLabel(axis, item.AxisValue, item.Text);
				width = Math.Max(width, (int)Math.Ceiling(g.MeasureString(item.Text ?? "", font).Width));
			}

			labels[axis] = items;
			labelWidths[axis] = width;
		}

		private int AxisWidth(AxisBase axis)
		{
			return axis.Tickmarks.Length + AxisGap * 2 + (axis.Label.Visible ? labelWidths[axis] : 0);
		}

		private double LabelPosition(AxisLabelItem item, bool isX)
		{
			if (isX && qualitative && !(item.AxisValue is double))
			{
				return categories.IndexOf(Convert.ToString(item.AxisValue));
			}
			return ToDouble(item.AxisValue);
		}

		#endregion

		#region Drawing

		private void DrawText(string text, Font textFont, Color color, RectangleF rect, StringAlignment alignment, StringAlignment lineAlignment)
		{
			using (StringFormat format = new StringFormat { Alignment = alignment, LineAlignment = lineAlignment })
			using (Brush brush = new SolidBrush(color))
			{
				g.DrawString(text, textFont, brush, rect, format);
			}
		}

		/// <summary>Takes the padding and the titles' rows off the bounds; draws the titles if asked.</summary>
		private void DrawTitles(bool draw)
		{
			Rectangle client = chart.ClientRectangle;
			bounds = new Rectangle(client.Left + chart.Padding.Left, client.Top + chart.Padding.Top,
				client.Width - chart.Padding.Left - chart.Padding.Right, client.Height - chart.Padding.Top - chart.Padding.Bottom);

			foreach (ChartTitle title in chart.Titles.Where(x => x.Visible && !string.IsNullOrEmpty(x.Text)))
			{
				int height = title.Font.Height + AxisGap;
				if (draw)
				{
					DrawText(title.Text, title.Font, title.TextColor.IsEmpty ? Color.DimGray : title.TextColor,
						new Rectangle(bounds.Left, bounds.Top, bounds.Width, height), title.Alignment, StringAlignment.Center);
				}
				bounds = new Rectangle(bounds.Left, bounds.Top + height, bounds.Width, bounds.Height - height);
			}
		}

		private static Pen MakePen(Color color, float width, DashStyle style)
		{
			Pen pen = new Pen(color, width);
			switch (style)
			{
				case DashStyle.Dot: pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot; break;
				case DashStyle.Dash: pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash; break;
			}
			return pen;
		}

		private void DrawInterlacedAndGrid(AxisBase axis, bool isX)
		{
			List<double> ticks = labels[axis].Select(x => LabelPosition(x, isX)).OrderBy(x => x).ToList();

			if (axis.Interlaced && !isX)
			{
				// Interlacing uses a fixed translucent gray and applies only to Y axes; DevExpress
				// also interlaces X axes and honours InterlacedFillStyle.
				using (Brush brush = new SolidBrush(Color.FromArgb(20, 128, 128, 128)))
				{
					for (int i = 0; i + 1 < ticks.Count; i += 2)
					{
						float y1 = Y(axis, ticks[i + 1]);
						float y2 = Y(axis, ticks[i]);
						g.FillRectangle(brush, plot.Left, Math.Max(plot.Top, y1), plot.Width, Math.Min(plot.Bottom, y2) - Math.Max(plot.Top, y1));
					}
				}
			}

			if (axis.GridLines.Visible)
			{
				using (Pen pen = MakePen(Color.FromArgb(160, Color.Gray), 1, axis.GridLines.LineStyle.DashStyle))
				{
					foreach (double tick in ticks)
					{
						if (isX)
						{
							float x = X(axis, tick);
							if (x >= plot.Left && x <= plot.Right)
								g.DrawLine(pen, x, plot.Top, x, plot.Bottom);
						}
						else
						{
							float y = Y(axis, tick);
							if (y >= plot.Top && y <= plot.Bottom)
								g.DrawLine(pen, plot.Left, y, plot.Right, y);
						}
					}
				}
			}
		}

		private void DrawStrips(AxisBase axis)
		{
			foreach (Strip strip in axis.Strips)
			{
				// a strip of the argument axis is a band across the plot's height
				AxisXBase axisX = axis as AxisXBase;
				float from = axisX != null ? Math.Max(plot.Left, X(axisX, ToDouble(strip.MinValue))) : Math.Max(plot.Top, Y(axis, ToDouble(strip.MaxValue)));
				float to = axisX != null ? Math.Min(plot.Right, X(axisX, ToDouble(strip.MaxValue))) : Math.Min(plot.Bottom, Y(axis, ToDouble(strip.MinValue)));
				if (to <= from)
				{
					continue;
				}

				RectangleF rect = axisX != null ? new RectangleF(from, plot.Top, to - from, plot.Height) : new RectangleF(plot.Left, from, plot.Width, to - from);
				RectangleGradientFillOptions gradient = strip.FillStyle.Options as RectangleGradientFillOptions;
				Brush brush = strip.FillStyle.FillMode == FillMode.Gradient && gradient != null ?
					(Brush)new LinearGradientBrush(new RectangleF(rect.X, rect.Y - 1, rect.Width, rect.Height + 2), strip.Color, gradient.Color2, LinearGradientMode.Vertical) :
					new SolidBrush(strip.Color);
				using (brush)
				{
					g.FillRectangle(brush, rect);
				}
			}
		}

		private Color SeriesColor(Series s)
		{
			Color color = s.View.Color;
			return color.IsEmpty ? chart.GetPaletteColor(chart.Series.IndexOf(s)) : color;
		}

		private PointF[] Positions(Series s)
		{
			AxisXBase ax = AxisXOf(s);
			AxisYBase ay = AxisYOf(s);
			return points[s].Select(p => new PointF(X(ax, ArgumentPosition(p.Argument)), Y(ay, p.Values[0]))).OrderBy(p => p.X).ToArray();
		}

		private float Baseline(Series s)
		{
			AxisYBase axis = AxisYOf(s);
			double[] r = ranges[axis];
			return Y(axis, Math.Max(r[0], Math.Min(r[1], 0)));
		}

		private void DrawSeries(Series s)
		{
			PointF[] positions = Positions(s);
			if (positions.Length == 0)
			{
				return;
			}

			Color color = SeriesColor(s);

			if (s.View is BarSeriesView)
			{
				BarSeriesView view = (BarSeriesView)s.View;
				AxisXBase ax = AxisXOf(s);
				float baseline = Baseline(s);
				using (Brush brush = new SolidBrush(Color.FromArgb(255 - view.Transparency, color)))
				using (Pen pen = new Pen(view.Border.Color.IsEmpty ? ControlPaint.Dark(color) : view.Border.Color, view.Border.Thickness))
				{
					foreach (SeriesPoint p in points[s])
					{
						double x = ArgumentPosition(p.Argument);
						float x1 = X(ax, x - view.BarWidth / 2);
						float x2 = X(ax, x + view.BarWidth / 2);
						float y = Y(AxisYOf(s), p.Values[0]);
						RectangleF rect = RectangleF.FromLTRB(x1, Math.Min(y, baseline), Math.Max(x2, x1 + 1), Math.Max(y, baseline));
						g.FillRectangle(brush, rect);
						if (rect.Width > 2)
						{
							g.DrawRectangle(pen, rect.X, rect.Y, rect.Width, rect.Height);
						}
					}
				}
			}
			else if (s.View is AreaSeriesViewBase)
			{
				AreaSeriesViewBase view = (AreaSeriesViewBase)s.View;
				float baseline = Baseline(s);
				List<PointF> polygon = new List<PointF>(positions);
				polygon.Insert(0, new PointF(positions[0].X, baseline));
				polygon.Add(new PointF(positions[positions.Length - 1].X, baseline));

				// a spline's curve through the points (its tension 0-100 % as GDI+'s 0-1), else straight segments
				float tension = view is SplineAreaSeriesView ? ((SplineAreaSeriesView)view).LineTensionPercent / 100f : 0;
				using (GraphicsPath path = new GraphicsPath())
				using (Brush brush = new SolidBrush(Color.FromArgb(255 - view.Transparency, color)))
				{
					path.AddLine(polygon[0], positions[0]);
					if (positions.Length > 1)
						path.AddCurve(positions, tension);
					path.AddLine(positions[positions.Length - 1], polygon[polygon.Count - 1]);
					g.FillPath(brush, path);
				}
				if (positions.Length > 1)
				{
					using (Pen pen = new Pen(view.Border.Color.IsEmpty ? color : view.Border.Color, view.Border.Thickness))
					{
						g.DrawCurve(pen, positions, tension);
					}
				}
				if (view.MarkerVisibility == DefaultBoolean.True)
				{
					DrawMarkers(positions, view.MarkerOptions, color);
				}
			}
			else if (s.View is LineSeriesView)
			{
				LineSeriesView view = (LineSeriesView)s.View;
				if (positions.Length > 1)
				{
					using (Pen pen = new Pen(color, 2))
					{
						g.DrawLines(pen, positions);
					}
				}
				if (view.MarkerVisibility != DefaultBoolean.False)
				{
					DrawMarkers(positions, view.LineMarkerOptions, color);
				}
			}

			// Only regression lines are drawn; any other indicator kind is skipped here, whereas
			// DevExpress draws each visible indicator.
			foreach (Indicator indicator in ((XYDiagramSeriesViewBase)s.View).Indicators.Where(x => x.Visible && x is RegressionLine))
			{
				DrawRegressionLine(s, indicator, color);
			}
		}

		private void DrawMarkers(PointF[] positions, MarkerOptions options, Color color)
		{
			float size = options.Size;
			using (Brush brush = new SolidBrush(options.Color.IsEmpty ? color : options.Color))
			{
				foreach (PointF p in positions)
				{
					g.FillEllipse(brush, p.X - size / 2, p.Y - size / 2, size, size);
				}
			}
		}

		private void DrawRegressionLine(Series s, Indicator indicator, Color color)
		{
			List<SeriesPoint> list = points[s];
			int n = list.Count;
			if (n < 2)
			{
				return;
			}

			double sx = 0, sy = 0, sxx = 0, sxy = 0;
			foreach (SeriesPoint p in list)
			{
				double x = ArgumentPosition(p.Argument);
				sx += x;
				sy += p.Values[0];
				sxx += x * x;
				sxy += x * p.Values[0];
			}

			double d = n * sxx - sx * sx;
			if (d == 0)
			{
				return;
			}

			double slope = (n * sxy - sx * sy) / d;
			double offset = (sy - slope * sx) / n;
			double x1 = list.Min(p => ArgumentPosition(p.Argument));
			double x2 = list.Max(p => ArgumentPosition(p.Argument));
			AxisXBase ax = AxisXOf(s);
			AxisYBase ay = AxisYOf(s);

			using (Pen pen = MakePen(indicator.Color.IsEmpty ? ControlPaint.Dark(color) : indicator.Color, 1.5f, indicator.LineStyle.DashStyle))
			{
				g.DrawLine(pen, X(ax, x1), Y(ay, offset + slope * x1), X(ax, x2), Y(ay, offset + slope * x2));
			}
		}

		private void DrawPointLabels(Series s)
		{
			if (s.LabelsVisibility != DefaultBoolean.True)
			{
				return;
			}

			AxisXBase ax = AxisXOf(s);
			AxisYBase ay = AxisYOf(s);
			int lineLength = s.Label != null && s.Label.LineVisible ? Math.Max(0, s.Label.LineLength) : 0;
			List<RectangleF> taken = new List<RectangleF>();

			foreach (SeriesPoint p in points[s])
			{
				string text = chart.OnCustomDrawSeriesPoint(p, p.Values[0].ToString(CultureInfo.CurrentCulture));
				if (string.IsNullOrEmpty(text))
				{
					continue;
				}

				float x = X(ax, ArgumentPosition(p.Argument));
				float y = Y(ay, p.Values[0]);
				SizeF size = g.MeasureString(text, font);
				RectangleF rect = new RectangleF(x - size.Width / 2, y - lineLength - size.Height, size.Width, size.Height);
				if (!plot.Contains((int)x, (int)y) || taken.Any(r => r.IntersectsWith(rect)))
				{
					continue;
				}

				taken.Add(rect);
				if (lineLength > 0)
				{
					using (Pen pen = MakePen(Color.Gray, 1, s.Label.LineStyle.DashStyle))
					{
						g.DrawLine(pen, x, y, x, y - lineLength);
					}
				}
				DrawText(text, font, chart.ForeColor, rect, StringAlignment.Center, StringAlignment.Center);
			}
		}

		private void DrawAxes()
		{
			AxisX axisX = diagram.AxisX;
			if (axisX.Visible)
			{
				Color color = axisX.Color.IsEmpty ? Color.Gray : axisX.Color;
				using (Pen pen = new Pen(color))
				{
					g.DrawLine(pen, plot.Left, plot.Bottom, plot.Right, plot.Bottom);
					float lastRight = float.MinValue;
					foreach (AxisLabelItem item in labels[axisX])
					{
						float x = X(axisX, LabelPosition(item, true));
						if (x < plot.Left - 1 || x > plot.Right + 1)
						{
							continue;
						}
						// No minor tickmarks are drawn on any axis here, though DevExpress draws
						// them when MinorVisible is set.
						if (axisX.Tickmarks.Visible)
						{
							g.DrawLine(pen, x, plot.Bottom, x, plot.Bottom + axisX.Tickmarks.Length);
						}
						if (axisX.Label.Visible && !string.IsNullOrEmpty(item.Text))
						{
							SizeF size = g.MeasureString(item.Text, font);
							if (x - size.Width / 2 > lastRight + AxisGap)
							{
								DrawText(item.Text, font, axisX.Label.TextColor.IsEmpty ? chart.ForeColor : axisX.Label.TextColor,
									new RectangleF(x - size.Width / 2, plot.Bottom + axisX.Tickmarks.Length + AxisGap, size.Width, size.Height), StringAlignment.Center, StringAlignment.Near);
								lastRight = x + size.Width / 2;
							}
						}
					}
				}
			}

			int left = plot.Left;
			int right = plot.Right;
			foreach (AxisYBase axis in AxesY.Where(x => x.Visible))
			{
				bool far = ((Axis2D)axis).Alignment == AxisAlignment.Far;
				int width = AxisWidth(axis);
				int position = far ? right : left;
				int direction = far ? 1 : -1;
				Color color = axis.Color.IsEmpty ? Color.Gray : axis.Color;

				using (Pen pen = new Pen(color))
				{
					g.DrawLine(pen, position, plot.Top, position, plot.Bottom);
					foreach (AxisLabelItem item in labels[axis])
					{
						float y = Y(axis, LabelPosition(item, false));
						if (y < plot.Top - 1 || y > plot.Bottom + 1)
						{
							continue;
						}
						if (axis.Tickmarks.Visible)
						{
							g.DrawLine(pen, position, y, position + direction * axis.Tickmarks.Length, y);
						}
						if (axis.Label.Visible && !string.IsNullOrEmpty(item.Text))
						{
							float textLeft = far ? position + axis.Tickmarks.Length + AxisGap : position - width + AxisGap;
							DrawText(item.Text, font, axis.Label.TextColor.IsEmpty ? chart.ForeColor : axis.Label.TextColor,
								new RectangleF(textLeft, y - font.Height / 2f, labelWidths[axis] + 2, font.Height), far ? StringAlignment.Near : StringAlignment.Far, StringAlignment.Center);
						}
					}
				}

				if (far)
				{
					right += width;
				}
				else
				{
					left -= width;
				}
			}
		}

		#endregion
	}
}
