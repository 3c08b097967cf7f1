// Stand-in for the DevExpress WinForms control suite (written from Velratec's calls alone).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors
{
	public enum ImageLocation { Default, TopLeft, TopCenter, TopRight, MiddleLeft, MiddleCenter, MiddleRight, BottomLeft, BottomCenter, BottomRight }
	public enum LabelAutoSizeMode { Default, None, Horizontal, Vertical }
	public enum LineLocation { Default, Top, Bottom, Left, Right, Center }
	public enum SplitFixedPanel { None, Panel1, Panel2 }

	public class XtraForm : Form
	{
		public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel(null);
		public AppearanceObject Appearance { get; } = new AppearanceObject();
	}

	public class XtraUserControl : UserControl
	{
		SizeF designDimensions;

		public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel(null);
		public AppearanceObject Appearance { get; } = new AppearanceObject();

		/// <summary>Mono scales the control each time these are set: where the designer of a page and that of its base
		/// both set the same ones (ActivityUpdatePage), the page is scaled once, not twice.</summary>
		public new SizeF AutoScaleDimensions
		{
			get { return base.AutoScaleDimensions; }
			set
			{
				if (value == designDimensions)
					return;
				designDimensions = value;
				base.AutoScaleDimensions = value;
			}
		}
	}

	/// <summary>Shows a message box and returns the button pressed.</summary>
	public static class XtraMessageBox
	{
		/// <summary>
		/// This stub passes the call straight to the standard Windows Forms MessageBox, so the
		/// system box appears; the DevExpress XtraMessageBox shows a form of its own painted with
		/// the current skin.
		/// </summary>
		public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) { return MessageBox.Show(text, caption, buttons, icon); }
		public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) { return MessageBox.Show(owner, text, caption, buttons, icon); }
		public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton) { return MessageBox.Show(owner, text, caption, buttons, icon, defaultButton); }
	}

	public class LabelControl : Label
	{
		LabelAutoSizeMode autoSizeMode = LabelAutoSizeMode.Default;

		public LabelControl()
		{
			AutoSize = true;
		}

		public AppearanceObject Appearance { get; } = new AppearanceObject();
		public LineLocation LineLocation { get; set; }
		public bool LineVisible { get; set; }

		public LabelAutoSizeMode AutoSizeMode
		{
			get { return autoSizeMode; }
			set
			{
				autoSizeMode = value;
				AutoSize = value == LabelAutoSizeMode.Default || value == LabelAutoSizeMode.Horizontal;
				FitHeight();
			}
		}

		protected override void OnTextChanged(EventArgs e)
		{
			base.OnTextChanged(e);
			FitHeight();
		}

		protected override void OnSizeChanged(EventArgs e)
		{
			base.OnSizeChanged(e);
			FitHeight();
		}

		protected override void OnFontChanged(EventArgs e)
		{
			base.OnFontChanged(e);
			FitHeight();
		}

		/// <summary>In Vertical mode the text wraps within the width and the height follows it.</summary>
		void FitHeight()
		{
			if (autoSizeMode != LabelAutoSizeMode.Vertical || Width <= 0)
				return;
			int h = GetPreferredSize(new Size(Width, 0)).Height;
			if (h != Height)
				Height = h;
		}
	}

	public class SimpleButton : Button
	{
		object imageList;
		int imageIndex = -1;
		bool isHot;

		/// <summary>True while the left mouse button is held down on the button.</summary>
		protected bool isMouseDown;

		public AppearanceObject Appearance { get; } = new AppearanceObject();

		/// <summary>An ImageCollection or an ImageList; ImageIndex picks the Image from it.</summary>
		public new object ImageList
		{
			get { return imageList; }
			set { imageList = value; UpdateImage(); }
		}

		public new int ImageIndex
		{
			get { return imageIndex; }
			set { imageIndex = value; UpdateImage(); }
		}

		void UpdateImage()
		{
			if (imageIndex < 0)
				return;
			if (imageList is ImageCollection c)
				Image = c.Images[imageIndex];
			else if (imageList is System.Windows.Forms.ImageList l && imageIndex < l.Images.Count)
				Image = l.Images[imageIndex];
		}

		/// <summary>How the button stands now (normal, hot, pressed, disabled).</summary>
		protected internal virtual DevExpress.XtraEditors.ViewInfo.BaseButtonViewInfo ViewInfo
		{
			get { return new DevExpress.XtraEditors.ViewInfo.BaseButtonViewInfo { State = State }; }
		}

		internal DevExpress.Utils.Drawing.ObjectState State
		{
			get
			{
				var state = DevExpress.Utils.Drawing.ObjectState.Normal;
				if (!Enabled)
					return DevExpress.Utils.Drawing.ObjectState.Disabled;
				if (isHot)
					state |= DevExpress.Utils.Drawing.ObjectState.Hot;
				if (isMouseDown || this is CheckButton b && b.Checked)
					state |= DevExpress.Utils.Drawing.ObjectState.Pressed;
				return state;
			}
		}

		protected override void OnMouseEnter(EventArgs e) { isHot = true; base.OnMouseEnter(e); Invalidate(); }
		protected override void OnMouseLeave(EventArgs e) { isHot = false; base.OnMouseLeave(e); Invalidate(); }

		protected override void OnMouseDown(MouseEventArgs e)
		{
			isMouseDown = e.Button == MouseButtons.Left;
			base.OnMouseDown(e);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			isMouseDown = false;
			base.OnMouseUp(e);
		}

		public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel(null);
		public bool AllowFocus { get { return GetStyle(ControlStyles.Selectable); } set { SetStyle(ControlStyles.Selectable, value); } }
		/// <summary>
		/// In this stub the value is only stored, and the image keeps Button's own ImageAlign; in
		/// DevExpress this value places the image relative to the caption.
		/// </summary>
		public ImageLocation ImageLocation { get; set; }
		public string Hint { get; set; }
		public BorderStyles ButtonStyle { get; set; }
	}

	/// <summary>A button that stays down when pressed (Checked).</summary>
	public class CheckButton : SimpleButton
	{
		bool isChecked;
		readonly List<Binding> bound = new List<Binding>();

		public CheckButton() { DataBindings.CollectionChanged += (s, e) => BaseEdit.Release(this, bound); }

		public bool Checked
		{
			get { return isChecked; }
			set
			{
				if (isChecked == value)
					return;
				isChecked = value;
				FlatStyle = value ? FlatStyle.Flat : FlatStyle.Standard;
				OnCheckedChanged(EventArgs.Empty);
			}
		}

		/// <summary>
		/// In this stub the value is stored but never read, so checking one button never unchecks
		/// another; in DevExpress, check buttons that share a GroupIndex other than -1 act as a
		/// radio group.
		/// </summary>
		public int GroupIndex { get; set; } = -1;

		protected internal override DevExpress.XtraEditors.ViewInfo.BaseButtonViewInfo ViewInfo
		{
			get { return new DevExpress.XtraEditors.ViewInfo.CheckButtonViewInfo { State = State }; }
		}

		protected override void OnClick(EventArgs e)
		{
			Checked = !Checked;
			base.OnClick(e);
		}

		public event EventHandler CheckedChanged;
		protected virtual void OnCheckedChanged(EventArgs e) { CheckedChanged?.Invoke(this, e); }
	}

	/// <summary>A button with an arrow part on its right that shows its DropDownControl (a popup menu); the rest clicks as usual.</summary>
	public class DropDownButton : SimpleButton
	{
		const int ArrowWidth = 16;
		bool onArrow;

		public IDXDropDownControl DropDownControl { get; set; }

		protected override void OnMouseDown(MouseEventArgs e)
		{
			onArrow = e.X >= Width - ArrowWidth;
			base.OnMouseDown(e);
		}

		protected override void OnClick(EventArgs e)
		{
			if (onArrow && DropDownControl != null)
			{
				onArrow = false;
				DropDownControl.Show(null, this, new Point(0, Height));
				return;
			}
			base.OnClick(e);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			int x = Width - ArrowWidth / 2, y = Height / 2;
			e.Graphics.DrawLine(SystemPens.ControlDark, Width - ArrowWidth, 4, Width - ArrowWidth, Height - 5);
			e.Graphics.FillPolygon(SystemBrushes.ControlText, new[] { new Point(x - 3, y - 1), new Point(x + 4, y - 1), new Point(x, y + 3) });
		}
	}

	public class PanelControl : Panel, ISupportInitialize
	{
		public void BeginInit() { }
		public void EndInit() { }
		BorderStyles borderStyle;

		public PanelControl()
		{
			base.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
		}

		public AppearanceObject Appearance { get; } = new AppearanceObject();
		public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel(null);

		public new BorderStyles BorderStyle
		{
			get { return borderStyle; }
			set
			{
				borderStyle = value;
				base.BorderStyle = value == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle;
			}
		}

		protected override void OnPaintBackground(PaintEventArgs e)
		{
			Color back = Appearance.BackColor;
			if (Appearance.Options.UseBackColor && !back.IsEmpty && back != BackColor)
				BackColor = back;
			base.OnPaintBackground(e);
		}
	}

	/// <summary>A panel with its caption (Text) drawn across the top.</summary>
	public class GroupControl : PanelControl
	{
		bool showCaption = true;

		public GroupControl()
		{
			Padding = new Padding(2, 20, 2, 2);
		}

		public AppearanceObject AppearanceCaption { get; } = new AppearanceObject();

		public bool ShowCaption
		{
			get { return showCaption; }
			set { showCaption = value; Padding = new Padding(2, value ? 20 : 2, 2, 2); Invalidate(); }
		}

		[Browsable(true)]
		public override string Text { get { return base.Text; } set { base.Text = value; Invalidate(); } }

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if (!showCaption)
				return;
			using (var brush = new SolidBrush(SystemColors.Control))
				e.Graphics.FillRectangle(brush, 0, 0, Width, 19);
			// This stub draws the caption strip at a fixed 19 pixels in the system control colour
			// and uses only AppearanceCaption.Font; DevExpress sizes and paints the caption from
			// the skin and from the whole AppearanceCaption.
			TextRenderer.DrawText(e.Graphics, Text, AppearanceCaption.Font ?? Font, new Rectangle(4, 0, Width - 8, 19), ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
		}
	}

	/// <summary>Two panels with a splitter; Horizontal puts them side by side.</summary>
	public class SplitContainerControl : SplitContainer
	{
		SplitFixedPanel fixedPanel;

		public AppearanceObject Appearance { get; } = new AppearanceObject();
		public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel(null);

		public bool Horizontal
		{
			get { return Orientation == Orientation.Vertical; }
			set { Orientation = value ? Orientation.Vertical : Orientation.Horizontal; }
		}

		int pendingPosition = -1;

		/// <summary>The size of Panel1; kept until the control is large enough to take it.</summary>
		public int SplitterPosition
		{
			get { return pendingPosition > 0 ? pendingPosition : SplitterDistance; }
			set
			{
				pendingPosition = value;
				ApplyPosition();
			}
		}

		void ApplyPosition()
		{
			int room = (Orientation == Orientation.Vertical ? Width : Height) - Panel2MinSize - SplitterWidth;
			if (pendingPosition < Panel1MinSize || pendingPosition > room)
				return;
			SplitterDistance = pendingPosition;
			pendingPosition = -1;
		}

		protected override void OnSizeChanged(EventArgs e)
		{
			base.OnSizeChanged(e);
			if (pendingPosition > 0)
				ApplyPosition();
		}

		public new SplitFixedPanel FixedPanel
		{
			get { return fixedPanel; }
			set { fixedPanel = value; base.FixedPanel = value == SplitFixedPanel.Panel1 ? System.Windows.Forms.FixedPanel.Panel1 : value == SplitFixedPanel.Panel2 ? System.Windows.Forms.FixedPanel.Panel2 : System.Windows.Forms.FixedPanel.None; }
		}
	}
}

