// Stand-in for the DevExpress WinForms control suite (written from Velratec's calls alone).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraNavBar.ViewInfo;

namespace DevExpress.XtraNavBar
{
	public enum NavBarViewKind { Default, ExplorerBar, SideBar, NavigationPane }
	public enum NavBarImage { Default, Small, Large }
	public enum NavBarGroupStyle { Default, LargeIconsText, SmallIconsText, LargeIconsList, SmallIconsList, ControlContainer }
	public enum SkinExplorerBarViewScrollStyle { Default, ScrollBar, Buttons }

	[Flags]
	public enum NavBarDragDrop { None = 0, Default = 1, AllowDrag = 2, AllowDrop = 4, AllowOuterDrop = 8 }

	public class NavBarItem : Component
	{
		string caption = "";

		public string Caption { get { return caption; } set { caption = value; if (NavBar != null) NavBar.Rebuild(); } }
		public string Name { get; set; }
		public List<NavBarItemLink> Links { get; } = new List<NavBarItemLink>();
		internal NavBarControl NavBar { get; set; }
	}

	public class NavBarItemLink
	{
		public NavBarItemLink(NavBarItem item)
		{
			Item = item;
			item.Links.Add(this);
		}

		public NavBarItem Item { get; private set; }
		public NavBarGroup Group { get; internal set; }
		public string Caption { get { return Item.Caption; } }
	}

	public class NavBarItemLinkCollection : Collection<NavBarItemLink>
	{
		readonly NavBarGroup group;

		internal NavBarItemLinkCollection(NavBarGroup group)
		{
			this.group = group;
		}

		public NavBarItemLink Add(NavBarItem item)
		{
			var link = new NavBarItemLink(item);
			Add(link);
			return link;
		}

		public void AddRange(NavBarItemLink[] links)
		{
			foreach (NavBarItemLink link in links)
				Add(link);
		}

		protected override void InsertItem(int index, NavBarItemLink item)
		{
			item.Group = group;
			base.InsertItem(index, item);
			if (group.NavBar != null)
				group.NavBar.Rebuild();
		}
	}

	public class NavBarGroup : Component
	{
		string caption = "";
		bool expanded = true;
		int clientHeight = 100;
		NavBarGroupControlContainer container;

		public NavBarGroup()
		{
			ItemLinks = new NavBarItemLinkCollection(this);
		}

		public string Caption { get { return caption; } set { caption = value; Relayout(); } }
		public string Name { get; set; }
		public bool Expanded { get { return expanded; } set { expanded = value; Relayout(); } }
		public int GroupClientHeight { get { return clientHeight; } set { clientHeight = value; Relayout(); } }
		/// <summary>
		/// Only the ControlContainer style changes what a group shows. The icon styles all draw
		/// plain text links, and SmallImage, LargeImage, SmallImageIndex and GroupCaptionUseImage
		/// are never drawn, unlike in DevExpress.
		/// </summary>
		public NavBarGroupStyle GroupStyle { get; set; }
		public NavBarImage GroupCaptionUseImage { get; set; }
		public Image SmallImage { get; set; }
		public Image LargeImage { get; set; }
		public int SmallImageIndex { get; set; } = -1;
		public NavBarItemLinkCollection ItemLinks { get; private set; }
		internal NavBarControl NavBar { get; set; }

		public NavBarGroupControlContainer ControlContainer
		{
			get { return container; }
			set
			{
				container = value;
				if (container != null)
					container.OwnerGroup = this;
				Changed();
			}
		}

		public int SelectedLinkIndex
		{
			get { return NavBar != null && NavBar.SelectedLink != null ? ItemLinks.IndexOf(NavBar.SelectedLink) : -1; }
			set
			{
				if (NavBar != null && value >= 0 && value < ItemLinks.Count)
					NavBar.SelectedLink = ItemLinks[value];
				else
					pendingSelection = value;
			}
		}

		internal int pendingSelection = -1;

		void Changed()
		{
			if (NavBar != null)
				NavBar.Rebuild();
		}

		void Relayout()
		{
			if (NavBar != null)
			{
				NavBar.PerformLayout();
				NavBar.Invalidate(true);
			}
		}
	}

	public class NavBarGroupCollection : Collection<NavBarGroup>
	{
		readonly NavBarControl navBar;

