/*
 * Edits a Challenge inside a nested unit of work begun on the shared Context.Session, so nothing
 * reaches that session until this dialog commits. The constructor picks one of three cases:
 * editing an existing challenge, creating a new one, or copying one into a new challenge.
 * OnSetupEditors then binds each editor to the item. Change handlers keep the end date in step
 * with the period and start date, and the target's formatting in step with the type. Closing with
 * OK or pressing Apply commits the nested changes, and any other close rolls them back.
 */
using System;
using System.Linq;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.Utils;
using System.Collections.Generic;
using TomShane.Velratec.Model;
using DevExpress.Xpo;
namespace TomShane.Velratec
{
	internal class ChallengeItemView : DialogView
	{
		/// <summary>
		/// Owns every object edited here; it is created in the constructor and disposed in Dispose.
		/// </summary>
		private NestedUnitOfWork session;
		private Challenge item;
		private IContainer components;
		private PanelControl pnlClient;
		private PanelControl panelControl1;
		private ImageCollection imcStates;
		private ImageCollection imcSmall;
		private OpenFileDialog dlgOpenFile;
		private TextEditEx txtName;
		private LabelControl lblName;
		private LookUpEdit txtType;
		private LookUpEdit txtPeriod;
		private DateEdit txtEndDate;
		private DateEdit txtStartDate;
		private LabelControl lblType;
		private LabelControl lblCategory;
		private LabelControl lblEndDate;
		private LabelControl lblStartDate;
		private LabelControl lblPeriod;
		private LabelControl lblTarget;
		private UnitsEdit txtTarget;
		private LookUpEdit txtEvent;
		private LabelControl lblEvent;
		private CheckEdit chkNotice;
		private MemoEdit txtComment;
		private LookUpEdit txtProject;
		private LabelControl lblProject;
		private GridLookUpEdit txtCategory;
		private GridView gridLookUpEdit1View;
		/// <summary>
		/// Returns the nested-session copy of the challenge, not the object passed to the
		/// constructor.
		/// </summary>
		public Challenge Item
		{
			get
			{
				return this.item;
			}
		}

