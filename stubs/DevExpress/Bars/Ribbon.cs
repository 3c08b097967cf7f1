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
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars.Ribbon
{
	/// <summary>
	/// Imitates the DevExpress ribbon with standard WinForms controls. A RibbonControl puts its
	/// application button, quick-access links and page-header links in one ToolStrip, and adds one
	/// TabPage for each shown page. Each group is a panel of tool strips that shrinks to a single
	/// drop-down button while the page is too narrow. Changes to pages, groups and link collections
	/// ask the ribbon to rebuild, and once a handle exists that rebuild waits for BeginInvoke. A
	/// RibbonForm merges the ribbon of its active MDI child, whose pages extend a page of the same
	/// caption or follow the owner's pages.
	/// </summary>
	[Flags]
	public enum RibbonItemStyles { Default = 0, Large = 1, SmallWithText = 2, SmallWithoutText = 4, All = 7 }
	public enum RibbonControlStyle { Default, Office2007, Office2010, Office2013, MacOffice, TabletOffice }
	public enum RibbonMdiMergeStyle { Default, Always, OnlyWhenMaximized, Never }

	public delegate void RibbonMergeEventHandler(object sender, RibbonMergeEventArgs e);

	public class RibbonMergeEventArgs : EventArgs
	{
		public RibbonMergeEventArgs(RibbonControl mergedChild)
		{
			MergedChild = mergedChild;
		}

		public RibbonControl MergedChild { get; private set; }
	}

	public delegate void RibbonCustomizationMenuEventHandler(object sender, RibbonCustomizationMenuEventArgs e);

	public class RibbonCustomizationMenuEventArgs : EventArgs
	{
		public bool ShowCustomizationMenu { get; set; } = true;
	}

	/// <summary>A form with a ribbon on top and a status bar below; merges the ribbon of its active MDI child.</summary>
	public class RibbonForm : XtraForm
	{
		public RibbonControl Ribbon { get; set; }
		public RibbonStatusBar StatusBar { get; set; }

		protected override void OnMdiChildActivate(EventArgs e)
		{
			base.OnMdiChildActivate(e);
			// Only Never is checked here, so OnlyWhenMaximized merges the child ribbon whatever
			// the child's window state. DevExpress merges such a child only while it is maximized.
			if (Ribbon == null || Ribbon.MdiMergeStyle == RibbonMdiMergeStyle.Never)
				return;
			var child = ActiveMdiChild as RibbonForm;
			if (child != null && child.Ribbon != null)
				Ribbon.MergeRibbon(child.Ribbon);
			else if (child == null)
				Ribbon.UnMergeRibbon();
		}
	}

	public class RibbonPageGroup : Component
	{
		string text = "";
		bool visible = true;

		public RibbonPageGroup()
		{
			ItemLinks = new BarItemLinkCollection(this);
			ItemLinks.Changed += (s, e) => OnChanged();
		}

		public string Name { get; set; }
		public string Text { get { return text; } set { text = value; OnChanged(); } }
		public bool Visible { get { return visible; } set { visible = value; OnChanged(); } }
		public bool ShowCaptionButton { get; set; }
		public bool AllowMinimize { get; set; }
		public Image Glyph { get; set; }
		public BarItemLinkCollection ItemLinks { get; private set; }
		internal RibbonPage Page { get; set; }

		void OnChanged()
		{
			if (Page != null)
				Page.OnChanged();
		}
	}

	public class RibbonPageGroupCollection : Collection<RibbonPageGroup>
	{
		readonly RibbonPage page;

		internal RibbonPageGroupCollection(RibbonPage page)
		{
			this.page = page;
		}

		public void AddRange(RibbonPageGroup[] groups)
		{
			foreach (RibbonPageGroup group in groups)
				Add(group);
		}

		protected override void InsertItem(int index, RibbonPageGroup item)
		{
			item.Page = page;
			base.InsertItem(index, item);
			page.OnChanged();
		}

		protected override void RemoveItem(int index)
		{
			base.RemoveItem(index);
			page.OnChanged();
		}
	}

	public class RibbonPage : Component
	{
		string text = "";
		bool visible = true;

		public RibbonPage()
		{
			Groups = new RibbonPageGroupCollection(this);
		}

		public string Name { get; set; }
		public string Text { get { return text; } set { text = value; OnChanged(); } }
		public bool Visible { get { return visible; } set { visible = value; OnChanged(); } }
		public int MergeOrder { get; set; }
		public RibbonPageGroupCollection Groups { get; private set; }
		internal RibbonControl Ribbon { get; set; }

		internal void OnChanged()
		{
			if (Ribbon != null)
				Ribbon.RequestRebuild();
		}
	}

	public class RibbonPageCollection : Collection<RibbonPage>
	{
		readonly RibbonControl ribbon;

		internal RibbonPageCollection(RibbonControl ribbon)
		{
			this.ribbon = ribbon;
		}

		public void AddRange(RibbonPage[] pages)
		{
			foreach (RibbonPage page in pages)
				Add(page);
		}

		protected override void InsertItem(int index, RibbonPage item)
		{
			if (Contains(item))
				return;
			item.Ribbon = ribbon;
			base.InsertItem(index, item);
			ribbon.RequestRebuild();
		}

		protected override void RemoveItem(int index)
		{
			base.RemoveItem(index);
			ribbon.RequestRebuild();
		}
	}

	public class RibbonPageCategory : Component
	{
		internal RibbonPageCategory(RibbonControl ribbon)
		{
			Pages = new RibbonPageCollection(ribbon);
		}

		public RibbonPageCollection Pages { get; private set; }
	}

	public class RibbonQuickAccessToolbar
	{
		internal RibbonQuickAccessToolbar(RibbonControl ribbon)
		{
			ItemLinks = new BarItemLinkCollection(this);
			ItemLinks.Changed += (s, e) => ribbon.RequestRebuild();
		}

		public BarItemLinkCollection ItemLinks { get; private set; }
		public bool ShowCustomizeItem { get; set; }
	}

	class RibbonBarManager : BarManager
	{
		public RibbonBarManager(RibbonControl ribbon)
		{
			Form = ribbon;
			Ribbon = ribbon;
		}

		public RibbonControl Ribbon { get; private set; }
	}

	/// <summary>
	/// The ribbon: a strip for the application menu and quick items above one tab per page; each tab
	/// shows the links of the page's groups as buttons. A merged child ribbon's pages are shown too
	/// (its groups join a page of the same caption), until it is taken out again.
	/// </summary>
	public class RibbonControl : Control, ISupportInitialize, IDXMenuManager
	{
		readonly RibbonBarManager manager;
		readonly ToolStrip header;
		readonly TabControl tabs;
		readonly BarButtonItem applicationButton;
		RibbonControl mergedChild;
		RibbonControl mergeOwner;
		RibbonPage selectedPage;
		bool rebuildPending;
		int initCount;
		bool rebuilding;

		public RibbonControl()
		{
			manager = new RibbonBarManager(this);
			DefaultCategory = new RibbonPageCategory(this);
			PageCategories = new List<RibbonPageCategory> { DefaultCategory };
			Toolbar = new RibbonQuickAccessToolbar(this);
			PageHeaderItemLinks = new BarItemLinkCollection(this);
			PageHeaderItemLinks.Changed += (s, e) => RequestRebuild();
			ExpandCollapseItem = new BarButtonItem { Visibility = BarItemVisibility.Never };
			applicationButton = new BarButtonItem { Caption = "File" };
			applicationButton.ItemClick += (s, e) => ShowApplicationMenu(e.Link);
			header = new ToolStrip { Dock = DockStyle.Top, GripStyle = ToolStripGripStyle.Hidden };
			tabs = new TabControl { Dock = DockStyle.Fill };
			tabs.SelectedIndexChanged += (s, e) =>
			{
				if (!rebuilding && tabs.SelectedTab != null)
					selectedPage = (RibbonPage)tabs.SelectedTab.Tag;
			};
			Controls.Add(tabs);
			Controls.Add(header);
			Dock = DockStyle.Top;
			Height = 100;
			Rebuild();
		}

		public RibbonPageCategory DefaultCategory { get; private set; }
		public List<RibbonPageCategory> PageCategories { get; private set; }
		public RibbonPageCollection Pages { get { return DefaultCategory.Pages; } }
		public BarItems Items { get { return manager.Items; } }
		public List<RepositoryItem> RepositoryItems { get { return manager.RepositoryItems; } }
		public RibbonQuickAccessToolbar Toolbar { get; private set; }
		public BarItemLinkCollection PageHeaderItemLinks { get; private set; }
		public BarButtonItem ExpandCollapseItem { get; private set; }
		public RibbonStatusBar StatusBar { get; set; }
		public object ApplicationButtonDropDownControl { get; set; }
		public string ApplicationButtonText { get { return applicationButton.Caption; } set { applicationButton.Caption = string.IsNullOrEmpty(value) ? "File" : value; } }
		/// <summary>The caption of the form the ribbon stands on.</summary>
		public string ApplicationCaption { get { return applicationCaption; } set { applicationCaption = value; SetFormCaption(); } }
		string applicationCaption;

		void SetFormCaption()
		{
			Form form = FindForm();
			if (form != null && applicationCaption != null)
				form.Text = applicationCaption;
		}

		protected override void OnParentChanged(EventArgs e)
		{
			base.OnParentChanged(e);
			SetFormCaption();
		}
		public DefaultBoolean ShowApplicationButton { get { return showApplicationButton; } set { showApplicationButton = value; RequestRebuild(); } }
		DefaultBoolean showApplicationButton;
		/// <summary>
		/// From here to SelectedPage the settings are only stored. Nothing in this stub reads them,
		/// so RibbonStyle, AutoSizeItems, ItemsVertAlign, TransparentEditors and the image lists
		/// change nothing on screen, unlike in DevExpress.
		/// </summary>
		public bool AutoSizeItems { get; set; }
		public BarAndDockingController Controller { get; set; }
		public object Images { get; set; }
		public object LargeImages { get; set; }
		public VertAlignment ItemsVertAlign { get; set; }
		public int MaxItemId { get; set; }
		public RibbonMdiMergeStyle MdiMergeStyle { get; set; }
		public RibbonControlStyle RibbonStyle { get; set; }
		public bool ShowToolbarCustomizeItem { get; set; }
		public bool ShowCategoryInCaption { get; set; }
		public bool TransparentEditors { get; set; }

		public RibbonPage SelectedPage
		{
			get { return selectedPage; }
			set
			{
				selectedPage = value;
				SelectTab();
			}
		}

		public event RibbonMergeEventHandler Merge;
		public event RibbonMergeEventHandler UnMerge;
		/// <summary>
		/// ShowCustomizationMenu is never raised in this stub. DevExpress raises it before showing
		/// the ribbon's right-click customization menu.
		/// </summary>
		public event RibbonCustomizationMenuEventHandler ShowCustomizationMenu;

		public void BeginInit() { initCount++; }

		public void EndInit()
		{
			if (--initCount <= 0)
			{
				initCount = 0;
				Rebuild();
			}
		}

		public void MergeRibbon(RibbonControl child)
		{
			if (child == null || child == mergedChild || child == this)
				return;
			if (mergedChild != null)
				UnMergeRibbon();
			mergedChild = child;
			child.mergeOwner = this;
			child.Visible = false;
			Rebuild();
			if (Merge != null)
				Merge(this, new RibbonMergeEventArgs(child));
		}

		public void UnMergeRibbon()
		{
			if (mergedChild == null)
				return;
			RibbonControl child = mergedChild;
			mergedChild = null;
			child.mergeOwner = null;
			if (!child.IsDisposed && !child.Disposing)
				child.Visible = true;
			Rebuild();
			if (UnMerge != null)
				UnMerge(this, new RibbonMergeEventArgs(child));
		}

		/// <summary>The pages as shown: this ribbon's visible pages, then those of the merged child
		/// (a child page with the caption of a shown page adds its groups to it).</summary>
		internal List<KeyValuePair<RibbonPage, List<RibbonPageGroup>>> ShownPages()
		{
			var shown = new List<KeyValuePair<RibbonPage, List<RibbonPageGroup>>>();
			// Only the default category's pages are shown, so pages put in another category added
			// to PageCategories never appear. MergeOrder is never read, so a merged child's new
			// pages always follow the owner's pages; in DevExpress, MergeOrder sets where merged
			// pages go.
			foreach (RibbonPage page in Pages.Where(x => x.Visible))
				shown.Add(new KeyValuePair<RibbonPage, List<RibbonPageGroup>>(page, page.Groups.ToList()));
			if (mergedChild != null)
			{
				foreach (var childPage in mergedChild.ShownPages())
				{
					int at = shown.FindIndex(x => x.Key.Text == childPage.Key.Text);
					if (at >= 0)
						shown[at].Value.AddRange(childPage.Value);
					else
						shown.Add(childPage);
				}
			}
			return shown;
		}

		internal void RequestRebuild()
		{
			if (initCount > 0 || rebuildPending)
				return;
			if (!IsHandleCreated)
			{
				Rebuild();
				return;
			}
			rebuildPending = true;
			BeginInvoke((MethodInvoker)Rebuild);
		}

		void Rebuild()
		{
			rebuildPending = false;
			if (initCount > 0 || IsDisposed || Disposing)
				return;
			rebuilding = true;
			try
			{
				foreach (ToolStripItem old in header.Items.Cast<ToolStripItem>().ToList())
					old.Dispose();
				header.Items.Clear();
				if (ApplicationButtonDropDownControl != null && ShowApplicationButton != DefaultBoolean.False)
				{
					BarItemLink appLink = applicationButton.CreateLink();
					appLink.ToolItem = applicationButton.CreateToolItem(appLink, false);
					header.Items.Add(appLink.ToolItem);
				}
				BarItemLinkCollection.Fill(header.Items, Toolbar.ItemLinks, false);
				foreach (BarItemLink link in PageHeaderItemLinks)
				{
					link.ToolItem = link.Item.CreateToolItem(link, false);
					link.ToolItem.Alignment = ToolStripItemAlignment.Right;
					header.Items.Add(link.ToolItem);
				}
				headerShown = header.Items.Count > 0;
				header.Visible = headerShown;

				foreach (TabPage old in tabs.TabPages.Cast<TabPage>().ToList())
					old.Dispose();
				tabs.TabPages.Clear();
				foreach (var page in ShownPages())
				{
					var tab = new TabPage(page.Key.Text) { Tag = page.Key };
					var groups = new FlowLayoutPanel { Dock = DockStyle.Fill, WrapContents = false, AutoScroll = true };
					foreach (RibbonPageGroup group in page.Value.Where(x => x.Visible))
						groups.Controls.Add(MakeGroup(group));
					groups.Layout += (s, e) => Fit(groups);
					tab.Controls.Add(groups);
					tabs.TabPages.Add(tab);
				}
			}
			finally
			{
				rebuilding = false;
			}
			SelectTab();
			Height = 0;
			if (mergeOwner != null)
				mergeOwner.RequestRebuild();
		}

		/// <summary>A group: its links in a row above its caption, reduced while the page is too narrow for it.</summary>
		static Control MakeGroup(RibbonPageGroup group)
		{
			return new GroupPanel(group) { Height = GroupHeight, Margin = new Padding(0, 0, 6, 0) };
		}

		// the groups fit the page, as a ribbon reduces them: the last ones first, and whole again once there is room
		void Fit(FlowLayoutPanel groups)
		{
			if (fitting)
				return;
			fitting = true;
			try
			{
				var boxes = groups.Controls.OfType<GroupPanel>().ToList();
				Func<int> width = () => boxes.Sum(x => x.Width + x.Margin.Horizontal);
				for (int i = boxes.Count - 1; i >= 0 && width() > groups.ClientSize.Width; i--)
					boxes[i].Reduced = true;
				foreach (GroupPanel box in boxes.Where(x => x.Reduced))
				{
					if (width() - box.Width + box.FullWidth > groups.ClientSize.Width)
						break;
					box.Reduced = false;
				}
			}
			finally
			{
				fitting = false;
			}
		}

		bool fitting;

		/// <summary>A group shown: its links in a row above its caption, or, reduced, one button with the group's
		/// caption that drops its links down.</summary>
		class GroupPanel : Panel
		{
			readonly ToolStrip strip = NewStrip();
			readonly ToolStrip reducedStrip = NewStrip();
			readonly Label caption;
			bool reduced;
			int fullWidth;

			public GroupPanel(RibbonPageGroup group)
			{
				var button = new ToolStripDropDownButton(group.Text);
				BarItemLinkCollection.Fill(button.DropDownItems, group.ItemLinks, true);
				reducedStrip.Items.Add(button);
				reducedStrip.Visible = false;
				BarItemLinkCollection.Fill(strip.Items, group.ItemLinks, false);
				BarItemLinkCollection.KeepInRow(strip);
				BarItemLinkCollection.KeepInRow(reducedStrip);
				caption = new Label { Text = group.Text, Dock = DockStyle.Bottom, Height = 15, TextAlign = ContentAlignment.MiddleCenter, ForeColor = SystemColors.GrayText };
				Controls.Add(strip);
				Controls.Add(reducedStrip);
				Controls.Add(caption);
				Width = NeededWidth;
				// Captions change after the ribbon is built (localization): the group follows its strip.
				strip.Layout += (s, e) =>
				{
					if (!reduced && Width != NeededWidth)
						Width = NeededWidth;
				};
			}

			static ToolStrip NewStrip()
			{
				return new ToolStrip { Dock = DockStyle.Fill, GripStyle = ToolStripGripStyle.Hidden, CanOverflow = false };
			}

			int NeededWidth { get { return Math.Max((reduced ? reducedStrip : strip).PreferredSize.Width, caption.PreferredWidth) + 6; } }

			// the width the group takes whole
			public int FullWidth { get { return reduced ? fullWidth : Width; } }

			public bool Reduced
			{
				get { return reduced; }
				set
				{
					if (reduced == value)
						return;
					if (value)
						fullWidth = Width;
					reduced = value;
					strip.Visible = !value;
					reducedStrip.Visible = value;
					Width = value ? NeededWidth : fullWidth;
				}
			}
		}

		const int GroupHeight = 50;

		/// <summary>The ribbon is as high as its strips: the header, the page tabs and a row of groups.</summary>
		protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
		{
			base.SetBoundsCore(x, y, width, (headerShown ? 25 : 0) + GroupHeight + 36, specified);
		}

		bool headerShown;

		void SelectTab()
		{
			foreach (TabPage tab in tabs.TabPages)
			{
				var page = (RibbonPage)tab.Tag;
				if (page == selectedPage || selectedPage != null && page.Text == selectedPage.Text && page.Ribbon == this)
				{
					tabs.SelectedTab = tab;
					return;
				}
			}
			if (tabs.SelectedTab != null)
				selectedPage = (RibbonPage)tabs.SelectedTab.Tag;
		}

		void ShowApplicationMenu(BarItemLink link)
		{
			Point at = link != null && link.ToolItem != null ? header.PointToScreen(new Point(link.ToolItem.Bounds.Left, link.ToolItem.Bounds.Bottom)) : PointToScreen(Point.Empty);
			var menu = ApplicationButtonDropDownControl as PopupMenu;
			if (menu != null)
				menu.ShowPopup(at);
			var container = ApplicationButtonDropDownControl as PopupControlContainer;
			if (container != null)
				container.ShowPopup(at);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (mergeOwner != null)
					mergeOwner.UnMergeRibbon();
				manager.Dispose();
			}
			base.Dispose(disposing);
		}
	}

	/// <summary>The application menu: a popup menu with the recent-items pane beside its links.</summary>
	public class ApplicationMenu : PopupMenu
	{
		public ApplicationMenu()
		{
		}

		public ApplicationMenu(IContainer container)
			: base(container)
		{
		}

		public PopupControlContainer RightPaneControlContainer { get; set; }
		public bool ShowRightPane { get; set; }

		/// <summary>
		/// The right pane is added as the last entry of the menu, after a separator and below the
		/// links. DevExpress shows it in a column beside them.
		/// </summary>
		internal override void AddExtraItems(ContextMenuStrip menu)
		{
			if (ShowRightPane && RightPaneControlContainer != null)
			{
				menu.Items.Add(new ToolStripSeparator());
				menu.Items.Add(RightPaneControlContainer.CreateHost());
			}
		}
	}

	/// <summary>The status bar below a ribbon: its links (and those of a merged child status bar) in a tool strip.</summary>
	public class RibbonStatusBar : Control
	{
		readonly StatusStrip strip;
		RibbonStatusBar mergedChild;
		RibbonStatusBar mergeOwner;

		public RibbonStatusBar()
		{
			ItemLinks = new BarItemLinkCollection(this);
			ItemLinks.Changed += (s, e) => Rebuild();
			strip = new StatusStrip { Dock = DockStyle.Fill, SizingGrip = false };
			Controls.Add(strip);
			Dock = DockStyle.Bottom;
			Height = 26;
		}

		public BarItemLinkCollection ItemLinks { get; private set; }
		public RibbonControl Ribbon { get; set; }

		/// <summary>Whether the status bar is to be shown, also while its form is not on screen yet.</summary>
		public new bool Visible { get { return shown; } set { base.Visible = value; } }
		bool shown = true;

		protected override void SetVisibleCore(bool value)
		{
			shown = value;
			base.SetVisibleCore(value);
		}

		public void MergeStatusBar(RibbonStatusBar child)
		{
			if (child == null || child == this)
				return;
			if (mergedChild != null)
				UnMergeStatusBar();
			mergedChild = child;
			child.mergeOwner = this;
			Rebuild();
		}

		public void UnMergeStatusBar()
		{
			if (mergedChild == null)
				return;
			mergedChild.mergeOwner = null;
			mergedChild = null;
			Rebuild();
		}

		IEnumerable<BarItemLink> ShownLinks()
		{
			return mergedChild == null ? ItemLinks : ItemLinks.Concat(mergedChild.ShownLinks());
		}

		void Rebuild()
		{
			if (IsDisposed || Disposing)
				return;
			foreach (ToolStripItem old in strip.Items.Cast<ToolStripItem>().ToList())
				old.Dispose();
			strip.Items.Clear();
			BarItemLinkCollection.Fill(strip.Items, ShownLinks(), false);
			if (mergeOwner != null)
				mergeOwner.Rebuild();
		}
	}
}