		internal NavBarGroupCollection(NavBarControl navBar)
		{
			this.navBar = navBar;
		}

		public void AddRange(NavBarGroup[] groups)
		{
			foreach (NavBarGroup group in groups)
				Add(group);
		}

		protected override void InsertItem(int index, NavBarGroup item)
		{
			item.NavBar = navBar;
			base.InsertItem(index, item);
			if (item.pendingSelection >= 0)
			{
				int selection = item.pendingSelection;
				item.pendingSelection = -1;
				item.SelectedLinkIndex = selection;
			}
			navBar.Rebuild();
		}
	}

	public class NavBarItemCollection : Collection<NavBarItem>
	{
		readonly NavBarControl navBar;

		internal NavBarItemCollection(NavBarControl navBar)
		{
			this.navBar = navBar;
		}

		public void AddRange(NavBarItem[] items)
		{
			foreach (NavBarItem item in items)
				Add(item);
		}

		protected override void InsertItem(int index, NavBarItem item)
		{
			item.NavBar = navBar;
			base.InsertItem(index, item);
		}
	}

	/// <summary>The client area of a group of the ControlContainer style.</summary>
	public class NavBarGroupControlContainer : Panel
	{
		public NavBarGroup OwnerGroup { get; internal set; }
	}

	public class NavBarAppearances
	{
		public AppearanceObject GroupHeader { get; } = new AppearanceObject();
		public AppearanceObject GroupHeaderActive { get; } = new AppearanceObject();
		public AppearanceObject NavigationPaneHeader { get; } = new AppearanceObject();
	}

	public class OptionsNavPane
	{
		public int ExpandedWidth { get; set; }
		public bool ShowExpandButton { get; set; }
		public bool ShowOverflowButton { get; set; }
		public bool ShowOverflowPanel { get; set; }
		public bool ShowSplitter { get; set; }
	}

	public delegate void CustomDrawNavBarElementEventHandler(object sender, CustomDrawNavBarElementEventArgs e);

	public class CustomDrawNavBarElementEventArgs : EventArgs
	{
		public CustomDrawNavBarElementEventArgs(object objectInfo, Graphics graphics)
		{
			ObjectInfo = objectInfo;
			Graphics = graphics;
		}

		public object ObjectInfo { get; private set; }
		public Graphics Graphics { get; private set; }
		public bool Handled { get; set; }
	}

	/// <summary>
	/// Groups stacked from the top, each a caption bar over its links or its control container
	/// (GroupClientHeight high; clicking the caption folds it). In the NavigationPane style only
	/// the active group is open and fills the control, the others are captions at the bottom.
	/// </summary>
	public class NavBarControl : ScrollableControl, ISupportInitialize
	{
		readonly List<Control> made = new List<Control>();
		NavBarGroup activeGroup;
		NavBarItemLink selectedLink;
		int initCount;

		public NavBarControl()
		{
			Groups = new NavBarGroupCollection(this);
			Items = new NavBarItemCollection(this);
			AutoScroll = true;
		}

		public NavBarGroupCollection Groups { get; private set; }
		public NavBarItemCollection Items { get; private set; }
		public NavBarAppearances Appearance { get; } = new NavBarAppearances();
		public OptionsNavPane OptionsNavPane { get; } = new OptionsNavPane();
		/// <summary>
		/// Only NavigationPane changes the layout in this stub. Default, ExplorerBar and SideBar
		/// all draw as the same stacked groups, whereas DevExpress gives each view its own look.
		/// </summary>
		public NavBarViewKind PaintStyleKind { get { return kind; } set { kind = value; Rebuild(); } }
		NavBarViewKind kind;
		/// <summary>
		/// View is stored but never read, so painting here does not change with the registrator as
		/// it does in DevExpress.
		/// </summary>
		public BaseViewInfoRegistrator View { get; set; }
		public bool AllowSelectedLink { get; set; }
		/// <summary>
		/// DragDropFlags is ignored, so links cannot be dragged or dropped in this stub.
		/// </summary>
		public NavBarDragDrop DragDropFlags { get; set; }
		public bool ExplorerBarShowGroupButtons { get; set; }
		/// <summary>
		/// HotTrackedItemCursor is ignored, and links always show the hand cursor.
		/// </summary>
		public Cursor HotTrackedItemCursor { get; set; }
		public int LinkInterval { get; set; }
		/// <summary>
		/// NavigationPaneMaxVisibleGroups and the OptionsNavPane settings are ignored. Every closed
		/// group gets a caption at the bottom, and there is no expand button, overflow panel or
		/// splitter as in DevExpress.
		/// </summary>
		public int NavigationPaneMaxVisibleGroups { get; set; }
		public SkinExplorerBarViewScrollStyle SkinExplorerBarViewScrollStyle { get; set; }
		public object SmallImages { get; set; }
		public IDXMenuManager MenuManager { get; set; }
		public bool StoreDefaultPaintStyleName { get; set; }

