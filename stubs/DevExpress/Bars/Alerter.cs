// Stand-in for the DevExpress WinForms control suite (written from Velratec's calls alone).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace DevExpress.XtraBars.Alerter
{
	public enum AlertButtonStyle { Button, CheckButton }
	public enum AlertFormShowingEffect { FadeIn, SlideHorizontal, SlideVertical, MoveHorizontal, MoveVertical }

	public class AlertButton
	{
		static int count;

		public AlertButton(Image image, AlertButtonStyle style)
		{
			Image = image;
			Style = style;
			Name = "alertButton" + (++count);
		}

		public Image Image { get; set; }
		public AlertButtonStyle Style { get; set; }
		public string Name { get; set; }
		public string Hint { get; set; }
	}

	public class AlertButtonCollection : Collection<AlertButton>
	{
		public void AddRange(AlertButton[] buttons)
		{
			foreach (AlertButton button in buttons)
				Add(button);
		}
	}

	public class AlertInfo
	{
		public AlertInfo(string caption, string text)
		{
			Caption = caption;
			Text = text;
		}

		public string Caption { get; set; }
		public string Text { get; set; }
		public Image Image { get; set; }
		public object Tag { get; set; }
	}

	public delegate void AlertButtonClickEventHandler(object sender, AlertButtonClickEventArgs e);

	public class AlertButtonClickEventArgs : EventArgs
	{
		public AlertButtonClickEventArgs(AlertButton button, AlertInfo info)
		{
			Button = button;
			Info = info;
		}

		public AlertButton Button { get; private set; }
		public AlertInfo Info { get; private set; }
	}

	public delegate void AlertFormWidthEventHandler(object sender, AlertFormWidthEventArgs e);

	public class AlertFormWidthEventArgs : EventArgs
	{
		public AlertFormWidthEventArgs(int width)
		{
			Width = width;
		}

		public int Width { get; set; }
	}

	/// <summary>
	/// Shows small windows above the corner of the screen, each with a caption, text, image and the buttons;
	/// the windows of all alert controls stack there, the newest at the bottom.
	/// </summary>
	public class AlertControl : Component
	{
		static readonly List<AlertForm> shown = new List<AlertForm>();

		public AlertControl()
		{
		}

		public AlertControl(IContainer container)
			: this()
		{
			container.Add(this);
		}

		public AlertButtonCollection Buttons { get; } = new AlertButtonCollection();
		public bool AllowHotTrack { get; set; }
		public bool AllowHtmlText { get; set; }
		public bool ShowPinButton { get; set; }
		public bool AutoHeight { get; set; }
		public int AutoFormDelay { get; set; } = 7000;
		public int FormMaxCount { get; set; }
		public AlertFormShowingEffect FormShowingEffect { get; set; }

		public event AlertButtonClickEventHandler ButtonClick;
		public event AlertFormWidthEventHandler GetDesiredAlertFormWidth;

		/// <summary>
		/// The hotTrackedText argument and the AllowHotTrack, AllowHtmlText and FormShowingEffect
		/// settings are ignored in this stub, unlike DevExpress, which shows the hot-tracked text
		/// while the pointer is over a window, renders HTML formatting and animates the window as
		/// it appears; here each window simply appears at once.
		/// </summary>
		public void Show(Form owner, string caption, string text, string hotTrackedText, Image image, object tag)
		{
			var info = new AlertInfo(caption, text) { Image = image, Tag = tag };
			var width = new AlertFormWidthEventArgs(250);
			if (GetDesiredAlertFormWidth != null)
				GetDesiredAlertFormWidth(this, width);
			// the oldest of this control's windows goes
			if (FormMaxCount > 0 && shown.Count(x => x.Alerts == this) >= FormMaxCount)
				shown.Last(x => x.Alerts == this).Close();
			var form = new AlertForm(this, info, width.Width);
			form.FormClosed += (s, e) => { shown.Remove(form); Place(); };
			shown.Insert(0, form);
			Place();
			form.Show(owner);
		}

		static void Place()
		{
			Rectangle area = Screen.PrimaryScreen.WorkingArea;
			int bottom = area.Bottom;
			foreach (AlertForm each in shown)
			{
				each.Location = new Point(area.Right - each.Width - 8, bottom - each.Height - 8);
				bottom = each.Top;
			}
		}

		internal void OnButtonClick(AlertButton button, AlertInfo info)
		{
			if (ButtonClick != null)
				ButtonClick(this, new AlertButtonClickEventArgs(button, info));
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				foreach (AlertForm form in shown.Where(x => x.Alerts == this).ToList())
					form.Close();
			base.Dispose(disposing);
		}

		class AlertForm : Form
		{
			readonly Timer timer = new Timer();

			public AlertForm(AlertControl owner, AlertInfo info, int width)
			{
				Alerts = owner;
				FormBorderStyle = FormBorderStyle.FixedToolWindow;
				ShowInTaskbar = false;
				TopMost = true;
				StartPosition = FormStartPosition.Manual;
				Text = info.Caption;
				var buttons = new ToolStrip { Dock = DockStyle.Bottom, GripStyle = ToolStripGripStyle.Hidden };
				foreach (AlertButton button in owner.Buttons)
				{
					AlertButton clicked = button;
					var tool = new ToolStripButton(button.Image) { ToolTipText = button.Hint, DisplayStyle = ToolStripItemDisplayStyle.Image };
					if (button.Image == null)
					{
						tool.Text = button.Hint ?? button.Name;
						tool.DisplayStyle = ToolStripItemDisplayStyle.Text;
					}
					tool.Click += (s, e) => owner.OnButtonClick(clicked, info);
					buttons.Items.Add(tool);
				}
				if (owner.ShowPinButton)
				{
					var pin = new ToolStripButton("Pin") { CheckOnClick = true, Alignment = ToolStripItemAlignment.Right };
					pin.CheckedChanged += (s, e) => timer.Enabled = !pin.Checked;
					buttons.Items.Add(pin);
				}
				var picture = new PictureBox { Image = info.Image, Dock = DockStyle.Left, Width = info.Image != null ? info.Image.Width + 8 : 0, SizeMode = PictureBoxSizeMode.CenterImage };
				var body = new Label { Dock = DockStyle.Fill, Padding = new Padding(4), Text = StripTags(info.Text) };
				var caption = new Label { Dock = DockStyle.Top, Height = 22, Padding = new Padding(4, 4, 4, 0), Text = StripTags(info.Caption), Font = new Font(Font, FontStyle.Bold) };
				Controls.Add(body);
				Controls.Add(picture);
				Controls.Add(caption);
				Controls.Add(buttons);
				int height = Math.Max(90, (info.Image != null ? info.Image.Height : 0) + 56);
				// AutoHeight: the window is as tall as its text
				if (owner.AutoHeight)
					height = Math.Max(height, caption.Height + buttons.Height + body.Padding.Vertical + TextRenderer.MeasureText(body.Text, body.Font, new Size(width - picture.Width - body.Padding.Horizontal, 0), TextFormatFlags.WordBreak).Height);
				ClientSize = new Size(width, height);
				timer.Interval = Math.Max(1, owner.AutoFormDelay);
				timer.Tick += (s, e) => Close();
				timer.Start();
			}

			public AlertControl Alerts { get; private set; }

			protected override bool ShowWithoutActivation { get { return true; } }

			/// <summary>
			/// Tags are removed whether AllowHtmlText is set or not, unlike DevExpress, which
			/// renders them when that property is on; a br tag becomes a line break and every other
			/// tag is dropped with no formatting.
			/// </summary>
			static string StripTags(string text)
			{
				return text == null ? "" : System.Text.RegularExpressions.Regex.Replace(System.Text.RegularExpressions.Regex.Replace(text, "<br */?>", "\r\n", System.Text.RegularExpressions.RegexOptions.IgnoreCase), "<[^>]*>", "");
			}

			protected override void Dispose(bool disposing)
			{
				if (disposing)
					timer.Dispose();
				base.Dispose(disposing);
			}
		}
	}
}
