// Stand-in for the DevExpress WinForms control suite (written from Velratec's calls alone).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars
{
	public enum BarDockStyle { None, Left, Top, Right, Bottom, Standalone }

	[Flags]
	public enum BarCanDockStyle { None = 0, Floating = 1, Left = 2, Top = 4, Right = 8, Bottom = 16, Standalone = 32, All = 63 }

	public class BarAppearances
	{
		public Font ItemsFont { get; set; }
	}

	public class BarProperties
	{
		public bool AllowLinkLighting { get; set; }
	}

	/// <summary>Shared looks of bars, ribbons and docks: plain properties.</summary>
	public class BarAndDockingController : Component, ISupportInitialize
	{
		public BarAndDockingController()
		{
		}

		public BarAndDockingController(IContainer container)
		{
			container.Add(this);
		}

		public BarAppearances AppearancesBar { get; } = new BarAppearances();
		public BarProperties PropertiesBar { get; } = new BarProperties();

		public void BeginInit() { }
		public void EndInit() { }
	}

	public class OptionsBar
	{
		public bool AllowQuickCustomization { get; set; }
		public bool DisableClose { get; set; }
		public bool DisableCustomization { get; set; }
		public bool UseWholeRow { get; set; }
	}

	/// <summary>A tool bar: its links are shown as a tool strip in its StandaloneBarDockControl.</summary>
	public class Bar
	{
		StandaloneBarDockControl dockControl;

		public Bar()
		{
			ItemLinks = new BarItemLinkCollection(this);
			ItemLinks.Changed += (s, e) => Refresh();
		}

		public string BarName { get; set; }
		public string Text { get; set; }
		public BarCanDockStyle CanDockStyle { get; set; }
		public BarDockStyle DockStyle { get; set; }
		public int DockCol { get; set; }
		public int DockRow { get; set; }
		public Point FloatLocation { get; set; }
		public OptionsBar OptionsBar { get; } = new OptionsBar();
		public BarItemLinkCollection ItemLinks { get; private set; }
		public LinksInfo LinksPersistInfo { get { return ItemLinks.PersistInfo; } }
		public BarManager Manager { get; internal set; }

		public StandaloneBarDockControl StandaloneBarDockControl
		{
			get { return dockControl; }
			set
			{
				if (dockControl != null)
					dockControl.Bars.Remove(this);
				dockControl = value;
				if (dockControl != null)
					dockControl.Bars.Add(this);
				Refresh();
			}
		}

		void Refresh()
		{
			if (dockControl != null)
				dockControl.Rebuild();
		}
	}

	public class Bars : Collection<Bar>
	{
		readonly BarManager manager;

		internal Bars(BarManager manager)
		{
			this.manager = manager;
		}

		public void AddRange(Bar[] bars)
		{
			foreach (Bar bar in bars)
				Add(bar);
		}

		protected override void InsertItem(int index, Bar item)
		{
			item.Manager = manager;
			base.InsertItem(index, item);
		}
	}

	/// <summary>The place where bars are shown; a plain panel around a tool strip.</summary>
	[ToolboxItem(false)]
	public class BarDockControl : Panel
	{
		internal readonly List<Bar> Bars = new List<Bar>();
		ToolStrip strip;

		internal void Rebuild()
		{
			if (strip == null)
			{
				strip = new ToolStrip { Dock = DockStyle.Top, GripStyle = ToolStripGripStyle.Hidden, CanOverflow = false };
				Controls.Add(strip);
			}
			strip.SuspendLayout();
			foreach (ToolStripItem old in strip.Items.Cast<ToolStripItem>().ToList())
				old.Dispose();
			strip.Items.Clear();
			foreach (Bar bar in Bars)
			{
				if (strip.Items.Count > 0)
					strip.Items.Add(new ToolStripSeparator());
				BarItemLinkCollection.Fill(strip.Items, bar.ItemLinks, false);
			}
			// items moved to the overflow while the bar was narrow (hidden) were drawn over the first one once it was wide again
			BarItemLinkCollection.KeepInRow(strip);
			strip.ResumeLayout();
			Height = strip.PreferredSize.Height;
		}
	}

	public class StandaloneBarDockControl : BarDockControl
	{
	}

	public class BarDockControls : List<BarDockControl>
	{
	}

	/// <summary>Holds the items and bars of a form.</summary>
	public class BarManager : Component, ISupportInitialize, IDXMenuManager
	{
		public BarManager()
		{
			Items = new BarItems(this);
			Bars = new Bars(this);
		}

		public BarManager(IContainer container)
			: this()
		{
			container.Add(this);
		}

		public BarItems Items { get; private set; }
		public Bars Bars { get; private set; }
		public BarDockControls DockControls { get; } = new BarDockControls();
		public List<RepositoryItem> RepositoryItems { get; } = new List<RepositoryItem>();
		public Control Form { get; set; }
		public object Images { get; set; }
		public object LargeImages { get; set; }
		public int MaxItemId { get; set; }
		public BarAndDockingController Controller { get; set; }
		public Docking.DockManager DockManager { get; set; }
		public bool AllowCustomization { get; set; }
		public bool AllowMoveBarOnToolbar { get; set; }
		public bool AllowQuickCustomization { get; set; }
		public string LayoutVersion { get; set; }

		public void BeginInit() { }
		public void EndInit() { }
		public void ForceInitialize() { }

		/// <summary>Bars are fixed in the stand-in: the layout holds only the version.</summary>
		public void SaveLayoutToStream(Stream stream)
		{
			var writer = new BinaryWriter(stream);
			writer.Write(LayoutVersion ?? "");
			writer.Flush();
		}

		public void RestoreLayoutFromStream(Stream stream)
		{
		}
	}

	/// <summary>A context menu of links, shown at a point.</summary>
	public class PopupMenu : Component, ISupportInitialize, IDXDropDownControl
	{
		ContextMenuStrip strip;

		public PopupMenu()
		{
			ItemLinks = new BarItemLinkCollection(this);
		}

		public PopupMenu(IContainer container)
			: this()
		{
			container.Add(this);
		}

		public BarItemLinkCollection ItemLinks { get; private set; }
		public LinksInfo LinksPersistInfo { get { return ItemLinks.PersistInfo; } }
		public BarManager Manager { get; set; }
		public RibbonControl Ribbon { get; set; }
		public string MenuCaption { get; set; }
		public bool ShowCaption { get; set; }
		public string Name { get; set; }

		public BarItemLink AddItem(BarItem item)
		{
			return ItemLinks.Add(item);
		}

		public void BeginInit() { }
		public void EndInit() { }

		public void ShowPopup(Point screenPoint)
		{
			HidePopup();
			// the strip shown last time is disposed only now: Mono still routes keys to a strip closed from a click
			if (strip != null)
				strip.Dispose();
			strip = new ContextMenuStrip();
			if (ShowCaption && !string.IsNullOrEmpty(MenuCaption))
			{
				strip.Items.Add(new ToolStripLabel(MenuCaption) { Font = new Font(strip.Font, FontStyle.Bold) });
				strip.Items.Add(new ToolStripSeparator());
			}
			BarItemLinkCollection.Fill(strip.Items, ItemLinks, true);
			AddExtraItems(strip);
			var shown = strip;
			shown.Closed += (s, e) =>
			{
				// A hosted pane (the application menu's right pane) is kept for the next time.
				foreach (ToolStripControlHost host in shown.Items.OfType<ToolStripControlHost>().ToList())
					shown.Items.Remove(host);
			};
			strip.Show(screenPoint);
		}

		public void Show(IDXMenuManager manager, Control control, Point pos)
		{
			ShowPopup(control.PointToScreen(pos));
		}

		internal virtual void AddExtraItems(ContextMenuStrip menu)
		{
		}

		public void HidePopup()
		{
			if (strip != null && !strip.IsDisposed)
				strip.Close();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && strip != null)
				strip.Dispose();
			base.Dispose(disposing);
		}
	}

	/// <summary>A panel of controls shown as a drop-down at a point.</summary>
	public class PopupControlContainer : Panel, ISupportInitialize
	{
		ToolStripDropDown dropDown;

		public PopupControlContainer()
		{
		}

		public PopupControlContainer(IContainer container)
			: this()
		{
			container.Add(this);
		}

		public RibbonControl Ribbon { get; set; }
		public BarManager Manager { get; set; }
		public new BorderStyles BorderStyle { get; set; }
		public bool CloseOnOuterMouseClick { get; set; } = true;
		public AppearanceObject Appearance { get; } = new AppearanceObject();

		public void BeginInit() { }
		public void EndInit() { }

		public void ShowPopup(Point screenPoint)
		{
			HidePopup();
			dropDown = new ToolStripDropDown { AutoClose = CloseOnOuterMouseClick, Padding = Padding.Empty };
			Visible = true;
			dropDown.Items.Add(new ToolStripControlHost(this) { AutoSize = false, Size = Size, Margin = Padding.Empty, Padding = Padding.Empty });
			dropDown.Show(screenPoint);
		}

		internal ToolStripControlHost CreateHost()
		{
			Visible = true;
			return new PaneHost(this) { AutoSize = false, Size = Size, Margin = Padding.Empty };
		}

		// the height that a control's docked children take
		static int NeededHeight(Control control)
		{
			int height = control.Padding.Vertical;
			foreach (Control child in control.Controls)
				if ((child.Dock == DockStyle.Top || child.Dock == DockStyle.Bottom))
					height += child.Height;
				else if (child.Dock == DockStyle.Fill)
					height += NeededHeight(child);
			return height;
		}

		// a menu lays its items out at their preferred heights: the pane's is its own, grown to what its
		// docked children take in the menu's font
		class PaneHost : ToolStripControlHost
		{
			public PaneHost(Control control) : base(control) { }

			public override Size GetPreferredSize(Size constrainingSize)
			{
				Control.Height = Math.Max(Control.Height, NeededHeight(Control));
				return Control.Size;
			}
		}

		public void HidePopup()
		{
			if (dropDown != null && !dropDown.IsDisposed)
				dropDown.Close();
			dropDown = null;
		}
	}
}
