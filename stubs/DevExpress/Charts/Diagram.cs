// Stand-in for the DevExpress WinForms control suite (written from Velratec's calls alone).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using DevExpress.Charts.Native;
using DevExpress.Utils;

namespace DevExpress.Charts.Native
{
	public interface IAxis
	{
	}
}

namespace DevExpress.XtraCharts
{
	public enum ScaleType { Auto, Qualitative, Numerical, DateTime }
	public enum AxisAlignment { Near, Far }
	public enum FillMode { Empty, Solid, Gradient }
	public enum DashStyle { Solid, Dash, Dot }
	public enum RectangleGradientMode { TopToBottom }
	public enum DateTimeMeasurementUnit { Day, Minute }
	public enum DateTimeFormat { ShortDate, ShortTime, MonthAndDay }

	/// <summary>Base of the chart's parts: a change of a drawn property repaints the charts.</summary>
	public abstract class ChartElement
	{
		/// <summary>
		/// Every change repaints every chart on screen, not only the chart that owns the element as
		/// in DevExpress.
		/// </summary>
		protected void Set<T>(ref T field, T value)
		{
			field = value;
			ChartControl.InvalidateAll();
		}
	}

	/// <summary>A list of chart parts; changes repaint the charts.</summary>
	public class ChartElementCollection<T> : Collection<T>
	{
		public void AddRange(T[] items)
		{
			foreach (T item in items)
			{
				Add(item);
			}
		}

		/// <summary>
		/// Empty here, so each change made during an update still repaints at once; DevExpress
		/// holds change notifications until EndUpdate.
		/// </summary>
		public void BeginUpdate()
		{
		}

		public void EndUpdate()
		{
			ChartControl.InvalidateAll();
		}

		public void Swap(int index1, int index2)
		{
			T item = Items[index1];
			Items[index1] = Items[index2];
			Items[index2] = item;
			ChartControl.InvalidateAll();
		}

		protected override void InsertItem(int index, T item)
		{
			base.InsertItem(index, item);
			ChartControl.InvalidateAll();
		}

		protected override void RemoveItem(int index)
		{
			base.RemoveItem(index);
			ChartControl.InvalidateAll();
		}

		protected override void ClearItems()
		{
			base.ClearItems();
			ChartControl.InvalidateAll();
		}

		protected override void SetItem(int index, T item)
		{
			base.SetItem(index, item);
			ChartControl.InvalidateAll();
		}
	}

	public class LineStyle : ChartElement
	{
		private DashStyle dashStyle = DashStyle.Solid;

		public DashStyle DashStyle { get { return dashStyle; } set { Set(ref dashStyle, value); } }
	}

	public class FillOptionsBase
	{
	}

	public class RectangleGradientFillOptions : FillOptionsBase
	{
		public RectangleGradientMode GradientMode { get; set; }
		public Color Color2 { get; set; }
	}

	public class FillStyle : ChartElement
	{
		private FillMode fillMode = FillMode.Empty;
		private FillOptionsBase options = new FillOptionsBase();

		public FillMode FillMode
		{
			get { return fillMode; }
			set
			{
				if (value == FillMode.Gradient && !(options is RectangleGradientFillOptions))
				{
					options = new RectangleGradientFillOptions();
				}
				Set(ref fillMode, value);
			}
		}

		public FillOptionsBase Options { get { return options; } }
	}

	public class RectangleIndents
	{
		public int Left { get; set; }
		public int Top { get; set; }
		public int Right { get; set; }
		public int Bottom { get; set; }
	}

	public class TitleBase : ChartElement
	{
		private string text = "";
		private bool visible = true;
		private Color textColor = Color.Empty;
		private Font font = new Font("Tahoma", 8.25f);

		public string Text { get { return text; } set { Set(ref text, value); } }
		public bool Visible { get { return visible; } set { Set(ref visible, value); } }
		public Color TextColor { get { return textColor; } set { Set(ref textColor, value); } }
		public Font Font { get { return font; } set { Set(ref font, value); } }
		public bool Antialiasing { get; set; }
	}

	public class AxisTitle : TitleBase
	{
	}

	public class AxisLabel : ChartElement
	{
		private bool visible = true;
		private Color textColor = Color.Empty;

		public bool Visible { get { return visible; } set { Set(ref visible, value); } }
		public Color TextColor { get { return textColor; } set { Set(ref textColor, value); } }
		public int Angle { get; set; }
		public int MaxLineCount { get; set; }
	}

	public class GridLines : ChartElement
	{
		private bool visible;
		private LineStyle lineStyle = new LineStyle();

		public bool Visible { get { return visible; } set { Set(ref visible, value); } }
		public LineStyle LineStyle { get { return lineStyle; } }
	}