		/// <summary>
		/// A non-null item with copy false is edited in place. Any other call builds a new
		/// Challenge that defaults to Context.CurrentProject, and copy then fills it from item.
		/// </summary>
		public ChallengeItemView(Challenge item, bool copy)
		{
			this.InitializeComponent();
			this.session = ((Session)Context.Session).BeginNestedUnitOfWork();
			if (item != null && !copy)
			{
				// GetNestedObject maps the parent-session object into the nested session, so edits
				// stay there until committed.
				this.item = this.session.GetNestedObject<Challenge>(item);
				return;
			}
			this.item = new Challenge(this.session);
			this.item.Project = this.session.GetNestedObject<Project>(Context.CurrentProject);
			if (copy)
			{
				this.item.Name = string.Format("Copy of {0}", item.Name);
				this.item.Category = item.Category;
				this.item.Event = item.Event;
				this.item.Notice = item.Notice;
				this.item.Period = item.Period;
				this.item.Processed = false;
				this.item.Target = item.Target;
				this.item.Type = item.Type;
				// A copy keeps the source's project and replaces the current-project default set
				// above.
				this.item.Project = ((item.Project != null) ? this.session.GetNestedObject<Project>(item.Project) : null);
				// If either source date is unset (MinValue), both dates are copied unchanged and
				// no new range is derived.
				if (item.StartDate == DateTime.MinValue || item.EndDate == DateTime.MinValue)
				{
					this.item.StartDate = item.StartDate;
					this.item.EndDate = item.EndDate;
					return;
				}
				// The copy starts the day after the source ends. For a Week source running day 1
				// to day 7, the copy starts on day 8 and GetEndDate gives day 14.
				this.item.StartDate = item.EndDate.AddDays(1.0);
				if (this.item.Period != ChallengePeriod.Custom)
				{
					this.item.EndDate = this.GetEndDate(this.item.StartDate, this.item.Period);
					return;
				}
				// A Custom copy keeps the source's length. For example, a source running from day
				// 10 to day 19 spans 9 days, so the copy runs from day 20 to day 29.
				this.item.EndDate = this.item.StartDate.AddDays((item.EndDate - item.StartDate).TotalDays);
			}
		}
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.session != null)
			{
				this.session.Dispose();
				this.session = null;
			}
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
		protected override void OnLocalizeStrings()
		{
			base.OnLocalizeStrings();
			this.Text = Strings["View.Title"];
			base.Caption = Strings["View.Caption"];
			base.Description = Strings["View.Description"];
			this.lblProject.Text = Strings["Label.Project", ":"];
			this.lblCategory.Text = Strings["Label.Category", ":"];
			this.lblEndDate.Text = Strings["Label.EndDate", ":"];
			this.lblEvent.Text = Strings["Label.Event", ":"];
			this.lblName.Text = Strings["Label.Name", ":"];
			this.lblPeriod.Text = Strings["Label.Period", ":"];
			this.lblStartDate.Text = Strings["Label.StartDate", ":"];
			this.lblTarget.Text = Strings["Label.Target", ":"];
			this.lblType.Text = Strings["Label.Type", ":"];
			this.chkNotice.Text = Strings["Label.Notice"];
		}
		protected override void OnSetupEditors()
		{
			if (this.item != null)
			{
				this.txtName.DataBindings.Add("EditValue", this.item, "Name");
				this.txtCategory.DataBindings.Add("EditValue", this.item, "Category");
				Helpers.SetupCategoryLookupEdit(ref this.txtCategory);
				this.txtEvent.DataBindings.Add("EditValue", this.item, "Event");
				Helpers.SetupLookupEdit(ref this.txtEvent, typeof(ActivityEvent));
				this.txtType.DataBindings.Add("EditValue", this.item, "Type");
				Helpers.SetupLookupEdit(ref this.txtType, typeof(ChallengeType));
				this.txtPeriod.DataBindings.Add("EditValue", this.item, "Period");
				Helpers.SetupLookupEdit(ref this.txtPeriod, typeof(ChallengePeriod));
				using (XPCollection<Project> xPCollection = new XPCollection<Project>(session))
				{
					// The lookup's value member is "This", so EditValue is the Project object
					// itself. The list is built with ToList before the collection is disposed.
					txtProject.DataBindings.Add("EditValue", item, "Project!");
					Helpers.SetupLookupEdit(ref txtProject, xPCollection.OrderBy(x => x.Name).ToList(), "This", "Name");
				}
				this.txtComment.DataBindings.Add("EditValue", this.item, "Comment");
				this.txtStartDate.DataBindings.Add("EditValue", this.item, "StartDate");
				this.txtEndDate.DataBindings.Add("EditValue", this.item, "EndDate");
				this.txtTarget.DataBindings.Add("EditValue", this.item, "Target");
				this.chkNotice.DataBindings.Add("EditValue", this.item, "Notice");
			}
		}
		/// <summary>
		/// OK commits the nested unit of work; every other result discards its changes.
		/// </summary>
		protected override void OnClosed(EventArgs e)
		{
			base.OnClosed(e);
			if (base.DialogResult == DialogResult.OK)
			{
				this.ApplyChanges();
				return;
			}
			this.session.RollbackTransaction();
		}
		protected override void OnApplyButtonClick()
		{
			this.ApplyChanges();
		}
		private void ApplyChanges()
		{
			this.session.CommitChanges();
		}
		/// <summary>
		/// Any type change resets the target to 0 and pushes that value into the item before the
		/// formatter is switched. Types without a case keep the current formatter.
		/// </summary>
		private void txtType_EditValueChanged(object sender, EventArgs e)
		{
			this.txtTarget.EditValue = 0;
			// EndCurrentEdit writes the editors' current values into the bound challenge.
			this.BindingContext[this.item].EndCurrentEdit();
			switch ((ChallengeType)this.txtType.EditValue)
			{
			default:
				return;
			case ChallengeType.Distance:
				this.txtTarget.Properties.FormatterType = FormatterType.Distance;
				return;
			case ChallengeType.ElevationGain:
				this.txtTarget.Properties.FormatterType = FormatterType.Elevation;
				return;
			case ChallengeType.EnergyBurned:
				this.txtTarget.Properties.FormatterType = FormatterType.Energy;
				return;
			case ChallengeType.Time:
				this.txtTarget.Properties.FormatterType = FormatterType.Hours;
				return;
			case ChallengeType.Frequency:
				this.txtTarget.Properties.FormatterType = FormatterType.Integer;
				return;
			}
		}
		private void txtPeriod_EditValueChanged(object sender, EventArgs e)
		{
			// Only a Custom period lets the user type an end date; every other period has its end
			// date computed.
			this.txtEndDate.Enabled = ((ChallengePeriod)this.txtPeriod.EditValue == ChallengePeriod.Custom);
			this.AssignEndDate();
		}
		/// <summary>
		/// Non-Custom periods overwrite the end date from the start date and push it to the item;
		/// Custom leaves the user's date alone.
		/// </summary>
		private void AssignEndDate()
		{
			ChallengePeriod challengePeriod = (ChallengePeriod)this.txtPeriod.EditValue;
			if (challengePeriod != ChallengePeriod.Custom)
			{
				this.txtEndDate.DateTime = this.GetEndDate(this.txtStartDate.DateTime, challengePeriod);
				this.BindingContext[this.item].EndCurrentEdit();
			}
		}
		/// <summary>
		/// Returns an inclusive end date. A Month starting on the 15th ends on the 14th of the next
		/// month, and a Week starting on day 1 ends on day 7. Custom returns the start date itself.
		/// </summary>
		private DateTime GetEndDate(DateTime startDate, ChallengePeriod period)
		{
			switch (period)
			{
			case ChallengePeriod.Week:
				return startDate.AddDays(6.0);
			case ChallengePeriod.Month:
				return startDate.AddMonths(1).AddDays(-1.0);
			case ChallengePeriod.Year:
				return startDate.AddYears(1).AddDays(-1.0);
			default:
				return startDate;
			}
		}
		/// <summary>
		/// Moving the start date shifts a computed end date along with it.
		/// </summary>
		private void txtStartDate_DateTimeChanged(object sender, EventArgs e)
		{
			this.AssignEndDate();
		}
		/// <summary>
		/// The Delete button clears the project on both the editor and the item; a null project
		/// displays as "(All Projects)".
		/// </summary>
		private void txtProject_ButtonClick(object sender, ButtonPressedEventArgs e)
		{
			if (e.Button.Kind == ButtonPredefines.Delete)
			{
				this.txtProject.EditValue = null;
				this.item.Project = null;
			}
		}
		/// <summary>
		/// Designer layout. It also wires the start date, period, type and project handlers, and it
		/// leaves the end date disabled until a Custom period is chosen.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new Container();
			ComponentResourceManager resources = new ComponentResourceManager(typeof(ChallengeItemView));
			this.panelControl1 = new PanelControl();
			this.txtComment = new MemoEdit();
			this.chkNotice = new CheckEdit();
			this.txtTarget = new UnitsEdit();
			this.txtEndDate = new DateEdit();
			this.txtStartDate = new DateEdit();
			this.txtPeriod = new LookUpEdit();
			this.txtType = new LookUpEdit();
			this.txtEvent = new LookUpEdit();
			this.txtProject = new LookUpEdit();
			this.txtName = new TextEditEx();
			this.lblTarget = new LabelControl();
			this.lblEndDate = new LabelControl();
			this.lblStartDate = new LabelControl();
			this.lblPeriod = new LabelControl();
			this.lblEvent = new LabelControl();
			this.lblType = new LabelControl();
			this.lblProject = new LabelControl();
			this.lblCategory = new LabelControl();
			this.lblName = new LabelControl();
			this.txtCategory = new GridLookUpEdit();
			this.gridLookUpEdit1View = new GridView();
			this.imcSmall = new ImageCollection(this.components);
			this.imcStates = new ImageCollection(this.components);
			this.pnlClient = new PanelControl();
			this.dlgOpenFile = new OpenFileDialog();
			((ISupportInitialize)this.panelControl1).BeginInit();
			this.panelControl1.SuspendLayout();
			((ISupportInitialize)this.txtComment.Properties).BeginInit();
			((ISupportInitialize)this.chkNotice.Properties).BeginInit();
			((ISupportInitialize)this.txtTarget.Properties).BeginInit();
			((ISupportInitialize)this.txtEndDate.Properties.VistaTimeProperties).BeginInit();
			((ISupportInitialize)this.txtEndDate.Properties).BeginInit();
			((ISupportInitialize)this.txtStartDate.Properties.VistaTimeProperties).BeginInit();
			((ISupportInitialize)this.txtStartDate.Properties).BeginInit();
			((ISupportInitialize)this.txtPeriod.Properties).BeginInit();
			((ISupportInitialize)this.txtType.Properties).BeginInit();
			((ISupportInitialize)this.txtEvent.Properties).BeginInit();
			((ISupportInitialize)this.txtProject.Properties).BeginInit();
			((ISupportInitialize)this.txtName.Properties).BeginInit();
			((ISupportInitialize)this.txtCategory.Properties).BeginInit();
			((ISupportInitialize)this.gridLookUpEdit1View).BeginInit();
			((ISupportInitialize)this.imcSmall).BeginInit();
			((ISupportInitialize)this.imcStates).BeginInit();
			((ISupportInitialize)this.pnlClient).BeginInit();
			this.pnlClient.SuspendLayout();
			base.SuspendLayout();
			this.panelControl1.Controls.Add(this.txtComment);
			this.panelControl1.Controls.Add(this.chkNotice);
			this.panelControl1.Controls.Add(this.txtTarget);
			this.panelControl1.Controls.Add(this.txtEndDate);
			this.panelControl1.Controls.Add(this.txtStartDate);
			this.panelControl1.Controls.Add(this.txtPeriod);
			this.panelControl1.Controls.Add(this.txtType);
			this.panelControl1.Controls.Add(this.txtEvent);
			this.panelControl1.Controls.Add(this.txtProject);
			this.panelControl1.Controls.Add(this.txtName);
			this.panelControl1.Controls.Add(this.lblTarget);
			this.panelControl1.Controls.Add(this.lblEndDate);
			this.panelControl1.Controls.Add(this.lblStartDate);
			this.panelControl1.Controls.Add(this.lblPeriod);
			this.panelControl1.Controls.Add(this.lblEvent);
			this.panelControl1.Controls.Add(this.lblType);
			this.panelControl1.Controls.Add(this.lblProject);
			this.panelControl1.Controls.Add(this.lblCategory);
			this.panelControl1.Controls.Add(this.lblName);
			this.panelControl1.Controls.Add(this.txtCategory);
			this.panelControl1.Dock = DockStyle.Fill;
			this.panelControl1.Location = new Point(8, 0);
			this.panelControl1.Name = "panelControl1";
			this.panelControl1.Size = new Size(553, 361);
			this.panelControl1.TabIndex = 0;
			this.txtComment.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.txtComment.Location = new Point(296, 32);
			this.txtComment.Name = "txtComment";
			this.txtComment.Properties.NullValuePrompt = "(Enter comment here)";
			this.txtComment.Size = new Size(240, 312);
			this.txtComment.TabIndex = 10;
			this.chkNotice.Location = new Point(16, 320);
			this.chkNotice.Name = "chkNotice";
			this.chkNotice.Properties.Caption = "-";
			this.chkNotice.Size = new Size(128, 19);
			this.chkNotice.TabIndex = 8;
			this.txtTarget.Location = new Point(152, 320);
			this.txtTarget.Name = "txtTarget";
			this.txtTarget.Properties.EditFormat.FormatString = "{0:N1}";
			this.txtTarget.Properties.EditFormat.FormatType = FormatType.Custom;
			this.txtTarget.Properties.FormatterType = FormatterType.Hours;
			this.txtTarget.Properties.UseBaseUnits = false;
			this.txtTarget.Size = new Size(128, 20);
			this.txtTarget.TabIndex = 9;
			this.txtEndDate.EditValue = null;
			this.txtEndDate.Enabled = false;
			this.txtEndDate.Location = new Point(152, 272);
			this.txtEndDate.Name = "txtEndDate";
			this.txtEndDate.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
			this.txtEndDate.Properties.VistaTimeProperties.Buttons.AddRange(new EditorButton[] { new EditorButton() });
			this.txtEndDate.Size = new Size(128, 20);
			this.txtEndDate.TabIndex = 7;
			this.txtStartDate.EditValue = null;
			this.txtStartDate.Location = new Point(16, 272);
			this.txtStartDate.Name = "txtStartDate";
			this.txtStartDate.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
			this.txtStartDate.Properties.VistaTimeProperties.Buttons.AddRange(new EditorButton[] { new EditorButton() });
			this.txtStartDate.Size = new Size(128, 20);
			this.txtStartDate.TabIndex = 6;
			this.txtStartDate.DateTimeChanged += new EventHandler(this.txtStartDate_DateTimeChanged);
			this.txtPeriod.Location = new Point(152, 224);
			this.txtPeriod.Name = "txtPeriod";
			this.txtPeriod.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
			this.txtPeriod.Size = new Size(128, 20);
			this.txtPeriod.TabIndex = 5;
			this.txtPeriod.EditValueChanged += new EventHandler(this.txtPeriod_EditValueChanged);
			this.txtType.Location = new Point(16, 224);
			this.txtType.Name = "txtType";
			this.txtType.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
			this.txtType.Size = new Size(128, 20);
			this.txtType.TabIndex = 4;
			this.txtType.EditValueChanged += new EventHandler(this.txtType_EditValueChanged);
			this.txtEvent.Location = new Point(16, 176);
			this.txtEvent.Name = "txtEvent";
			this.txtEvent.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
			this.txtEvent.Size = new Size(264, 20);
			this.txtEvent.TabIndex = 3;
			this.txtProject.Location = new Point(16, 80);
			this.txtProject.Name = "txtProject";
			this.txtProject.Properties.AllowNullInput = DefaultBoolean.True;
			this.txtProject.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo), new EditorButton(ButtonPredefines.Delete) });
			this.txtProject.Properties.NullText = "(All Projects)";
			this.txtProject.Size = new Size(264, 20);
			this.txtProject.TabIndex = 1;
			this.txtProject.ButtonClick += new ButtonPressedEventHandler(this.txtProject_ButtonClick);
			this.txtName.Location = new Point(16, 32);
			this.txtName.Name = "txtName";
			this.txtName.Properties.MaxLength = 32;
			this.txtName.Size = new Size(264, 20);
			this.txtName.TabIndex = 0;
			this.lblTarget.Location = new Point(152, 304);
			this.lblTarget.Name = "lblTarget";
			this.lblTarget.Size = new Size(4, 13);
			this.lblTarget.TabIndex = 0;
			this.lblTarget.Text = "-";
			this.lblEndDate.Location = new Point(152, 256);
			this.lblEndDate.Name = "lblEndDate";
			this.lblEndDate.Size = new Size(4, 13);
			this.lblEndDate.TabIndex = 0;
			this.lblEndDate.Text = "-";
			this.lblStartDate.Location = new Point(16, 256);
			this.lblStartDate.Name = "lblStartDate";
			this.lblStartDate.Size = new Size(4, 13);
			this.lblStartDate.TabIndex = 0;
			this.lblStartDate.Text = "-";
			this.lblPeriod.Location = new Point(152, 208);
			this.lblPeriod.Name = "lblPeriod";
			this.lblPeriod.Size = new Size(4, 13);
			this.lblPeriod.TabIndex = 0;
			this.lblPeriod.Text = "-";
			this.lblEvent.Location = new Point(16, 160);
			this.lblEvent.Name = "lblEvent";
			this.lblEvent.Size = new Size(4, 13);
			this.lblEvent.TabIndex = 0;
			this.lblEvent.Text = "-";
			this.lblType.Location = new Point(16, 208);
			this.lblType.Name = "lblType";
			this.lblType.Size = new Size(4, 13);
			this.lblType.TabIndex = 0;
			this.lblType.Text = "-";
			this.lblProject.Location = new Point(16, 64);
			this.lblProject.Name = "lblProject";
			this.lblProject.Size = new Size(4, 13);
			this.lblProject.TabIndex = 0;
			this.lblProject.Text = "-";
			this.lblCategory.Location = new Point(16, 112);
			this.lblCategory.Name = "lblCategory";
			this.lblCategory.Size = new Size(4, 13);
			this.lblCategory.TabIndex = 0;
			this.lblCategory.Text = "-";
			this.lblName.Location = new Point(16, 16);
			this.lblName.Name = "lblName";
			this.lblName.Size = new Size(4, 13);
			this.lblName.TabIndex = 0;
			this.lblName.Text = "-";
			this.txtCategory.Location = new Point(16, 128);
			this.txtCategory.Name = "txtCategory";
			this.txtCategory.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
			this.txtCategory.Properties.View = this.gridLookUpEdit1View;
			this.txtCategory.Size = new Size(264, 20);
			this.txtCategory.TabIndex = 2;
			this.gridLookUpEdit1View.FocusRectStyle = DrawFocusRectStyle.RowFocus;
			this.gridLookUpEdit1View.Name = "gridLookUpEdit1View";
			this.gridLookUpEdit1View.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.gridLookUpEdit1View.OptionsView.ShowGroupPanel = false;
			this.imcSmall.ImageStream = (ImageCollectionStreamer)resources.GetObject("imcSmall.ImageStream");
			this.imcSmall.Images.SetKeyName(0, "Delete.png");
			this.imcSmall.Images.SetKeyName(1, "New.png");
			this.imcStates.ImageStream = (ImageCollectionStreamer)resources.GetObject("imcStates.ImageStream");
			this.imcStates.Images.SetKeyName(0, "Active.png");
			this.imcStates.Images.SetKeyName(1, "Expired.png");
			this.imcStates.Images.SetKeyName(2, "Retired.png");
			this.pnlClient.Appearance.BackColor = Color.Transparent;
			this.pnlClient.Appearance.Options.UseBackColor = true;
			this.pnlClient.BorderStyle = BorderStyles.NoBorder;
			this.pnlClient.Controls.Add(this.panelControl1);
			this.pnlClient.Dock = DockStyle.Fill;
			this.pnlClient.Location = new Point(0, 80);
			this.pnlClient.Name = "pnlClient";
			this.pnlClient.Padding = new Padding(8, 0, 8, 4);
			this.pnlClient.Size = new Size(569, 365);
			this.pnlClient.TabIndex = 0;
			this.dlgOpenFile.Filter = "All Files (*.*)|*.*";
			this.dlgOpenFile.FilterIndex = 0;
			base.Appearance.BackColor = Color.White;
			base.Appearance.Options.UseBackColor = true;
			base.AutoScaleDimensions = new SizeF(6f, 13f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.ClientSize = new Size(569, 481);
			base.Controls.Add(this.pnlClient);
			base.Description = "";
			base.Name = "ChallengeItemView";
			this.Text = "";
			base.Controls.SetChildIndex(this.pnlClient, 0);
			((ISupportInitialize)this.panelControl1).EndInit();
			this.panelControl1.ResumeLayout(false);
			this.panelControl1.PerformLayout();
			((ISupportInitialize)this.txtComment.Properties).EndInit();
			((ISupportInitialize)this.chkNotice.Properties).EndInit();
			((ISupportInitialize)this.txtTarget.Properties).EndInit();
			((ISupportInitialize)this.txtEndDate.Properties.VistaTimeProperties).EndInit();
			((ISupportInitialize)this.txtEndDate.Properties).EndInit();
			((ISupportInitialize)this.txtStartDate.Properties.VistaTimeProperties).EndInit();
			((ISupportInitialize)this.txtStartDate.Properties).EndInit();
			((ISupportInitialize)this.txtPeriod.Properties).EndInit();
			((ISupportInitialize)this.txtType.Properties).EndInit();
			((ISupportInitialize)this.txtEvent.Properties).EndInit();
			((ISupportInitialize)this.txtProject.Properties).EndInit();
			((ISupportInitialize)this.txtName.Properties).EndInit();
			((ISupportInitialize)this.txtCategory.Properties).EndInit();
			((ISupportInitialize)this.gridLookUpEdit1View).EndInit();
			((ISupportInitialize)this.imcSmall).EndInit();
			((ISupportInitialize)this.imcStates).EndInit();
			((ISupportInitialize)this.pnlClient).EndInit();
			this.pnlClient.ResumeLayout(false);
			base.ResumeLayout(false);
		}
	}
}
