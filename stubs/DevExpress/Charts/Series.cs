// Stand-in for the DevExpress WinForms control suite (written from Velratec's calls alone).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using DevExpress.Utils;

namespace DevExpress.XtraCharts
{
	public enum ViewType { Bar, Line, Area, SplineArea }
	public enum MarkerKind { Square, Circle }
	public enum ResolveOverlappingMode { Default, JustifyAroundPoint }

	public class SeriesPoint
	{
		public SeriesPoint(object argument, params double[] values)
		{
			Argument = argument;
			Values = values;
		}

		public object Argument { get; private set; }
		public double[] Values { get; private set; }
	}

	public class ValueDataMemberCollection : List<string>
	{
		public ValueDataMemberCollection()
		{
			Add("");
		}
	}

	public class ShadowOptions
	{
		public Color Color { get; set; }
		public int Size { get; set; }
	}

	public class BorderOptions : ChartElement
	{
		private Color color = Color.Empty;
		private int thickness = 1;

		public Color Color { get { return color; } set { Set(ref color, value); } }
		public int Thickness { get { return thickness; } set { Set(ref thickness, value); } }
	}

	public class MarkerOptions : ChartElement
	{
		private Color color = Color.Empty;
		private int size = 8;
		private FillStyle fillStyle = new FillStyle();

		public Color Color { get { return color; } set { Set(ref color, value); } }
		public int Size { get { return size; } set { Set(ref size, value); } }
		public MarkerKind Kind { get; set; }
		public bool BorderVisible { get; set; }
		public FillStyle FillStyle { get { return fillStyle; } }
	}

	public class SeriesLabelBase : ChartElement, ISupportInitialize
	{
		private LineStyle lineStyle = new LineStyle();
		private ShadowOptions shadow = new ShadowOptions();

