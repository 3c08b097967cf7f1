// Stand-in for the DevExpress WinForms control suite (written from Velratec's calls alone).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars
{
	public enum BarButtonStyle { Default, Check, DropDown, CheckDropDown }
	public enum BarItemLinkAlignment { Default, Left, Right }
	public enum BarItemVisibility { Always, Never, OnlyInCustomizing, OnlyInRuntime }
	public enum BarItemPaintStyle { Standard, Caption, CaptionInMenu, CaptionGlyph }
	public enum MenuDrawMode { Default, SmallImagesText, LargeImagesText }

	public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

	public class ItemClickEventArgs : EventArgs
	{
		public ItemClickEventArgs(BarItem item, BarItemLink link)
		{
			Item = item;
			Link = link;
		}

		public BarItem Item { get; private set; }
		public BarItemLink Link { get; private set; }
	}

	public class BarItemAppearance
	{
		public AppearanceObject Normal { get; } = new AppearanceObject();
		public AppearanceObject Hovered { get; } = new AppearanceObject();
		public AppearanceObject Pressed { get; } = new AppearanceObject();
		public AppearanceObject Disabled { get; } = new AppearanceObject();
	}

	/// <summary>A command shown through its links in ribbons, bars and menus; each link is drawn as a tool strip item.</summary>
	public class BarItem : Component
	{
		string caption = "";
		Image glyph;
		bool enabled = true;
		BarItemVisibility visibility;
		string hint;
		internal readonly List<BarItemLink> links = new List<BarItemLink>();
		internal BarManager manager;
		int updateCount;

		public string Caption { get { return caption; } set { caption = value ?? ""; OnChanged(); } }
		public int Id { get; set; }
		public string Name { get; set; }
		public object Tag { get; set; }
		/// <summary>
		/// ImageIndex, LargeImageIndex, LargeGlyph, RibbonStyle, PaintStyle, MergeOrder, LargeWidth
		/// and ItemAppearance are only stored in this stub. No image is taken from the manager's
		/// image lists, and no large, per-state or paint-style look is drawn, unlike DevExpress,
		/// which uses these to choose an item's image and how it is shown.
		/// </summary>
		public int ImageIndex { get; set; } = -1;
		public int LargeImageIndex { get; set; } = -1;
		public Image Glyph { get { return glyph; } set { glyph = value; OnChanged(); } }
		public Image LargeGlyph { get; set; }
		public bool Enabled { get { return enabled; } set { enabled = value; OnChanged(); } }
		public BarItemVisibility Visibility { get { return visibility; } set { visibility = value; OnChanged(); } }
		public string Hint { get { return hint; } set { hint = value; OnChanged(); } }
		public RibbonItemStyles RibbonStyle { get; set; }
		public BarItemPaintStyle PaintStyle { get; set; }
		public BarItemLinkAlignment Alignment { get; set; }
		public int MergeOrder { get; set; }
		public int Width { get; set; }
		public int LargeWidth { get; set; }
		public BarItemAppearance ItemAppearance { get; } = new BarItemAppearance();
		public BarManager Manager { get { return manager; } }

		public event ItemClickEventHandler ItemClick;
		internal event EventHandler Changed;

		public void BeginUpdate() { updateCount++; }
		public void EndUpdate() { if (--updateCount <= 0) { updateCount = 0; OnChanged(); } }

		protected void OnChanged()
		{
			if (updateCount == 0 && Changed != null)
				Changed(this, EventArgs.Empty);
		}

		public void PerformClick()
		{
			OnClick(null);
		}

		internal virtual void OnClick(BarItemLink link)
		{
			BarEditItem.CloseEditor();
			if (ItemClick != null)
				ItemClick(this, new ItemClickEventArgs(this, link));
		}

		internal virtual BarItemLink CreateLink() { return new BarItemLink(this); }

		/// <summary>Makes the tool strip item that shows a link of this item and keeps it in step with the item.</summary>
		internal ToolStripItem CreateToolItem(BarItemLink link, bool inMenu)
		{
			ToolStripItem tool = CreateToolItemCore(link, inMenu);
			EventHandler sync = (s, e) => SyncToolItem(tool, link, inMenu);
			Changed += sync;
			tool.Disposed += (s, e) => Changed -= sync;
			SyncToolItem(tool, link, inMenu);
			return tool;
		}

		internal virtual ToolStripItem CreateToolItemCore(BarItemLink link, bool inMenu)
		{
			ToolStripItem tool = inMenu ? (ToolStripItem)new ToolStripMenuItem() : new ToolStripButton();
			tool.Click += (s, e) => OnClick(link);
			return tool;
		}

		internal virtual void SyncToolItem(ToolStripItem tool, BarItemLink link, bool inMenu)
		{
			// a caption's line break is a large button's second line: the one-line button reads it as a space ("All Projects")
			tool.Text = link.Caption.Replace("\r\n", " ");
			tool.Image = Glyph;
			tool.Enabled = Enabled;
			tool.Visible = Visibility != BarItemVisibility.Never && Visibility != BarItemVisibility.OnlyInCustomizing;
			tool.ToolTipText = Hint;
			tool.Alignment = Alignment == BarItemLinkAlignment.Right ? ToolStripItemAlignment.Right : ToolStripItemAlignment.Left;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				foreach (BarItemLink link in links.ToList())
					if (link.Collection != null)
						link.Collection.Remove(link);
				if (manager != null)
					manager.Items.Remove(this);
			}
			base.Dispose(disposing);
		}
	}

	public class BarButtonItem : BarItem
	{
		bool down;
		BarButtonStyle buttonStyle;

		public BarButtonItem()
		{
		}

		public BarButtonItem(BarManager manager, string caption)
		{
			Caption = caption;
			if (manager != null)
				manager.Items.Add(this);
		}

		public BarButtonStyle ButtonStyle { get { return buttonStyle; } set { buttonStyle = value; OnChanged(); } }
		public int GroupIndex { get; set; }
		public bool ActAsDropDown { get; set; }
		public object DropDownControl { get; set; }

		public bool Down
		{
			get { return down; }
			set
			{
				if (down == value)
					return;
				down = value;
				if (down && GroupIndex != 0 && Manager != null)
					foreach (BarButtonItem other in Manager.Items.OfType<BarButtonItem>())
						if (other != this && other.GroupIndex == GroupIndex)
							other.Down = false;
				OnChanged();
				if (DownChanged != null)
					DownChanged(this, new ItemClickEventArgs(this, null));
			}
		}

		public event ItemClickEventHandler DownChanged;

		internal override BarItemLink CreateLink() { return new BarButtonItemLink(this); }

		internal override void OnClick(BarItemLink link)
		{
			if (ButtonStyle == BarButtonStyle.Check || ButtonStyle == BarButtonStyle.CheckDropDown)
				Down = GroupIndex != 0 || !Down;
			if (ActAsDropDown && DropDownControl != null)
			{
				ShowDropDown(link);
				return;
			}
			base.OnClick(link);
		}

		void ShowDropDown(BarItemLink link)
		{
			Point at = link != null && link.ToolItem != null && link.ToolItem.Owner != null
				? link.ToolItem.Owner.PointToScreen(new Point(link.ToolItem.Bounds.Left, link.ToolItem.Bounds.Bottom))
				: Cursor.Position;
			var menu = DropDownControl as PopupMenu;
			if (menu != null)
				menu.ShowPopup(at);
			var container = DropDownControl as PopupControlContainer;
			if (container != null)
				container.ShowPopup(at);
		}

		internal override ToolStripItem CreateToolItemCore(BarItemLink link, bool inMenu)
		{
			if (inMenu || ButtonStyle != BarButtonStyle.DropDown || DropDownControl == null || ActAsDropDown)
				return base.CreateToolItemCore(link, inMenu);
			var split = new ToolStripSplitButton();
			split.ButtonClick += (s, e) => OnClick(link);
			split.DropDownItems.Add(new ToolStripMenuItem());
			split.DropDownOpening += (s, e) =>
			{
				foreach (ToolStripItem old in split.DropDownItems.Cast<ToolStripItem>().ToList())
				{
					split.DropDownItems.Remove(old);
					if (!(old is ToolStripControlHost && ((ToolStripControlHost)old).Control is PopupControlContainer))
						old.Dispose();
				}
				var menu = DropDownControl as PopupMenu;
				if (menu != null)
					BarItemLinkCollection.Fill(split.DropDownItems, menu.ItemLinks, true);
				var container = DropDownControl as PopupControlContainer;
				if (container != null)
					split.DropDownItems.Add(container.CreateHost());
			};
			return split;
		}

		internal override void SyncToolItem(ToolStripItem tool, BarItemLink link, bool inMenu)
		{
			base.SyncToolItem(tool, link, inMenu);
			if (tool is ToolStripButton)
				((ToolStripButton)tool).Checked = Down;
			else if (tool is ToolStripMenuItem)
				((ToolStripMenuItem)tool).Checked = Down;
		}
	}

	public class BarCheckItem : BarItem
	{
		bool check;

		public bool Checked
		{
			get { return check; }
			set
			{
				if (check == value)
					return;
				check = value;
				OnChanged();
				if (CheckedChanged != null)
					CheckedChanged(this, new ItemClickEventArgs(this, null));
			}
		}

		public event ItemClickEventHandler CheckedChanged;

		internal override void OnClick(BarItemLink link)
		{
			Checked = !Checked;
			base.OnClick(link);
		}

		internal override void SyncToolItem(ToolStripItem tool, BarItemLink link, bool inMenu)
		{
			base.SyncToolItem(tool, link, inMenu);
			if (tool is ToolStripButton)
				((ToolStripButton)tool).Checked = Checked;
			else if (tool is ToolStripMenuItem)
				((ToolStripMenuItem)tool).Checked = Checked;
		}
	}

	public class BarStaticItem : BarItem
	{
		/// <summary>
		/// The value is stored but never applied to the tool strip label, unlike DevExpress, which
		/// aligns the static item's caption by it.
		/// </summary>
		public StringAlignment TextAlignment { get; set; }

		internal override ToolStripItem CreateToolItemCore(BarItemLink link, bool inMenu)
		{
			return new ToolStripLabel();
		}
	}

	/// <summary>A holder of links shown as a drop-down menu.</summary>
	public class BarSubItem : BarItem
	{
		public BarSubItem()
		{
			ItemLinks = new BarItemLinkCollection(this);
		}

		public BarItemLinkCollection ItemLinks { get; private set; }
		public LinksInfo LinksPersistInfo { get { return ItemLinks.PersistInfo; } }
		/// <summary>
		/// MenuCaption, ShowMenuCaption and MenuDrawMode are stored only; no caption row is added
		/// to this item's drop-down, unlike DevExpress, which shows MenuCaption atop the sub-menu
		/// when ShowMenuCaption is set.
		/// </summary>
		public string MenuCaption { get; set; }
		public bool ShowMenuCaption { get; set; }
		public MenuDrawMode MenuDrawMode { get; set; }

		public BarItemLink AddItem(BarItem item)
		{
			return ItemLinks.Add(item);
		}

		public BarItemLink InsertItem(BarItemLink beforeLink, BarItem item)
		{
			return ItemLinks.Insert(ItemLinks.IndexOf(beforeLink), item);
		}

		internal void LinksChanged()
		{
			OnChanged();
		}

		internal override ToolStripItem CreateToolItemCore(BarItemLink link, bool inMenu)
		{
			return inMenu ? (ToolStripItem)new ToolStripMenuItem() : new ToolStripDropDownButton();
		}

		internal virtual IEnumerable<BarItemLink> MenuLinks { get { return ItemLinks; } }

		internal override void SyncToolItem(ToolStripItem tool, BarItemLink link, bool inMenu)
		{
			base.SyncToolItem(tool, link, inMenu);
			var drop = (ToolStripDropDownItem)tool;
			foreach (ToolStripItem old in drop.DropDownItems.Cast<ToolStripItem>().ToList())
				old.Dispose();
			drop.DropDownItems.Clear();
			BarItemLinkCollection.Fill(drop.DropDownItems, MenuLinks, true);
			if (drop.DropDownItems.Count == 0)
				drop.DropDownItems.Add(new ToolStripMenuItem("") { Enabled = false, Visible = false });
		}
	}

	/// <summary>Lists the open MDI child windows of the form as a menu; picking one activates it.</summary>
	public class BarMdiChildrenListItem : BarSubItem
	{
		internal override IEnumerable<BarItemLink> MenuLinks
		{
			get
			{
				var owner = Manager != null && Manager.Form != null ? Manager.Form.FindForm() : null;
				var links = new List<BarItemLink>();
				if (owner == null)
					return links;
				foreach (Form child in owner.MdiChildren)
				{
					var form = child;
					var item = new BarButtonItem { Caption = form.Text, Down = form == owner.ActiveMdiChild, ButtonStyle = BarButtonStyle.Check };
					item.ItemClick += (s, e) => form.Activate();
					links.Add(item.CreateLink());
				}
				return links;
			}
		}

		internal override ToolStripItem CreateToolItemCore(BarItemLink link, bool inMenu)
		{
			var tool = (ToolStripDropDownItem)base.CreateToolItemCore(link, inMenu);
			tool.DropDownOpening += (s, e) => SyncToolItem(tool, link, inMenu);
			return tool;
		}
	}

	/// <summary>An editor (made from its repository item) on a bar or ribbon, holding EditValue.</summary>
	public class BarEditItem : BarItem
	{
		object editValue;
		RepositoryItem edit;

		public RepositoryItem Edit
		{
			get { return edit; }
			set
			{
				if (edit != null)
					edit.Changed -= OnEditChanged;
				edit = value;
				if (edit != null)
					edit.Changed += OnEditChanged;
				OnChanged();
			}
		}

		void OnEditChanged(object sender, EventArgs e) { OnChanged(); }

		public object EditValue
		{
			get { return editValue; }
			set
			{
				if (Equals(editValue, value))
					return;
				editValue = value;
				OnChanged();
				if (EditValueChanged != null)
					EditValueChanged(this, EventArgs.Empty);
			}
		}

		public event EventHandler EditValueChanged;

		/// <summary>The bar editor last focused: another item clicked ends it, and it takes what was typed into it (a ribbon button takes
		/// no focus, so the editor is never left).</summary>
		static BaseEdit open;

		internal static void CloseEditor()
		{
			if (open != null && open.ContainsFocus)
				open.DoValidate();
		}

		internal override ToolStripItem CreateToolItemCore(BarItemLink link, bool inMenu)
		{
			return new EditToolItem(this);
		}

		/// <summary>
		/// The item's Caption and Hint are not applied to the editor's tool item here, unlike
		/// DevExpress, which can show the caption beside the editor and the hint as its tooltip.
		/// </summary>
		internal override void SyncToolItem(ToolStripItem tool, BarItemLink link, bool inMenu)
		{
			tool.Enabled = Enabled;
			tool.Visible = Visibility != BarItemVisibility.Never;
			tool.Alignment = Alignment == BarItemLinkAlignment.Right ? ToolStripItemAlignment.Right : ToolStripItemAlignment.Left;
			((EditToolItem)tool).Sync();
		}

		class EditToolItem : ToolStripControlHost
		{
			readonly BarEditItem item;
			RepositoryItem made;
			int version;
			bool syncing;

			public EditToolItem(BarEditItem item)
				: base(new Panel())
			{
				this.item = item;
			}

			public void Sync()
			{
				syncing = true;
				try
				{
					// the editor stands in the panel: made again only for another repository item, so a focused one stays
					var editor = Control.Controls.Count > 0 ? Control.Controls[0] as BaseEdit : null;
					if (made != item.Edit || editor == null && item.Edit != null)
					{
						made = item.Edit;
						if (made != null)
						{
							editor = made.CreateEditor();
							editor.Width = item.Width > 0 ? item.Width : 100;
							editor.EditValueChanged += OnEditorChanged;
							editor.GotFocus += (s, e) => open = (BaseEdit)s;
							version = made.Version;
							Control.Controls.Clear();
							Control.Controls.Add(editor);
							Control.Size = editor.Size;
						}
					}
					editor = Control.Controls.Count > 0 ? Control.Controls[0] as BaseEdit : null;
					// settings given anew to the repository item (a look-up's list) reach its editor; Assign hands it the item's
					// events, so its own handler is added again
					if (editor != null && made != null && version != made.Version)
					{
						version = made.Version;
						editor.Properties.Assign(made);
						editor.EditValueChanged += OnEditorChanged;
					}
					if (editor != null)
						editor.EditValue = item.EditValue;
				}
				finally
				{
					syncing = false;
				}
			}

			void OnEditorChanged(object sender, EventArgs e)
			{
				if (!syncing)
					item.EditValue = ((BaseEdit)sender).EditValue;
			}
		}
	}

	/// <summary>One appearance of a BarItem in a ribbon group, bar or menu.</summary>
	public class BarItemLink
	{
		internal BarItemLink(BarItem item)
		{
			Item = item;
		}

		public BarItem Item { get; private set; }
		public bool BeginGroup { get { return beginGroup; } set { beginGroup = value; if (Collection != null) Collection.OnChanged(); } }
		bool beginGroup;
		public string Caption
		{
			get { return caption ?? Item.Caption; }
			set
			{
				caption = value;
				if (ToolItem != null)
					ToolItem.Text = Caption;
			}
		}

		string caption;
		internal BarItemLinkCollection Collection { get; set; }
		internal ToolStripItem ToolItem { get; set; }
	}

	public class BarButtonItemLink : BarItemLink
	{
		internal BarButtonItemLink(BarButtonItem item)
			: base(item)
		{
		}

		public new BarButtonItem Item { get { return (BarButtonItem)base.Item; } }
	}

	public class LinkPersistInfo
	{
		public LinkPersistInfo(BarItem item)
			: this(item, false)
		{
		}

		public LinkPersistInfo(BarItem item, bool beginGroup)
		{
			Item = item;
			BeginGroup = beginGroup;
		}

		public BarItem Item { get; private set; }
		public bool BeginGroup { get; private set; }
	}

	/// <summary>The designer's way of filling a link collection.</summary>
	public class LinksInfo
	{
		readonly BarItemLinkCollection links;

		internal LinksInfo(BarItemLinkCollection links)
		{
			this.links = links;
		}

		public void AddRange(LinkPersistInfo[] infos)
		{
			foreach (LinkPersistInfo info in infos)
				links.Add(info.Item, info.BeginGroup);
		}
	}

	/// <summary>The links of a ribbon group, bar, menu or sub-menu; tells its owner when it changes.</summary>
	public class BarItemLinkCollection : IEnumerable<BarItemLink>
	{
		readonly List<BarItemLink> list = new List<BarItemLink>();
		readonly object owner;

		internal BarItemLinkCollection(object owner)
		{
			this.owner = owner;
			PersistInfo = new LinksInfo(this);
		}

		internal LinksInfo PersistInfo { get; private set; }
		internal event EventHandler Changed;
		public int Count { get { return list.Count; } }
		public BarItemLink this[int index] { get { return list[index]; } }

		public BarItemLink Add(BarItem item)
		{
			return Insert(list.Count, item);
		}

		public BarItemLink Add(BarItem item, bool beginGroup)
		{
			BarItemLink link = Add(item);
			link.BeginGroup = beginGroup;
			return link;
		}

		public void AddRange(BarItem[] items)
		{
			foreach (BarItem item in items)
				Add(item);
		}

		public BarItemLink Insert(int index, BarItem item)
		{
			BarItemLink link = item.CreateLink();
			link.Collection = this;
			item.links.Add(link);
			list.Insert(index < 0 ? list.Count : index, link);
			OnChanged();
			return link;
		}

		public int IndexOf(BarItemLink link)
		{
			return list.IndexOf(link);
		}

		public void Remove(BarItemLink link)
		{
			if (list.Remove(link))
			{
				link.Collection = null;
				link.Item.links.Remove(link);
				OnChanged();
			}
		}

		public void Clear()
		{
			foreach (BarItemLink link in list.ToList())
				Remove(link);
		}

		internal void OnChanged()
		{
			var sub = owner as BarSubItem;
			if (sub != null)
				sub.LinksChanged();
			if (Changed != null)
				Changed(this, EventArgs.Empty);
		}

		public IEnumerator<BarItemLink> GetEnumerator() { return list.GetEnumerator(); }
		IEnumerator IEnumerable.GetEnumerator() { return list.GetEnumerator(); }

		/// <summary>Adds a tool strip item for each link, with a separator where a group begins.</summary>
		internal static void Fill(ToolStripItemCollection items, IEnumerable<BarItemLink> links, bool inMenu)
		{
			foreach (BarItemLink link in links)
			{
				if (link.BeginGroup && items.Count > 0)
					items.Add(new ToolStripSeparator());
				link.ToolItem = link.Item.CreateToolItem(link, inMenu);
				items.Add(link.ToolItem);
			}
		}

		/// <summary>Mono's strip moves an item that does not fit into its overflow even without CanOverflow, and draws it
		/// there at its menu place once the strip has widened: the items of a bar or a ribbon group stay in the row.</summary>
		internal static void KeepInRow(ToolStrip strip)
		{
			foreach (ToolStripItem item in strip.Items)
				item.Overflow = ToolStripItemOverflow.Never;
		}
	}

	/// <summary>The items of a BarManager (or of a ribbon's manager).</summary>
	public class BarItems : Collection<BarItem>
	{
		readonly BarManager manager;

		internal BarItems(BarManager manager)
		{
			this.manager = manager;
		}

		public void AddRange(BarItem[] items)
		{
			foreach (BarItem item in items)
				Add(item);
		}

		protected override void InsertItem(int index, BarItem item)
		{
			if (Contains(item))
				return;
			if (item.manager != null && item.manager != manager)
				item.manager.Items.Remove(item);
			item.manager = manager;
			base.InsertItem(index, item);
		}

		protected override void RemoveItem(int index)
		{
			this[index].manager = null;
			base.RemoveItem(index);
		}
	}
}
