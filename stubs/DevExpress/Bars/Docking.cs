// Stand-in for the DevExpress WinForms control suite (written from Velratec's calls alone).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using DevExpress.Utils;

namespace DevExpress.XtraBars.Docking
{
	/// <summary>
	/// Float never floats a panel here: for a root panel the Dock setter docks it at the left with
	/// no resize edge. In DevExpress, a Float panel becomes a separate floating window.
	/// </summary>
	public enum DockingStyle { Float, Top, Bottom, Left, Right, Fill }
	/// <summary>
	/// AutoHide only keeps a panel shown in this stub. DevExpress collapses an auto-hidden panel to
	/// a tab on the form's edge, from which it slides out.
	/// </summary>
	public enum DockVisibility { Visible, Hidden, AutoHide }

	public delegate void DockPanelEventHandler(object sender, DockPanelEventArgs e);

	public class DockPanelEventArgs : EventArgs
	{
		public DockPanelEventArgs(DockPanel panel)
		{
			Panel = panel;
		}

		public DockPanel Panel { get; private set; }
	}

	public delegate void ActivePanelChangedEventHandler(object sender, ActivePanelChangedEventArgs e);

	public class ActivePanelChangedEventArgs : DockPanelEventArgs
	{
		public ActivePanelChangedEventArgs(DockPanel panel)
			: base(panel)
		{
		}
	}

	/// <summary>The client area of a DockPanel.</summary>
	public class ControlContainer : Panel
	{
		public ControlContainer()
		{
			Dock = DockStyle.Fill;
		}
	}

	/// <summary>
	/// A panel docked at a side of its form, with a caption and a close button. A tabbed panel holds
	/// other dock panels and shows one of them at a time, picked from a row of tabs below.
	/// </summary>
	public class DockPanel : Panel
	{
		readonly Label caption;
		readonly ToolStrip tabStrip;
		DockingStyle dock = DockingStyle.Left;
		DockVisibility visibility;
		DockPanel activeChild;
		bool tabbed;

		public DockPanel()
		{
			caption = new Label { Dock = DockStyle.Top, Height = 20, TextAlign = ContentAlignment.MiddleLeft, Font = new Font(Font, FontStyle.Bold) };
			var close = new Label { Dock = DockStyle.Right, Width = 18, Text = "×", TextAlign = ContentAlignment.MiddleCenter, Cursor = Cursors.Hand };
			close.Click += (s, e) =>
			{
				if (tabbed && activeChild != null)
					activeChild.Close();
				else
					Close();
			};
			caption.Controls.Add(close);
			tabStrip = new ToolStrip { Dock = DockStyle.Bottom, GripStyle = ToolStripGripStyle.Hidden, Visible = false };
			Controls.Add(caption);
			Controls.Add(tabStrip);
			ID = Guid.NewGuid();
			base.Dock = DockStyle.Left;
		}

		public DockManager DockManager { get; internal set; }
		public Guid ID { get; set; }
		public ControlContainer ControlContainer { get; private set; }
		public AppearanceObject Appearance { get; } = new AppearanceObject();
		/// <summary>
		/// DockVertical, FloatVertical, FloatSize, OriginalSize and Appearance are stored but never
		/// read here, so unlike in DevExpress they change neither the layout nor the look of a
		/// panel.
		/// </summary>
		public DefaultBoolean DockVertical { get; set; }
		public bool FloatVertical { get; set; }
		public Size FloatSize { get; set; }
		public Size OriginalSize { get; set; }
		internal DockPanel ParentPanel { get { return Parent as DockPanel; } }
		internal IEnumerable<DockPanel> ChildPanels { get { return childPanels; } }
		readonly List<DockPanel> childPanels = new List<DockPanel>();

		public override string Text
		{
			get { return base.Text; }
			set
			{
				base.Text = value;
				caption.Text = value;
				if (ParentPanel != null)
					ParentPanel.SyncChildren();
			}
		}