	public class Tickmarks : ChartElement
	{
		private bool visible = true;
		private bool minorVisible = true;
		private int length = 5;
		private int minorLength = 2;

		public bool Visible { get { return visible; } set { Set(ref visible, value); } }
		public bool MinorVisible { get { return minorVisible; } set { Set(ref minorVisible, value); } }
		public int Length { get { return length; } set { Set(ref length, value); } }
		public int MinorLength { get { return minorLength; } set { Set(ref minorLength, value); } }
		public bool CrossAxis { get; set; }
	}

	public class DateTimeOptions
	{
		public DateTimeFormat Format { get; set; }
	}

	/// <summary>The values an axis shows: automatic (from the data) until SetMinMaxValues is called.</summary>
	public class Range : ChartElement
	{
		private bool auto = true;
		private object minValue = 0.0;
		private object maxValue = 0.0;
		private bool alwaysShowZeroLevel = true;
		private bool sideMarginsEnabled = true;

		public bool Auto { get { return auto; } set { Set(ref auto, value); } }
		/// <summary>
		/// Read-only here, so a fixed range is set only through SetMinMaxValues; DevExpress also
		/// lets MinValue and MaxValue be assigned directly.
		/// </summary>
		public object MinValue { get { return minValue; } }
		public object MaxValue { get { return maxValue; } }
		public bool AlwaysShowZeroLevel { get { return alwaysShowZeroLevel; } set { Set(ref alwaysShowZeroLevel, value); } }
		public bool SideMarginsEnabled { get { return sideMarginsEnabled; } set { Set(ref sideMarginsEnabled, value); } }

		public void SetMinMaxValues(object min, object max)
		{
			minValue = min is int ? Convert.ToDouble(min) : min;
			maxValue = max is int ? Convert.ToDouble(max) : max;
			Set(ref auto, false);
		}

		internal void SetAutoValues(double min, double max)
		{
			if (auto)
			{
				minValue = min;
				maxValue = max;
			}
		}
	}

	public class ScrollingRange : Range
	{
	}

	public class AxisRange : Range
	{
		private ScrollingRange scrollingRange = new ScrollingRange();

		public ScrollingRange ScrollingRange { get { return scrollingRange; } }
	}

	public class Strip : ChartElement
	{
		private Color color = Color.Empty;
		private FillStyle fillStyle = new FillStyle();

		/// <summary>
		/// The name is ignored here, whereas DevExpress keeps it as the strip's Name.
		/// </summary>
		public Strip(string name, object minValue, object maxValue)
		{
			MinValue = minValue;
			MaxValue = maxValue;
		}

		public object MinValue { get; private set; }
		public object MaxValue { get; private set; }
		public Color Color { get { return color; } set { Set(ref color, value); } }
		public FillStyle FillStyle { get { return fillStyle; } }
		public bool ShowAxisLabel { get; set; }
	}

	public class StripCollection : ChartElementCollection<Strip>
	{
	}

	public class CustomAxisLabel
	{
		public CustomAxisLabel(string name, object axisValue)
		{
			Name = name;
			AxisValue = axisValue;
		}

		public string Name { get; set; }
		public object AxisValue { get; set; }
	}

	public class CustomAxisLabelCollection : ChartElementCollection<CustomAxisLabel>
	{
	}

	public abstract class AxisBase : ChartElement, IAxis, IDisposable
	{
		private AxisRange range = new AxisRange();
		private bool visible = true;
		private Color color = Color.Empty;
		private bool interlaced;
		private AxisLabel label = new AxisLabel();
		private GridLines gridLines = new GridLines();
		private Tickmarks tickmarks = new Tickmarks();
		private FillStyle interlacedFillStyle = new FillStyle();
		private StripCollection strips = new StripCollection();
		private CustomAxisLabelCollection customLabels = new CustomAxisLabelCollection();
		private DateTimeOptions dateTimeOptions = new DateTimeOptions();

		public AxisRange Range { get { return range; } }
		public bool Visible { get { return visible; } set { Set(ref visible, value); } }
		public Color Color { get { return color; } set { Set(ref color, value); } }
		public bool Interlaced { get { return interlaced; } set { Set(ref interlaced, value); } }
		public AxisLabel Label { get { return label; } }
		public GridLines GridLines { get { return gridLines; } }
		public Tickmarks Tickmarks { get { return tickmarks; } }
		public FillStyle InterlacedFillStyle { get { return interlacedFillStyle; } }
		public StripCollection Strips { get { return strips; } }
		public CustomAxisLabelCollection CustomLabels { get { return customLabels; } }
		public DateTimeOptions DateTimeOptions { get { return dateTimeOptions; } }
		public bool GridSpacingAuto { get; set; }
		public DateTimeMeasurementUnit DateTimeGridAlignment { get; set; }
		public DateTimeMeasurementUnit DateTimeMeasureUnit { get; set; }
		public int MinorCount { get; set; }

