/*
 * Persisted chart layouts. A named preset holds a bar interval, an argument axis and a color
 * option, and owns a list of items. Each item picks a data series, function, chart type, position,
 * color and visibility.
 */
using System;
using System.Drawing;
using DevExpress.Xpo;
using DevExpress.Data.Filtering;
namespace TomShane.Velratec.Model {
	[Persistent("ChartPresets")]
	class ChartPreset : BaseObject {
		[Size(64)]
		public string Name {
			get { return name; }
			set { SetPropertyValue("Name", ref name, value); }
		}
		public int BarInterval {
			get { return barInterval; }
			set { SetPropertyValue("BarInterval", ref barInterval, value); }
		}
		public ChartArgument Argument {
			get { return argument; }
			set { SetPropertyValue("Argument", ref argument, value); }
		}
		public bool ActivityColor {
			get { return activityColor; }
			set { SetPropertyValue("ActivityColor", ref activityColor, value); }
		}
		/// <summary>
		/// Aggregated ties the items' lifetime to the preset, so deleting a preset also deletes its
		/// items.
		/// </summary>
		[Association("ChartPreset-ChartPresetItem", typeof(ChartPresetItem)), Aggregated()]
		public XPCollection<ChartPresetItem> Items {
			get { return GetCollection<ChartPresetItem>("Items"); }
		}
		public ChartPreset() { }
		public ChartPreset(Session session) : base(session) { }
		string name = Global.Strings["Data.NewChartPreset"];
		/// <summary>
		/// A new preset starts with a bar interval of 4 and time as its argument.
		/// </summary>
		int barInterval = 4;
		ChartArgument argument = ChartArgument.Time;
		bool activityColor;
	}
	/// <summary>
	/// One series in a preset. Visible lets it be hidden without removing it.
	/// </summary>
	[Persistent("ChartPresetItems")]
	class ChartPresetItem : BaseObject {
		[Association("ChartPreset-ChartPresetItem")]
		public ChartPreset Preset {
			get { return preset; }
			set { SetPropertyValue("Preset", ref preset, value); }
		}
		[LocalizableDisplayName("ChartPresetItem.Visible")]
		public bool Visible {
			get { return visible; }
			set { SetPropertyValue("Visible", ref visible, value); }
		}
		[LocalizableDisplayName("ChartPresetItem.Data")]
		public ChartData Data {
			get { return data; }
			set { SetPropertyValue("Data", ref data, value); }
		}
		[LocalizableDisplayName("ChartPresetItem.Function")]
		public ChartFunction Function {
			get { return function; }
			set { SetPropertyValue("Function", ref function, value); }
		}
		[LocalizableDisplayName("ChartPresetItem.Type")]
		public ChartType Type {
			get { return type; }
			set { SetPropertyValue("Type", ref type, value); }
		}
		[LocalizableDisplayName("ChartPresetItem.Position")]
		public ChartPosition Position {
			get { return position; }
			set { SetPropertyValue("Position", ref position, value); }
		}
		/// <summary>
		/// The color is stored as an ARGB integer, and System.Drawing.Color.FromArgb turns it back
		/// into a color.
		/// </summary>
		[LocalizableDisplayName("ChartPresetItem.Color")]
		public int Color {
			get { return color; }
			set { SetPropertyValue("Color", ref color, value); }
		}
		public ChartPresetItem() { }
		public ChartPresetItem(Session session) : base(session) { }
		ChartPreset preset;
		ChartData data;
		ChartFunction function;
		ChartType type;
		ChartPosition position;
		/// <summary>
		/// A new item is visible and orange-red by default.
		/// </summary>
		bool visible = true;
		int color = System.Drawing.Color.OrangeRed.ToArgb();
	}
}
