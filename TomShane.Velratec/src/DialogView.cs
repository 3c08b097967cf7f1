/*
 * Gives the program's dialogs a common frame: a white header panel with caption and description, a
 * button bar docked at the bottom, and virtual hooks that derived dialogs override. Outside design
 * mode, OnLoad calls the localize, editor, layout and options hooks in turn, and OnFormClosed
 * saves options and then layout. Setting Buttons shows or hides each button by its flag and lays
 * the bar out again through LayoutButtons.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace TomShane.Velratec
{
	/// <summary>
	/// Base of the program's dialogs: a header with Caption and Description, the content the derived
	/// dialog places between y = 80 and the button bar, and the buttons chosen by Buttons.
	/// The texts come from the dialog's own section of the strings file (its class name).
	/// On load: OnLocalizeStrings, OnSetupEditors, OnLoadLayout, OnLoadOptions; on close: OnSaveOptions, OnSaveLayout.
	/// </summary>
	class DialogView : XtraForm
	{
		/// <summary>
		/// Content starts at this y; the header panel is 8 less, 72 pixels, leaving a gap of 8
		/// above the content.
		/// </summary>
		private const int HeaderHeight = 80;
		/// <summary>
		/// Holds 24-pixel buttons placed at y = 6, leaving 6 pixels below them.
		/// </summary>
		private const int ButtonBarHeight = 36;

		private Localization strings;
		private DialogButtons buttons;
		private PanelControl pnlHeader;
		private LabelControl lblCaption;
		private LabelControl lblDescription;
		private PanelControl pnlButtons;
		private SimpleButton btnOk;
		private SimpleButton btnClose;
		private SimpleButton btnApply;
		private SimpleButton btnCustom;
		private CheckButton btnCustomCheck;

		public DialogView()
		{
			this.InitializeComponent();
			// GetType gives the runtime class, so each derived dialog reads its own section;
			// Buttons is set after InitializeComponent because its setter uses the buttons.
			this.strings = new Localization(this.GetType().Name);
			this.Buttons = DialogButtons.All;
		}

		protected Localization Strings
		{
			get { return this.strings; }
		}

		public string Caption
		{
			get { return this.lblCaption.Text; }
			set { this.lblCaption.Text = value; }
		}

		public string Description
		{
			get { return this.lblDescription.Text; }
			set { this.lblDescription.Text = value; }
		}

		public DialogButtons Buttons
		{
			get { return this.buttons; }
			set
			{
				this.buttons = value;
				// Each button is visible when its flag is in the value, so flags can be combined.
				this.btnOk.Visible = (value & DialogButtons.Ok) != 0;
				this.btnClose.Visible = (value & DialogButtons.Cancel) != 0;
				this.btnApply.Visible = (value & DialogButtons.Apply) != 0;
				this.btnCustom.Visible = (value & DialogButtons.CustomButton) != 0;
				this.btnCustomCheck.Visible = (value & DialogButtons.CustomCheckButton) != 0;
				this.LayoutButtons();
			}
		}

		protected SimpleButton OkButton
		{
			get { return this.btnOk; }
		}

		protected SimpleButton CloseButton
		{
			get { return this.btnClose; }
		}

		protected SimpleButton CustomButton
		{
			get { return this.btnCustom; }
		}

		protected CheckButton CustomCheckButton
		{
			get { return this.btnCustomCheck; }
		}

		/// <summary>
		/// Enables or disables the dialog's buttons, e.g. while a job runs.
		/// </summary>
		protected void EnableButtons(bool state)
		{
			this.btnOk.Enabled = this.btnClose.Enabled = this.btnApply.Enabled = this.btnCustomCheck.Enabled = state;
		}

		protected virtual void OnLocalizeStrings()
		{
			this.btnOk.Text = Global.Strings["Button.Ok"];
			this.btnClose.Text = Global.Strings["Button.Cancel"];
			this.btnApply.Text = Global.Strings["Button.Apply"];
		}

		protected virtual void OnSetupEditors() { }
		protected virtual void OnLoadLayout() { }
		protected virtual void OnSaveLayout() { }
		protected virtual void OnLoadOptions() { }
		protected virtual void OnSaveOptions() { }

		protected virtual void OnOkButtonClick()
		{
			// Setting DialogResult on a form shown modally closes it with that result.
			this.DialogResult = DialogResult.OK;
		}

		protected virtual void OnCancelButtonClick()
		{
			this.DialogResult = DialogResult.Cancel;
		}

		protected virtual void OnApplyButtonClick() { }
		protected virtual void OnCustomButtonClick() { }
		protected virtual void OnCustomCheckButtonClick() { }

		protected override void OnLoad(EventArgs e)
		{
			// In the designer the hooks are skipped. Strings are localized before editors are set
			// up, and layout is loaded before options.
			if (!this.DesignMode)
			{
				this.OnLocalizeStrings();
				this.OnSetupEditors();
				this.OnLoadLayout();
				this.OnLoadOptions();
			}
			base.OnLoad(e);
		}

		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			this.OnSaveOptions();
			this.OnSaveLayout();
			base.OnFormClosed(e);
		}

		/// <summary>
		/// OK, Cancel and Apply stand right-aligned in this order; the custom button and the custom check button stand on the left.
		/// </summary>
		private void LayoutButtons()
		{
			// Right-aligned buttons are placed from the right edge leftward, skipping hidden ones,
			// with 6 pixels between them: in a 400-pixel bar with all three shown, Apply sits at
			// 312, Cancel at 226 and OK at 140.
			int x = this.pnlButtons.Width - 8;
			foreach (SimpleButton button in new[] { this.btnApply, this.btnClose, this.btnOk })
			{
				if ((button == this.btnApply && (this.buttons & DialogButtons.Apply) == 0)
					|| (button == this.btnClose && (this.buttons & DialogButtons.Cancel) == 0)
					|| (button == this.btnOk && (this.buttons & DialogButtons.Ok) == 0))
					continue;
				x -= button.Width;
				button.Location = new Point(x, 6);
				x -= 6;
			}
			this.btnCustom.Location = this.btnCustomCheck.Location = new Point(8, 6);
		}

		/// <summary>
		/// Button clicks go to the virtual hooks, and btnClose is the form's CancelButton, so
		/// Escape runs OnCancelButtonClick as a click on it does.
		/// </summary>
		private void InitializeComponent()
		{
			this.pnlHeader = new PanelControl();
			this.lblCaption = new LabelControl();
			this.lblDescription = new LabelControl();
			this.pnlButtons = new PanelControl();
			this.btnOk = new SimpleButton();
			this.btnClose = new SimpleButton();
			this.btnApply = new SimpleButton();
			this.btnCustom = new SimpleButton();
			this.btnCustomCheck = new CheckButton();
			this.SuspendLayout();

			this.lblCaption.Font = new Font(this.Font.FontFamily, 11F, FontStyle.Bold);
			this.lblCaption.Location = new Point(16, 14);
			this.lblDescription.AutoSizeMode = LabelAutoSizeMode.Vertical;
			this.lblDescription.Location = new Point(24, 40);
			this.lblDescription.Width = 480;
			this.lblDescription.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.pnlHeader.BackColor = Color.White;
			this.pnlHeader.Dock = DockStyle.Top;
			this.pnlHeader.Height = HeaderHeight - 8;
			this.pnlHeader.Controls.Add(this.lblCaption);
			this.pnlHeader.Controls.Add(this.lblDescription);

			this.btnOk.Size = this.btnClose.Size = this.btnApply.Size = this.btnCustom.Size = new Size(80, 24);
			this.btnOk.Anchor = this.btnClose.Anchor = this.btnApply.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.btnCustomCheck.Size = new Size(160, 24);
			this.btnOk.Click += (sender, e) => this.OnOkButtonClick();
			this.btnClose.Click += (sender, e) => this.OnCancelButtonClick();
			this.btnApply.Click += (sender, e) => this.OnApplyButtonClick();
			this.btnCustom.Click += (sender, e) => this.OnCustomButtonClick();
			this.btnCustomCheck.Click += (sender, e) => this.OnCustomCheckButtonClick();
			this.pnlButtons.Dock = DockStyle.Bottom;
			this.pnlButtons.Height = ButtonBarHeight;
			this.pnlButtons.Controls.AddRange(new Control[] { this.btnOk, this.btnClose, this.btnApply, this.btnCustom, this.btnCustomCheck });

			this.CancelButton = this.btnClose;
			this.Controls.Add(this.pnlButtons);
			this.Controls.Add(this.pnlHeader);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.ResumeLayout(false);
		}
	}
}
