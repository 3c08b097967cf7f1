/*
 * Edits the general fields of one activity in a unit of work. The constructor keeps the activity
 * and, for a new one, writes the import defaults onto it. OnSetupEditors then binds each editor to
 * a property of that same object, so edits land on the activity directly. Date and time of day sit
 * in two editors and are joined again on each change.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Xpo;
using DevExpress.XtraEditors;
using TomShane.Velratec.Model;

namespace TomShane.Velratec
{
	internal class ActivityGeneralPage : BasePage
	{
		private Activity activity;
		private XPCollection<ActivityRegion> regions;

		private System.ComponentModel.IContainer components;
		private LabelControl lblName;
		private TextEdit txtName;
		private LabelControl lblDate;
		private DateEdit txtDate;
		private TimeEdit txtTime;
		private LabelControl lblRegion;
		private LookUpEdit txtRegion;
		private LabelControl lblCategory;
		private LookUpEdit txtCategory;
		private LabelControl lblEvent;
		private LookUpEdit txtEvent;
		private LabelControl lblFeeling;
		private LookUpEdit txtFeeling;
		private LabelControl lblConditions;
		private LookUpEdit txtConditions;
		private LabelControl lblColor;
		private ColorEdit txtColor;
		private LabelControl lblDescription;
		private MemoEdit txtDescription;

		// defaults: the values a new activity starts with (null for an activity that exists)
		public ActivityGeneralPage(Activity activity, UnitOfWork session, ImportDefaultValues defaults)
			: base(session)
		{
			InitializeComponent();
			this.activity = activity;
			if (defaults != null)
			{
				// The defaults replace what the activity held in these fields; Feeling is not
				// among them and keeps its value.
				activity.Category = defaults.Category;
				activity.Event = defaults.Event;
				activity.Conditions = defaults.Conditions;
				// With the category-colour option on, the colour follows the category as an ARGB
				// integer, matching the editor's StoreColorAsInteger; otherwise the default colour
				// is kept.
				activity.Color = Context.Options.UseCategoryColor ? Helpers.GetCategoryColor(defaults.Category).ToArgb() : defaults.Color;
				activity.Region = defaults.Region;
			}
		}

		protected override void OnLocalizeStrings()
		{
			base.OnLocalizeStrings();
			lblName.Text = Global.Fields["Activity.Name", ":"];
			lblDate.Text = Global.Fields["Activity.Date", ":"];
			lblRegion.Text = Global.Fields["Activity.Region", ":"];
			lblCategory.Text = Global.Fields["Activity.Category", ":"];
			lblEvent.Text = Global.Fields["Activity.Event", ":"];
			lblFeeling.Text = Global.Fields["Activity.Feeling", ":"];
			lblConditions.Text = Global.Fields["Activity.Conditions", ":"];
			lblColor.Text = Global.Fields["Activity.Color", ":"];
			lblDescription.Text = Global.Fields["Activity.Description", ":"];
		}

		protected override void OnSetupEditors()
		{
			txtName.DataBindings.Add("EditValue", activity, "Name");
			txtDate.DateTime = activity.Date.Date;
			txtTime.Time = activity.Date;
			// Handlers are attached only after both editors hold the activity's values, so filling
			// them writes no date back.
			txtDate.EditValueChanged += Date_EditValueChanged;
			txtTime.EditValueChanged += Date_EditValueChanged;

			// No criteria and in-transaction evaluation, so the lookup lists all regions as this
			// session sees them; value member This makes the editor's value the region object the
			// binding expects.
			regions = new XPCollection<ActivityRegion>(PersistentCriteriaEvaluationBehavior.InTransaction, Session, null);
			Helpers.SetupLookupEdit(ref txtRegion, regions.OrderBy(x => x.Name).ToList(), "This", "Name");
			txtRegion.DataBindings.Add("EditValue", activity, "Region");
			Helpers.SetupLookupEdit(ref txtCategory, typeof(ActivityCategory));
			txtCategory.DataBindings.Add("EditValue", activity, "Category");
			Helpers.SetupLookupEdit(ref txtEvent, typeof(ActivityEvent));
			txtEvent.DataBindings.Add("EditValue", activity, "Event");
			Helpers.SetupLookupEdit(ref txtFeeling, typeof(ActivityFeeling));
			txtFeeling.DataBindings.Add("EditValue", activity, "Feeling");
			Helpers.SetupLookupEdit(ref txtConditions, typeof(ActivityConditions));
			txtConditions.DataBindings.Add("EditValue", activity, "Conditions");
			txtColor.DataBindings.Add("EditValue", activity, "Color");
			txtDescription.DataBindings.Add("EditValue", activity, "Description");
		}

		// the date and the time of day are edited apart
		private void Date_EditValueChanged(object sender, EventArgs e)
		{
			// Any time in the date editor and the date in the time editor are dropped: a day plus
			// a time of 07:30 gives that day at 07:30.
			activity.Date = txtDate.DateTime.Date + txtTime.Time.TimeOfDay;
		}

		protected override void Dispose(bool disposing)
		{
			// Set to null after disposal so a second Dispose skips it.
			if (disposing && regions != null)
			{
				regions.Dispose();
				regions = null;
			}
			if (disposing && (components != null))
				components.Dispose();
			base.Dispose(disposing);
		}

		/// <summary>
		/// Rows step 32 pixels from y 16; the narrower date editor leaves room for the time editor
		/// at x 240, and tab order follows the order of adding.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblName = new DevExpress.XtraEditors.LabelControl();
			this.txtName = new DevExpress.XtraEditors.TextEdit();
			this.lblDate = new DevExpress.XtraEditors.LabelControl();
			this.txtDate = new DevExpress.XtraEditors.DateEdit();
			this.txtTime = new DevExpress.XtraEditors.TimeEdit();
			this.lblRegion = new DevExpress.XtraEditors.LabelControl();
			this.txtRegion = new DevExpress.XtraEditors.LookUpEdit();
			this.lblCategory = new DevExpress.XtraEditors.LabelControl();
			this.txtCategory = new DevExpress.XtraEditors.LookUpEdit();
			this.lblEvent = new DevExpress.XtraEditors.LabelControl();
			this.txtEvent = new DevExpress.XtraEditors.LookUpEdit();
			this.lblFeeling = new DevExpress.XtraEditors.LabelControl();
			this.txtFeeling = new DevExpress.XtraEditors.LookUpEdit();
			this.lblConditions = new DevExpress.XtraEditors.LabelControl();
			this.txtConditions = new DevExpress.XtraEditors.LookUpEdit();
			this.lblColor = new DevExpress.XtraEditors.LabelControl();
			this.txtColor = new DevExpress.XtraEditors.ColorEdit();
			this.lblDescription = new DevExpress.XtraEditors.LabelControl();
			this.txtDescription = new DevExpress.XtraEditors.MemoEdit();
			this.SuspendLayout();
			int y = 16;
			foreach (var row in new Tuple<LabelControl, BaseEdit>[] {
				Tuple.Create(this.lblName, (BaseEdit)this.txtName), Tuple.Create(this.lblDate, (BaseEdit)this.txtDate),
				Tuple.Create(this.lblRegion, (BaseEdit)this.txtRegion), Tuple.Create(this.lblCategory, (BaseEdit)this.txtCategory),
				Tuple.Create(this.lblEvent, (BaseEdit)this.txtEvent), Tuple.Create(this.lblFeeling, (BaseEdit)this.txtFeeling),
				Tuple.Create(this.lblConditions, (BaseEdit)this.txtConditions), Tuple.Create(this.lblColor, (BaseEdit)this.txtColor),
				Tuple.Create(this.lblDescription, (BaseEdit)this.txtDescription) })
			{
				row.Item1.Location = new System.Drawing.Point(16, y + 4);
				row.Item1.Size = new System.Drawing.Size(96, 13);
				row.Item1.Text = "-";
				row.Item2.Location = new System.Drawing.Point(120, y);
				row.Item2.Size = new System.Drawing.Size(row.Item2 == this.txtDate ? 112 : 232, 20);
				row.Item2.TabIndex = this.Controls.Count;
				this.Controls.Add(row.Item1);
				this.Controls.Add(row.Item2);
				y += 32;
			}
			this.txtName.Properties.MaxLength = 64;
			this.txtDate.Properties.Buttons.Add(new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo));
			// 
			// txtTime
			// 
			this.txtTime.Location = new System.Drawing.Point(240, this.txtDate.Top);
			this.txtTime.Name = "txtTime";
			this.txtTime.Size = new System.Drawing.Size(112, 20);
			this.txtTime.TabIndex = this.Controls.Count;
			this.Controls.Add(this.txtTime);
			this.txtColor.Properties.StoreColorAsInteger = true;
			this.txtDescription.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.txtDescription.Height = 64;
			// 
			// ActivityGeneralPage
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "ActivityGeneralPage";
			this.Size = new System.Drawing.Size(368, 382);
			this.ResumeLayout(false);
		}
	}
}