namespace DevExpress.Utils.Menu
{
	/// <summary>A menu manager an editor's context menu comes from (a BarManager).</summary>
	public interface IDXMenuManager
	{
	}

	/// <summary>A control a DropDownButton shows (a PopupMenu).</summary>
	public interface IDXDropDownControl
	{
		void Show(IDXMenuManager manager, Control control, Point pos);
	}
}

namespace DevExpress.LookAndFeel
{
	public class UserLookAndFeel
	{
		public UserLookAndFeel(object owner) { Owner = owner; }

		public static UserLookAndFeel Default { get; } = new UserLookAndFeel(null);

		public object Owner { get; }
		public string SkinName { get; set; } = "";
		public bool UseDefaultLookAndFeel { get; set; } = true;
		public UserLookAndFeel ActiveLookAndFeel { get { return UseDefaultLookAndFeel && this != Default ? Default : this; } }

		/// <summary>
		/// This stub only records the name and turns off the default look and feel, so no control
		/// repaints; in DevExpress, setting a skin restyles the controls that follow this look and
		/// feel.
		/// </summary>
		public void SetSkinStyle(string skinName)
		{
			SkinName = skinName;
			UseDefaultLookAndFeel = false;
		}
	}

	public class DefaultLookAndFeel : Component
	{
		public DefaultLookAndFeel() { }
		public DefaultLookAndFeel(IContainer container) { container?.Add(this); }
		public UserLookAndFeel LookAndFeel { get { return UserLookAndFeel.Default; } }
	}
}