		public NavBarGroup ActiveGroup
		{
			get { return activeGroup; }
			set
			{
				activeGroup = value;
				Rebuild();
			}
		}

		public NavBarItemLink SelectedLink
		{
			get { return selectedLink; }
			set
			{
				if (selectedLink == value)
					return;
				selectedLink = value;
				Rebuild();
				// A selection the designer makes between BeginInit and EndInit is taken silently.
				if (SelectedLinkChanged != null && value != null && initCount == 0)
					SelectedLinkChanged(this, new NavBarSelectedLinkChangedEventArgs(value.Group, value));
			}
		}

		public event NavBarSelectedLinkChangedEventHandler SelectedLinkChanged;
		public event CustomDrawNavBarElementEventHandler CustomDrawGroupCaption;

		public void BeginInit() { initCount++; }

		public void EndInit()
		{
			if (--initCount <= 0)
			{
				initCount = 0;
				Rebuild();
			}
		}

		public void BeginUpdate() { BeginInit(); }
		public void EndUpdate() { EndInit(); }

		public void SetCursor(Cursor cursor)
		{
			Cursor = cursor;
		}

		internal void Rebuild()
		{
			if (initCount > 0 || IsDisposed)
				return;
			SuspendLayout();
			foreach (Control old in made)
				old.Dispose();
			made.Clear();
			foreach (NavBarGroup group in Groups)
			{
				Make(new GroupHeader(this, group));
				if (group.GroupStyle == NavBarGroupStyle.ControlContainer && group.ControlContainer != null)
				{
					if (group.ControlContainer.Parent != this)
						Controls.Add(group.ControlContainer);
				}
				else
				{
					foreach (NavBarItemLink link in group.ItemLinks)
						Make(new LinkLabel(this, link));
				}
			}
			ResumeLayout();
			PerformLayout();
		}

		void Make(Control control)
		{
			made.Add(control);
			Controls.Add(control);
			control.SendToBack();
		}

		bool IsOpen(NavBarGroup group)
		{
			return PaintStyleKind == NavBarViewKind.NavigationPane ? group == (activeGroup ?? Groups.FirstOrDefault()) : group.Expanded;
		}

		protected override void OnLayout(LayoutEventArgs e)
		{
			base.OnLayout(e);
			if (made.Count == 0 && Groups.Count > 0)
				return;
			const int headerHeight = 24;
			int width = ClientSize.Width;
			bool pane = PaintStyleKind == NavBarViewKind.NavigationPane;
			int closedBelow = pane ? (Groups.Count - 1) * headerHeight : 0;
			int y = AutoScrollPosition.Y;
			int bottom = ClientSize.Height - closedBelow;
			foreach (NavBarGroup group in Groups)
			{
				GroupHeader header = made.OfType<GroupHeader>().FirstOrDefault(x => x.Group == group);
				bool open = IsOpen(group);
				if (pane && !open)
				{
					header.Bounds = new Rectangle(0, bottom, width, headerHeight);
					bottom += headerHeight;
					if (group.ControlContainer != null)
						group.ControlContainer.Visible = false;
					continue;
				}
				header.Bounds = new Rectangle(0, y, width, headerHeight);
				y += headerHeight;
				if (group.GroupStyle == NavBarGroupStyle.ControlContainer && group.ControlContainer != null)
				{
					int height = pane ? Math.Max(0, ClientSize.Height - closedBelow - y) : group.GroupClientHeight;
					group.ControlContainer.Visible = open;
					if (open)
					{
						group.ControlContainer.Bounds = new Rectangle(0, y, width, height);
						y += height;
					}
				}
				else
				{
					foreach (LinkLabel label in made.OfType<LinkLabel>().Where(x => x.Link.Group == group))
					{
						label.Visible = open;
						if (open)
						{
							label.Bounds = new Rectangle(8, y + LinkInterval / 2, width - 16, 20);
							y += 20 + LinkInterval;
						}
					}
				}
			}
			if (!pane)
				AutoScrollMinSize = new Size(0, y - AutoScrollPosition.Y);
		}