		public void Dispose()
		{
		}
	}

	public abstract class Axis2D : AxisBase
	{
		private AxisAlignment alignment = AxisAlignment.Near;

		public AxisAlignment Alignment { get { return alignment; } set { Set(ref alignment, value); } }
	}

	public abstract class Axis : Axis2D
	{
		private AxisTitle title = new AxisTitle { Visible = false };

		public AxisTitle Title { get { return title; } }
		public string VisibleInPanesSerializable { get; set; }
	}

	public abstract class AxisXBase : Axis
	{
	}

	public abstract class AxisYBase : Axis
	{
	}

	public class AxisX : AxisXBase
	{
	}

	public class AxisY : AxisYBase
	{
		public AxisY()
		{
			GridLines.Visible = true;
		}
	}

	public class SecondaryAxisX : AxisXBase
	{
	}

	public class SecondaryAxisY : AxisYBase
	{
		/// <summary>
		/// The name is ignored here, whereas DevExpress gives the axis that Name.
		/// </summary>
		public SecondaryAxisY(string name)
		{
		}
	}

	public class SecondaryAxisXCollection : ChartElementCollection<SecondaryAxisX>
	{
	}

	public class SecondaryAxisYCollection : ChartElementCollection<SecondaryAxisY>
	{
	}

	public class XYDiagramPane : ChartElement
	{
		/// <summary>
		/// The pane's zoom, scroll, border and fill settings are stored but never drawn or applied
		/// here, unlike DevExpress.
		/// </summary>
		private FillStyle fillStyle = new FillStyle();

		public DefaultBoolean EnableAxisXZooming { get; set; }
		public DefaultBoolean EnableAxisXScrolling { get; set; }
		public DefaultBoolean EnableAxisYZooming { get; set; }
		public DefaultBoolean EnableAxisYScrolling { get; set; }
		public bool BorderVisible { get; set; }
		public Color BorderColor { get; set; }
		public FillStyle FillStyle { get { return fillStyle; } }
	}

	public class ScrollingOptions
	{
		public bool UseKeyboard { get; set; }
		public bool UseMouse { get; set; }
		public bool UseScrollBars { get; set; }
	}

	public class ZoomingOptions
	{
		public bool UseKeyboard { get; set; }
		public bool UseKeyboardWithMouse { get; set; }
		public bool UseMouseWheel { get; set; }
	}

	public abstract class Diagram : ChartElement, ISupportInitialize
	{
		internal ChartControl Chart { get; set; }

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}
	}

	public class XYDiagram : Diagram
	{
		private AxisX axisX = new AxisX();
		private AxisY axisY = new AxisY();
		private SecondaryAxisXCollection secondaryAxesX = new SecondaryAxisXCollection();
		private SecondaryAxisYCollection secondaryAxesY = new SecondaryAxisYCollection();
		private XYDiagramPane defaultPane = new XYDiagramPane();
		private ScrollingOptions scrollingOptions = new ScrollingOptions();
		private ZoomingOptions zoomingOptions = new ZoomingOptions();
		private RectangleIndents margins = new RectangleIndents { Left = 5, Top = 5, Right = 5, Bottom = 5 };

		public AxisX AxisX { get { return axisX; } }
		public AxisY AxisY { get { return axisY; } }

		/// <summary>The argument under a point of the chart; empty beside the plot.</summary>
		public DiagramCoordinates PointToDiagram(Point p)
		{
			// Only a numeric X argument is computed here: an OLE date for date-time axes and a
			// fractional category index for qualitative ones. DevExpress also reports the value
			// under the point and typed arguments such as DateTimeArgument and
			// QualitativeArgument.
			return new DiagramCoordinates(Chart == null ? double.NaN : new ChartPainter(Chart, null).ArgumentAt(p.X));
		}
		public SecondaryAxisXCollection SecondaryAxesX { get { return secondaryAxesX; } }
		public SecondaryAxisYCollection SecondaryAxesY { get { return secondaryAxesY; } }
		public XYDiagramPane DefaultPane { get { return defaultPane; } }
		public ScrollingOptions ScrollingOptions { get { return scrollingOptions; } }
		public ZoomingOptions ZoomingOptions { get { return zoomingOptions; } }
		public RectangleIndents Margins { get { return margins; } }
		public int PaneDistance { get; set; }
		public bool EnableAxisXScrolling { get; set; }
		public bool EnableAxisXZooming { get; set; }
	}

	public class DiagramCoordinates
	{
		internal DiagramCoordinates(double argument)
		{
			NumericalArgument = argument;
		}

		public double NumericalArgument { get; private set; }
		public bool IsEmpty { get { return double.IsNaN(NumericalArgument); } }
	}
}