		public new DockingStyle Dock
		{
			get { return dock; }
			set
			{
				dock = value;
				if (ParentPanel == null)
				{
					base.Dock = value == DockingStyle.Top ? DockStyle.Top : value == DockingStyle.Bottom ? DockStyle.Bottom
						: value == DockingStyle.Right ? DockStyle.Right : value == DockingStyle.Fill ? DockStyle.Fill : DockStyle.Left;
					// a strip along the inner edge, which a drag moves to resize the panel
					Padding = value == DockingStyle.Left ? new Padding(0, 0, Edge, 0) : value == DockingStyle.Right ? new Padding(Edge, 0, 0, 0)
						: value == DockingStyle.Top ? new Padding(0, 0, 0, Edge) : value == DockingStyle.Bottom ? new Padding(0, Edge, 0, 0) : Padding.Empty;
				}
			}
		}

		const int Edge = 4;
		Point dragFrom;
		Size dragSize;
		bool dragging;

		// the panel's own surface is its inner edge: the children cover the rest
		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			if (e.Button != MouseButtons.Left || Padding == Padding.Empty)
				return;
			dragging = true;
			dragFrom = MousePosition;
			dragSize = Size;
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			bool across = dock == DockingStyle.Left || dock == DockingStyle.Right;
			if (Padding != Padding.Empty)
				Cursor = across ? Cursors.VSplit : Cursors.HSplit;
			if (!dragging)
				return;
			int dx = MousePosition.X - dragFrom.X, dy = MousePosition.Y - dragFrom.Y;
			if (across)
				Width = Math.Max(Edge * 5, dragSize.Width + (dock == DockingStyle.Left ? dx : -dx));
			else
				Height = Math.Max(Edge * 5, dragSize.Height + (dock == DockingStyle.Top ? dy : -dy));
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			dragging = false;
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);
			if (!dragging)
				Cursor = Cursors.Default;
		}

		public bool Tabbed
		{
			get { return tabbed; }
			set
			{
				tabbed = value;
				SyncChildren();
			}
		}

		public DockPanel ActiveChild
		{
			get { return activeChild; }
			set
			{
				activeChild = value;
				SyncChildren();
			}
		}

		public DockVisibility Visibility
		{
			get { return visibility; }
			set
			{
				if (visibility == value)
					return;
				visibility = value;
				if (ParentPanel != null)
				{
					if (value != DockVisibility.Hidden)
					{
						ParentPanel.activeChild = this;
						ParentPanel.Visibility = DockVisibility.Visible;
					}
					ParentPanel.SyncChildren();
				}
				else
					Visible = value != DockVisibility.Hidden;
			}
		}

		public event DockPanelEventHandler ClosedPanel;

		public void Close()
		{
			Visibility = DockVisibility.Hidden;
			if (ClosedPanel != null)
				ClosedPanel(this, new DockPanelEventArgs(this));
		}

		/// <summary>Puts this panel beside the target as a tab of one tabbed panel.</summary>
		public void DockAsTab(DockPanel target)
		{
			DockPanel host = target.Tabbed && target.ChildPanels.Any() ? target : target.ParentPanel;
			if (host == null || !host.Tabbed)
			{
				host = new DockPanel { Tabbed = true, DockManager = target.DockManager, Size = target.Size };
				Control place = target.Parent;
				int index = place != null ? place.Controls.GetChildIndex(target) : 0;
				host.Dock = target.Dock;
				host.Visibility = target.Visibility;
				if (place != null)
				{
					place.Controls.Add(host);
					place.Controls.SetChildIndex(host, index);
				}
				if (target.DockManager != null)
				{
					int root = target.DockManager.RootPanels.IndexOf(target);
					if (root >= 0)
						target.DockManager.RootPanels[root] = host;
				}
				host.Controls.Add(target);
				target.visibility = DockVisibility.Visible;
			}
			if (Parent != null)
				Parent.Controls.Remove(this);
			if (DockManager != null)
				DockManager.RootPanels.Remove(this);
			host.Controls.Add(this);
			host.activeChild = this;
			visibility = DockVisibility.Visible;
			host.SyncChildren();
		}

		protected override void OnControlAdded(ControlEventArgs e)
		{
			base.OnControlAdded(e);
			if (e.Control is ControlContainer)
			{
				ControlContainer = (ControlContainer)e.Control;
				ControlContainer.BringToFront();
			}
			else if (e.Control is DockPanel)
			{
				var child = (DockPanel)e.Control;
				if (!childPanels.Contains(child))
					childPanels.Add(child);
				child.DockManager = DockManager;
				child.caption.Visible = false;
				child.SetDockFill();
				if (activeChild == null)
					activeChild = child;
				SyncChildren();
			}
		}

		protected override void OnControlRemoved(ControlEventArgs e)
		{
			base.OnControlRemoved(e);
			if (e.Control is DockPanel)
			{
				childPanels.Remove((DockPanel)e.Control);
				((DockPanel)e.Control).caption.Visible = true;
				if (activeChild == e.Control)
					activeChild = null;
				SyncChildren();
			}
		}

		void SetDockFill()
		{
			base.Dock = DockStyle.Fill;
			Padding = Padding.Empty;
		}

		protected override void OnEnter(EventArgs e)
		{
			base.OnEnter(e);
			if (DockManager != null && !ChildPanels.Any())
				DockManager.ActivePanel = this;
		}

		/// <summary>Shows the active child (or the first visible one) and a tab for each visible child.</summary>
		internal void SyncChildren()
		{
			List<DockPanel> children = ChildPanels.ToList();
			if (children.Count == 0)
			{
				tabStrip.Visible = false;
				return;
			}
			List<DockPanel> shown = children.Where(x => x.visibility != DockVisibility.Hidden).ToList();
			if (activeChild == null || !shown.Contains(activeChild))
				activeChild = shown.FirstOrDefault();
			foreach (DockPanel child in children)
				child.Visible = tabbed ? child == activeChild : child.visibility != DockVisibility.Hidden;
			caption.Text = activeChild != null ? activeChild.Text : Text;
			foreach (ToolStripItem old in tabStrip.Items.Cast<ToolStripItem>().ToList())
				old.Dispose();
			tabStrip.Items.Clear();
			foreach (DockPanel child in shown)
			{
				DockPanel panel = child;
				var tab = new ToolStripButton(panel.Text) { Checked = panel == activeChild };
				tab.Click += (s, e) =>
				{
					ActiveChild = panel;
					if (DockManager != null)
						DockManager.ActivePanel = panel;
				};
				tabStrip.Items.Add(tab);
			}
			tabStrip.Visible = tabbed && shown.Count > 0;
			caption.BringToFront();
			if (activeChild != null)
				activeChild.BringToFront();
			if (ParentPanel == null && children.Count > 0)
				Visible = visibility != DockVisibility.Hidden && shown.Count > 0;
		}
	}

	public class DockPanelCollection : Collection<DockPanel>
	{
		public void AddRange(DockPanel[] panels)
		{
			foreach (DockPanel panel in panels)
				Add(panel);
		}
	}

	public class DockManagerSerializationOptions
	{
		public bool RestoreDockPanelsText { get; set; } = true;
	}

	/// <summary>The dock panels of a form: adds and removes them, tracks the active one, saves their layout.</summary>
	public class DockManager : Component, ISupportInitialize
	{
		DockPanel activePanel;
		ContainerControl form;

		public DockManager()
		{
		}

		public DockManager(IContainer container)
			: this()
		{
			container.Add(this);
		}

		public DockPanelCollection RootPanels { get; } = new DockPanelCollection();
		/// <summary>
		/// Names added here are ignored by this stub, while DevExpress keeps the controls this list
		/// names above the dock panels.
		/// </summary>
		public List<string> TopZIndexControls { get; } = new List<string>();
		public DockManagerSerializationOptions SerializationOptions { get; } = new DockManagerSerializationOptions();
		/// <summary>
		/// Controller, Images and MenuManager are only stored in this stub, which draws no images
		/// and shows no menus from them as DevExpress does.
		/// </summary>
		public BarAndDockingController Controller { get; set; }
		public object Images { get; set; }
		public object MenuManager { get; set; }
		/// <summary>
		/// LayoutVersion is neither written by SaveLayoutToStream nor checked on restore in this
		/// stub, unlike DevExpress, which saves it with the layout.
		/// </summary>
		public string LayoutVersion { get; set; }

		public ContainerControl Form
		{
			get { return form; }
			set { form = value; }
		}

		/// <summary>Every panel: the root panels and the panels inside them.</summary>
		internal IEnumerable<DockPanel> Panels
		{
			get
			{
				var all = new List<DockPanel>();
				foreach (DockPanel root in RootPanels)
					Collect(root, all);
				return all;
			}
		}

		static void Collect(DockPanel panel, List<DockPanel> all)
		{
			all.Add(panel);
			foreach (DockPanel child in panel.ChildPanels)
				Collect(child, all);
		}

		public DockPanel ActivePanel
		{
			get { return activePanel; }
			set
			{
				DockPanel old = activePanel;
				activePanel = value;
				if (value != null)
				{
					if (value.ParentPanel != null)
						value.ParentPanel.ActiveChild = value;
					value.Visibility = DockVisibility.Visible;
				}
				if (old != value && ActivePanelChanged != null)
					ActivePanelChanged(this, new ActivePanelChangedEventArgs(value));
			}
		}

		public event ActivePanelChangedEventHandler ActivePanelChanged;

		public void BeginInit() { }

		public void EndInit()
		{
			foreach (DockPanel panel in Panels)
				panel.DockManager = this;
		}

		public void BeginUpdate()
		{
			if (form != null)
				form.SuspendLayout();
		}

		public void EndUpdate()
		{
			if (form != null)
				form.ResumeLayout();
		}

		public DockPanel AddPanel(DockingStyle dock)
		{
			var panel = new DockPanel { DockManager = this };
			panel.Controls.Add(new ControlContainer());
			panel.Dock = dock;
			panel.Size = new Size(200, 200);
			RootPanels.Add(panel);
			if (form != null)
				form.Controls.Add(panel);
			return panel;
		}

		public void RemovePanel(DockPanel panel)
		{
			if (activePanel == panel)
				ActivePanel = null;
			RootPanels.Remove(panel);
			DockPanel host = panel.ParentPanel;
			if (panel.Parent != null)
				panel.Parent.Controls.Remove(panel);
			if (host != null && !host.ChildPanels.Any())
				RemovePanel(host);
			panel.Dispose();
		}

		/// <summary>Writes, for each panel with an ID, its visibility, side, size and active tab.</summary>
		public void SaveLayoutToStream(Stream stream)
		{
			var root = new XElement("DockLayout");
			foreach (DockPanel panel in Panels)
				root.Add(new XElement("Panel",
					new XAttribute("ID", panel.ID),
					new XAttribute("Visibility", panel.Visibility),
					new XAttribute("Dock", panel.Dock),
					new XAttribute("Width", panel.Width),
					new XAttribute("Height", panel.Height),
					new XAttribute("Text", panel.Text ?? ""),
					new XAttribute("Active", panel.ActiveChild != null ? panel.ActiveChild.ID.ToString() : "")));
			root.Save(stream);
		}

		public void RestoreLayoutFromStream(Stream stream)
		{
			XElement root;
			try
			{
				// The layout may come back with the zero bytes of a MemoryStream's whole buffer behind it.
				var bytes = new MemoryStream();
				stream.CopyTo(bytes);
				byte[] data = bytes.ToArray();
				int length = data.Length;
				while (length > 0 && data[length - 1] == 0)
					length--;
				root = XElement.Load(new MemoryStream(data, 0, length));
			}
			catch (System.Xml.XmlException)
			{
				return;
			}
			List<DockPanel> panels = Panels.ToList();
			foreach (XElement saved in root.Elements("Panel"))
			{
				DockPanel panel = panels.FirstOrDefault(x => x.ID.ToString() == (string)saved.Attribute("ID"));
				if (panel == null)
					continue;
				if (panel.ParentPanel == null)
				{
					panel.Dock = (DockingStyle)Enum.Parse(typeof(DockingStyle), (string)saved.Attribute("Dock"));
					panel.Size = new Size((int)saved.Attribute("Width"), (int)saved.Attribute("Height"));
				}
				if (SerializationOptions.RestoreDockPanelsText)
					panel.Text = (string)saved.Attribute("Text");
				panel.Visibility = (DockVisibility)Enum.Parse(typeof(DockVisibility), (string)saved.Attribute("Visibility"));
				DockPanel active = panels.FirstOrDefault(x => x.ID.ToString() == (string)saved.Attribute("Active"));
				if (active != null && active.ParentPanel == panel)
					panel.ActiveChild = active;
			}
		}
	}
}
