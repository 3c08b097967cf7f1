// Stand-in for the DevExpress WinForms control suite (written from Velratec's calls alone).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraCharts
{
	public class AxisLabelItem
	{
		internal AxisLabelItem(AxisBase axis, object axisValue, string text)
		{
			Axis = axis;
			AxisValue = axisValue;
			Text = text;
		}

		public AxisBase Axis { get; private set; }
		public object AxisValue { get; private set; }
		public string Text { get; set; }
	}

	public class CustomDrawAxisLabelEventArgs : EventArgs
	{
		internal CustomDrawAxisLabelEventArgs(AxisLabelItem item)
		{
			Item = item;
		}

		public AxisLabelItem Item { get; private set; }
	}

	public class CustomDrawSeriesPointEventArgs : EventArgs
	{
		internal CustomDrawSeriesPointEventArgs(SeriesPoint point, string labelText)
		{
			SeriesPoint = point;
			LabelText = labelText;
		}

		public SeriesPoint SeriesPoint { get; private set; }
		public string LabelText { get; set; }
	}

	public delegate void CustomDrawAxisLabelEventHandler(object sender, CustomDrawAxisLabelEventArgs e);
	public delegate void CustomDrawSeriesPointEventHandler(object sender, CustomDrawSeriesPointEventArgs e);

	public class PaletteEntry
	{
		internal PaletteEntry(Color color)
		{
			Color = color;
		}

		public Color Color { get; private set; }
	}

	public class ChartTitle : TitleBase
	{
		public StringAlignment Alignment { get; set; }
	}

	public class ChartTitleCollection : ChartElementCollection<ChartTitle>
	{
	}

	public class Legend : ChartElement
	{
		public bool Visible { get; set; }
	}

	public class ChartBorderOptions
	{
		public bool Visible { get; set; }
	}

	/// <summary>A chart: holds its diagram and series and draws them plainly (lines, areas, bars, axes).</summary>
	public class ChartControl : Control, ISupportInitialize
	{
		private static readonly List<ChartControl> shown = new List<ChartControl>();

		/// <summary>
		/// Series colours and GetPaletteEntries come from this fixed sixteen-colour table, whereas
		/// DevExpress takes them from the chart's selected palette.
		/// </summary>
		private static readonly Color[] palette =
		{
			Color.FromArgb(79, 129, 189), Color.FromArgb(192, 80, 77), Color.FromArgb(155, 187, 89), Color.FromArgb(128, 100, 162),
			Color.FromArgb(75, 172, 198), Color.FromArgb(247, 150, 70), Color.FromArgb(44, 77, 117), Color.FromArgb(119, 44, 42),
			Color.FromArgb(95, 117, 48), Color.FromArgb(77, 59, 98), Color.FromArgb(39, 106, 124), Color.FromArgb(182, 87, 8),
			Color.FromArgb(114, 159, 207), Color.FromArgb(209, 125, 122), Color.FromArgb(178, 204, 128), Color.FromArgb(160, 137, 188)
		};

		private Diagram diagram;
		private SeriesCollection series;
		private SeriesBase seriesTemplate = new SeriesBase();
		private ChartTitleCollection titles = new ChartTitleCollection();
		private Legend legend = new Legend();
		private ChartBorderOptions borderOptions = new ChartBorderOptions();
		private RectangleIndents padding = new RectangleIndents();
		private TitleBase emptyChartText = new TitleBase();
		private TitleBase smallChartText = new TitleBase();

		public event CustomDrawAxisLabelEventHandler CustomDrawAxisLabel;
		public event CustomDrawSeriesPointEventHandler CustomDrawSeriesPoint;

		public ChartControl()
		{
			series = new SeriesCollection(this);
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
			BackColor = Color.White;
		}

		public Diagram Diagram
		{
			get { return diagram; }
			set
			{
				diagram = value;
				if (diagram != null)
				{
					diagram.Chart = this;
				}
				Invalidate();
			}
		}
		public SeriesCollection Series { get { return series; } }
		public SeriesBase SeriesTemplate { get { return seriesTemplate; } }
		public ChartTitleCollection Titles { get { return titles; } }
		/// <summary>
		/// Legend visibility is only stored: this stub never draws a legend, whereas DevExpress
		/// draws one when it is visible.
		/// </summary>
		public Legend Legend { get { return legend; } }
		public ChartBorderOptions BorderOptions { get { return borderOptions; } }
		public new RectangleIndents Padding { get { return padding; } }
		public TitleBase EmptyChartText { get { return emptyChartText; } }
		public TitleBase SmallChartText { get { return smallChartText; } }
		/// <summary>
		/// Only stored: no crosshair is ever drawn here, while DevExpress shows one on XY diagrams
		/// when it is enabled.
		/// </summary>
		public DefaultBoolean CrosshairEnabled { get; set; }
		public bool CacheToMemory { get; set; }
		public bool RefreshDataOnRepaint { get; set; }
		public string SeriesDataMember { get; set; }
		public int SideBySideBarDistanceFixed { get; set; }

		public Series[] SeriesSerializable
		{
			get { return new List<Series>(series).ToArray(); }
			set
			{
				series.Clear();
				series.AddRange(value);
			}
		}

		/// <summary>Repaints every chart on screen; called when a drawn property changes.</summary>
		internal static void InvalidateAll()
		{
			foreach (ChartControl chart in shown)
			{
				chart.Invalidate();
			}
		}

		public PaletteEntry[] GetPaletteEntries(int count)
		{
			PaletteEntry[] entries = new PaletteEntry[count];
			for (int i = 0; i < count; i++)
			{
				entries[i] = new PaletteEntry(palette[i % palette.Length]);
			}
			return entries;
		}

		internal Color GetPaletteColor(int index)
		{
			return palette[index % palette.Length];
		}

		public void RefreshData()
		{
			Invalidate();
		}

		/// <summary>
		/// Empty here, so changes made between BeginInit and EndInit still repaint at once;
		/// DevExpress defers its updates until EndInit.
		/// </summary>
		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}

		internal string OnCustomDrawAxisLabel(AxisBase axis, object value, string text)
		{
			if (CustomDrawAxisLabel == null)
			{
				return text;
			}

			CustomDrawAxisLabelEventArgs e = new CustomDrawAxisLabelEventArgs(new AxisLabelItem(axis, value, text));
			CustomDrawAxisLabel(this, e);
			return e.Item.Text;
		}

		internal string OnCustomDrawSeriesPoint(SeriesPoint point, string text)
		{
			if (CustomDrawSeriesPoint == null)
			{
				return text;
			}

			CustomDrawSeriesPointEventArgs e = new CustomDrawSeriesPointEventArgs(point, text);
			CustomDrawSeriesPoint(this, e);
			return e.LabelText;
		}

		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated(e);
			shown.Add(this);
		}

		protected override void OnHandleDestroyed(EventArgs e)
		{
			shown.Remove(this);
			base.OnHandleDestroyed(e);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			// the Paint event's handlers draw over the chart (a view's cursor line)
			new ChartPainter(this, e.Graphics).Draw();
			base.OnPaint(e);
		}

		protected override void OnMouseWheel(MouseEventArgs e)
		{
			base.OnMouseWheel(e);

			XYDiagram xy = diagram as XYDiagram;
			if (xy != null && xy.EnableAxisXZooming && xy.ZoomingOptions.UseMouseWheel)
			{
				new ChartPainter(this, null).ZoomX(e.X, e.Delta > 0 ? 0.8 : 1.25);
			}
		}
	}
}