		public int Angle { get; set; }
		public int LineLength { get; set; }
		public bool LineVisible { get; set; }
		public LineStyle LineStyle { get { return lineStyle; } }
		public ShadowOptions Shadow { get { return shadow; } }
		public ResolveOverlappingMode ResolveOverlappingMode { get; set; }

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}
	}

	public class PointSeriesLabel : SeriesLabelBase
	{
	}

	public class SideBySideBarSeriesLabel : SeriesLabelBase
	{
	}

	public abstract class Indicator : ChartElement, ISupportInitialize
	{
		private bool visible = true;
		private Color color = Color.Empty;
		private LineStyle lineStyle = new LineStyle();

		public string Name { get; set; }
		public bool Visible { get { return visible; } set { Set(ref visible, value); } }
		public Color Color { get { return color; } set { Set(ref color, value); } }
		public LineStyle LineStyle { get { return lineStyle; } }

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}
	}

	/// <summary>The least-squares line through a series' points.</summary>
	public class RegressionLine : Indicator
	{
	}

	public class IndicatorCollection : ChartElementCollection<Indicator>
	{
	}

	public abstract class SeriesViewBase : ChartElement, ISupportInitialize
	{
		private Color color = Color.Empty;

		public Color Color { get { return color; } set { Set(ref color, value); } }

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}
	}

	public interface IXYSeriesView2D
	{
		AxisYBase AxisY { get; }
	}

	public abstract class XYDiagramSeriesViewBase : SeriesViewBase, IXYSeriesView2D
	{
		private AxisXBase axisX;
		private AxisYBase axisY;
		private IndicatorCollection indicators = new IndicatorCollection();

		public AxisXBase AxisX { get { return axisX; } set { Set(ref axisX, value); } }
		public AxisYBase AxisY { get { return axisY; } set { Set(ref axisY, value); } }
		public IndicatorCollection Indicators { get { return indicators; } }
	}

	public class LineSeriesView : XYDiagramSeriesViewBase
	{
		private DefaultBoolean markerVisibility = DefaultBoolean.Default;
		private MarkerOptions lineMarkerOptions = new MarkerOptions();

		public DefaultBoolean MarkerVisibility { get { return markerVisibility; } set { Set(ref markerVisibility, value); } }
		public MarkerOptions LineMarkerOptions { get { return lineMarkerOptions; } }
	}

	public abstract class AreaSeriesViewBase : XYDiagramSeriesViewBase
	{
		private byte transparency = 135;
		private DefaultBoolean markerVisibility = DefaultBoolean.Default;
		private BorderOptions border = new BorderOptions();
		private MarkerOptions markerOptions = new MarkerOptions();

		public byte Transparency { get { return transparency; } set { Set(ref transparency, value); } }
		public DefaultBoolean MarkerVisibility { get { return markerVisibility; } set { Set(ref markerVisibility, value); } }
		public BorderOptions Border { get { return border; } }
		public MarkerOptions MarkerOptions { get { return markerOptions; } }
	}

	public class AreaSeriesView : AreaSeriesViewBase
	{
	}

	/// <summary>Drawn as an area under a curve through its points, bent by LineTensionPercent.</summary>
	public class SplineAreaSeriesView : AreaSeriesView
	{
		public int LineTensionPercent { get; set; }
	}

	public abstract class BarSeriesView : XYDiagramSeriesViewBase
	{
		private byte transparency;
		private double barWidth = 0.6;
		private BorderOptions border = new BorderOptions();
		private FillStyle fillStyle = new FillStyle();
		private ShadowOptions shadow = new ShadowOptions();

		public byte Transparency { get { return transparency; } set { Set(ref transparency, value); } }
		public double BarWidth { get { return barWidth; } set { Set(ref barWidth, value); } }
		public BorderOptions Border { get { return border; } }
		public FillStyle FillStyle { get { return fillStyle; } }
		public ShadowOptions Shadow { get { return shadow; } }
	}

	public class SideBySideBarSeriesView : BarSeriesView
	{
		public double BarDistance { get; set; }
		public int BarDistanceFixed { get; set; }
		public bool EqualBarWidth { get; set; }
	}

	/// <summary>What a series template or series holds for its looks.</summary>
	public class SeriesBase : ChartElement
	{
		private SeriesViewBase view = new SideBySideBarSeriesView();
		private bool visible = true;
		private DefaultBoolean labelsVisibility = DefaultBoolean.Default;

		public SeriesViewBase View { get { return view; } set { Set(ref view, value); } }
		public SeriesLabelBase Label { get; set; }
		public bool Visible { get { return visible; } set { Set(ref visible, value); } }
		public DefaultBoolean LabelsVisibility { get { return labelsVisibility; } set { Set(ref labelsVisibility, value); } }
	}

	/// <summary>A series: its points are read from DataSource (ArgumentDataMember, ValueDataMembers[0]).</summary>
	public class Series : SeriesBase, ISupportInitialize, IDisposable
	{
		private object dataSource;
		private string argumentDataMember = "";
		private ScaleType argumentScaleType = ScaleType.Auto;
		private ValueDataMemberCollection valueDataMembers = new ValueDataMemberCollection();

		public Series()
		{
			Label = new SideBySideBarSeriesLabel();
			ValueScaleType = ScaleType.Numerical;
		}

		public string Name { get; set; }
		public object Tag { get; set; }
		public bool ShowInLegend { get; set; }
		public ScaleType ValueScaleType { get; set; }
		public ScaleType ArgumentScaleType { get { return argumentScaleType; } set { Set(ref argumentScaleType, value); } }
		public string ArgumentDataMember { get { return argumentDataMember; } set { Set(ref argumentDataMember, value); } }
		public object DataSource { get { return dataSource; } set { Set(ref dataSource, value); } }
		public ValueDataMemberCollection ValueDataMembers { get { return valueDataMembers; } }

		public string ValueDataMembersSerializable
		{
			get { return string.Join(";", valueDataMembers.ToArray()); }
			set
			{
				valueDataMembers.Clear();
				valueDataMembers.AddRange(value.Split(';'));
			}
		}

		public void ChangeView(ViewType viewType)
		{
			switch (viewType)
			{
				case ViewType.Line: View = new LineSeriesView(); break;
				case ViewType.Area: View = new AreaSeriesView(); break;
				case ViewType.SplineArea: View = new SplineAreaSeriesView(); break;
				default: View = new SideBySideBarSeriesView(); break;
			}
		}

		/// <summary>The points of DataSource, null items skipped.</summary>
		internal List<SeriesPoint> GetPoints()
		{
			List<SeriesPoint> points = new List<SeriesPoint>();
			System.Collections.IEnumerable items = dataSource as System.Collections.IEnumerable;
			// the first member set: a member added after the collection's empty first one counts too
			string valueMember = valueDataMembers.Find(x => !string.IsNullOrEmpty(x)) ?? "";

			if (items == null || string.IsNullOrEmpty(argumentDataMember) || string.IsNullOrEmpty(valueMember))
			{
				return points;
			}

			PropertyDescriptor argumentProperty = null;
			PropertyDescriptor valueProperty = null;
			Type itemType = null;

			foreach (object item in items)
			{
				if (item == null)
				{
					continue;
				}

				if (item.GetType() != itemType)
				{
					itemType = item.GetType();
					PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(item);
					argumentProperty = properties.Find(argumentDataMember, false);
					valueProperty = properties.Find(valueMember, false);
				}

				if (argumentProperty == null || valueProperty == null)
				{
					continue;
				}

				object value = valueProperty.GetValue(item);
				if (value == null || value is string)
				{
					continue;
				}

				double number = value is TimeSpan ? ((TimeSpan)value).TotalSeconds : Convert.ToDouble(value);
				if (!double.IsNaN(number) && !double.IsInfinity(number))
				{
					points.Add(new SeriesPoint(argumentProperty.GetValue(item), number));
				}
			}

			return points;
		}

		public void BeginInit()
		{
		}

		/// <summary>
		/// Empty in this stub, so each setting made between BeginInit and EndInit takes effect as
		/// soon as it is set; the library instead holds back applying such changes until EndInit.
		/// </summary>
		public void EndInit()
		{
		}

		public void Dispose()
		{
		}
	}

	public class SeriesCollection : ChartElementCollection<Series>
	{
		private ChartControl chart;

		internal SeriesCollection(ChartControl chart)
		{
			this.chart = chart;
		}

		public void Swap(Series series1, Series series2)
		{
			Swap(IndexOf(series1), IndexOf(series2));
		}

		protected override void InsertItem(int index, Series item)
		{
			if (chart.Diagram == null)
			{
				chart.Diagram = new XYDiagram();
			}

			base.InsertItem(index, item);
		}

		// the range set for the series shown no longer fits once one goes: its Y axis follows the data again
		protected override void RemoveItem(int index)
		{
			XYDiagramSeriesViewBase view = this[index].View as XYDiagramSeriesViewBase;
			XYDiagram diagram = chart.Diagram as XYDiagram;
			AxisYBase axis = view != null ? view.AxisY ?? (diagram != null ? diagram.AxisY : null) : null;
			if (axis != null)
			{
				axis.Range.Auto = true;
			}

			base.RemoveItem(index);
		}
	}
}