		internal void RaiseCustomDrawGroupCaption(NavGroupInfoArgs info, Graphics graphics)
		{
			if (CustomDrawGroupCaption != null)
				CustomDrawGroupCaption(this, new CustomDrawNavBarElementEventArgs(info, graphics));
		}

		internal void HeaderClicked(NavBarGroup group)
		{
			if (PaintStyleKind == NavBarViewKind.NavigationPane)
				ActiveGroup = group;
			else
				group.Expanded = !group.Expanded;
		}

		class GroupHeader : Control
		{
			readonly NavBarControl owner;

			public GroupHeader(NavBarControl owner, NavBarGroup group)
			{
				this.owner = owner;
				Group = group;
				SetStyle(ControlStyles.ResizeRedraw, true);
				Cursor = Cursors.Hand;
			}

			public NavBarGroup Group { get; private set; }

			protected override void OnClick(EventArgs e)
			{
				base.OnClick(e);
				owner.HeaderClicked(Group);
			}

			protected override void OnPaint(PaintEventArgs e)
			{
				bool pane = owner.PaintStyleKind == NavBarViewKind.NavigationPane;
				AppearanceObject look = pane ? owner.Appearance.NavigationPaneHeader : owner.Appearance.GroupHeader;
				Font font = look.Font ?? owner.Appearance.GroupHeader.Font ?? new Font(owner.Font, FontStyle.Bold);
				e.Graphics.FillRectangle(SystemBrushes.ControlDark, ClientRectangle);
				TextRenderer.DrawText(e.Graphics, Group.Caption, font, new Rectangle(6, 0, Width - 30, Height), SystemColors.ControlText, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
				var info = new NavGroupInfoArgs(Group, new Rectangle(Right - 24, Top, 22, Height));
				// The event is raised only after the stub has already drawn the caption, and
				// Handled is never read. In DevExpress, setting Handled replaces the default
				// drawing.
				owner.RaiseCustomDrawGroupCaption(info, e.Graphics);
			}
		}

		class LinkLabel : Label
		{
			readonly NavBarControl owner;

			public LinkLabel(NavBarControl owner, NavBarItemLink link)
			{
				this.owner = owner;
				Link = link;
				Text = link.Caption;
				TextAlign = ContentAlignment.MiddleLeft;
				Cursor = Cursors.Hand;
				if (owner.AllowSelectedLink && owner.SelectedLink == link)
				{
					BackColor = SystemColors.Highlight;
					ForeColor = SystemColors.HighlightText;
				}
			}

			public NavBarItemLink Link { get; private set; }

			protected override void OnClick(EventArgs e)
			{
				base.OnClick(e);
				if (owner.AllowSelectedLink)
					owner.SelectedLink = Link;
			}
		}
	}
}

namespace DevExpress.XtraNavBar.ViewInfo
{
	public delegate void NavBarSelectedLinkChangedEventHandler(object sender, NavBarSelectedLinkChangedEventArgs e);

	public class NavBarSelectedLinkChangedEventArgs : EventArgs
	{
		public NavBarSelectedLinkChangedEventArgs(NavBarGroup group, NavBarItemLink link)
		{
			Group = group;
			Link = link;
		}

		public NavBarGroup Group { get; private set; }
		public NavBarItemLink Link { get; private set; }
	}

	/// <summary>What CustomDrawGroupCaption is told of a group caption: its group and the place of its button.</summary>
	public class NavGroupInfoArgs
	{
		public NavGroupInfoArgs(NavBarGroup group, Rectangle buttonBounds)
		{
			Group = group;
			ButtonBounds = buttonBounds;
		}

		public NavBarGroup Group { get; private set; }
		public Rectangle ButtonBounds { get; private set; }
	}

	public class BaseViewInfoRegistrator
	{
	}

	public class SkinExplorerBarViewInfoRegistrator : BaseViewInfoRegistrator
	{
	}
}
