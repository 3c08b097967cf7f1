/*
 * A settings page whose editors are data-bound to properties of Context.Options. It holds lookups
 * for region, category, event, conditions and equipment, a colour editor, and a check box for
 * using the category colour. The region list and the visible equipment groups come from session
 * collections and are shown sorted by name; these collections are disposed with the page. The
 * category, event and conditions lookups are filled from their types. The layout is built in code.
 */
using System;
using System.Linq;
using DevExpress.Data.Filtering;
using DevExpress.Xpo;
using DevExpress.XtraEditors;
using TomShane.Velratec.Model;

namespace TomShane.Velratec
{
	// the values that new and imported activities of the project start with
	internal class OptionsDefaultsPage : BasePage
	{
		private XPCollection<ActivityRegion> regions;
		private XPCollection<EquipmentGroup> groups;

		private System.ComponentModel.IContainer components;
		private LabelControl lblRegion;
		private LookUpEdit txtRegion;
		private LabelControl lblCategory;
		private LookUpEdit txtCategory;
		private LabelControl lblEvent;
		private LookUpEdit txtEvent;
		private LabelControl lblConditions;
		private LookUpEdit txtConditions;
		private LabelControl lblEquipment;
		private LookUpEdit txtEquipment;
		private LabelControl lblColor;
		private ColorEdit txtColor;
		private CheckEdit chkUseCategoryColor;

		public OptionsDefaultsPage()
		{
			InitializeComponent();
		}

		protected override void OnLocalizeStrings()
		{
			// The page's own string table is set first. The equipment label and the check box text
			// come from it, and the other labels come from the shared field names.
			Strings = new Localization("OptionsDefaultsPage");
			base.OnLocalizeStrings();
			lblRegion.Text = Global.Fields["Activity.Region", ":"];
			lblCategory.Text = Global.Fields["Activity.Category", ":"];
			lblEvent.Text = Global.Fields["Activity.Event", ":"];
			lblConditions.Text = Global.Fields["Activity.Conditions", ":"];
			lblEquipment.Text = Strings["Label.Equipment", ":"];
			lblColor.Text = Global.Fields["Activity.Color", ":"];
			chkUseCategoryColor.Text = Strings["Check.UseCategoryColor"];
		}

		protected override void OnSetupEditors()
		{
			regions = new XPCollection<ActivityRegion>(PersistentCriteriaEvaluationBehavior.InTransaction, Context.Session, null);
			// The lookup gets a sorted copy made by ToList, not the collection itself. The value
			// member "This" makes the edit value the region object, which is what the binding
			// writes to the option.
			Helpers.SetupLookupEdit(ref txtRegion, regions.OrderBy(x => x.Name).ToList(), "This", "Name");
			txtRegion.DataBindings.Add("EditValue", Context.Options, "DefaultActivityRegion");

			// Only equipment groups whose Visible is true are offered, so a hidden group cannot be
			// picked as the default.
			groups = new XPCollection<EquipmentGroup>(PersistentCriteriaEvaluationBehavior.InTransaction, Context.Session, new BinaryOperator("Visible", true));
			Helpers.SetupLookupEdit(ref txtEquipment, groups.OrderBy(x => x.Name).ToList(), "This", "Name");
			txtEquipment.DataBindings.Add("EditValue", Context.Options, "DefaultActivityEquipment");

			Helpers.SetupLookupEdit(ref txtCategory, typeof(ActivityCategory));
			txtCategory.DataBindings.Add("EditValue", Context.Options, "DefaultActivityCategory");
			Helpers.SetupLookupEdit(ref txtEvent, typeof(ActivityEvent));
			txtEvent.DataBindings.Add("EditValue", Context.Options, "DefaultActivityEvent");
			Helpers.SetupLookupEdit(ref txtConditions, typeof(ActivityConditions));
			txtConditions.DataBindings.Add("EditValue", Context.Options, "DefaultActivityConditions");

			// The colour editor keeps its value as an integer, because StoreColorAsInteger is set
			// in InitializeComponent.
			txtColor.DataBindings.Add("EditValue", Context.Options, "DefaultActivityColor");
			chkUseCategoryColor.DataBindings.Add("EditValue", Context.Options, "UseCategoryColor");
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Each collection is released and nulled before the components and the base class,
				// so a second dispose call skips it.
				if (regions != null) { regions.Dispose(); regions = null; }
				if (groups != null) { groups.Dispose(); groups = null; }
			}
			if (disposing && (components != null))
				components.Dispose();
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds six label and editor rows 32 pixels apart, starting at y = 16 (16, 48, ... 176).
		/// Each label sits 4 pixels below its editor's top. Each editor's TabIndex is the control
		/// count before its row is added, giving 0, 2, ... 10. The check box then lands at y = 208
		/// with TabIndex 12, 2 pixels left of the editors.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblRegion = new DevExpress.XtraEditors.LabelControl();
			this.txtRegion = new DevExpress.XtraEditors.LookUpEdit();
			this.lblCategory = new DevExpress.XtraEditors.LabelControl();
			this.txtCategory = new DevExpress.XtraEditors.LookUpEdit();
			this.lblEvent = new DevExpress.XtraEditors.LabelControl();
			this.txtEvent = new DevExpress.XtraEditors.LookUpEdit();
			this.lblConditions = new DevExpress.XtraEditors.LabelControl();
			this.txtConditions = new DevExpress.XtraEditors.LookUpEdit();
			this.lblEquipment = new DevExpress.XtraEditors.LabelControl();
			this.txtEquipment = new DevExpress.XtraEditors.LookUpEdit();
			this.lblColor = new DevExpress.XtraEditors.LabelControl();
			this.txtColor = new DevExpress.XtraEditors.ColorEdit();
			this.chkUseCategoryColor = new DevExpress.XtraEditors.CheckEdit();
			this.SuspendLayout();
			int y = 16;
			foreach (var row in new Tuple<LabelControl, BaseEdit>[] {
				Tuple.Create(this.lblRegion, (BaseEdit)this.txtRegion), Tuple.Create(this.lblCategory, (BaseEdit)this.txtCategory),
				Tuple.Create(this.lblEvent, (BaseEdit)this.txtEvent), Tuple.Create(this.lblConditions, (BaseEdit)this.txtConditions),
				Tuple.Create(this.lblEquipment, (BaseEdit)this.txtEquipment), Tuple.Create(this.lblColor, (BaseEdit)this.txtColor) })
			{
				row.Item1.Location = new System.Drawing.Point(16, y + 4);
				row.Item1.Size = new System.Drawing.Size(96, 13);
				row.Item1.Text = "-";
				row.Item2.Location = new System.Drawing.Point(120, y);
				row.Item2.Size = new System.Drawing.Size(176, 20);
				row.Item2.TabIndex = this.Controls.Count;
				this.Controls.Add(row.Item1);
				this.Controls.Add(row.Item2);
				y += 32;
			}
			this.txtColor.Properties.StoreColorAsInteger = true;
			// 
			// chkUseCategoryColor
			// 
			this.chkUseCategoryColor.Location = new System.Drawing.Point(118, y);
			this.chkUseCategoryColor.Name = "chkUseCategoryColor";
			this.chkUseCategoryColor.Properties.Caption = "-";
			this.chkUseCategoryColor.Size = new System.Drawing.Size(234, 19);
			this.chkUseCategoryColor.TabIndex = this.Controls.Count;
			this.Controls.Add(this.chkUseCategoryColor);
			// 
			// OptionsDefaultsPage
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "OptionsDefaultsPage";
			this.Size = new System.Drawing.Size(368, 336);
			this.ResumeLayout(false);
		}
	}
}
