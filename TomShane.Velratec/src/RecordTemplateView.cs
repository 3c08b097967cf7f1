/*
 * Builds the record template editor on a nested unit of work opened from the context session, with
 * each editor bound to one property of the template. OnSetupEditors fills the four lookups, adds
 * the bindings and then calls SyncControls. Whenever the criteria editor changes, the new value is
 * pushed into the template and the value, tolerance and split controls are switched on or off and
 * reformatted. On OK, pending edits are flushed into the template, ApplyChanges sets its Type and
 * commits, and Dispose releases the nested unit of work.
 */
using System;
using System.Windows.Forms;
using DevExpress.Xpo;
using TomShane.Velratec.Model;

namespace TomShane.Velratec
{
	/// <summary>
	/// Edits a record template (a new one when none is given) in a nested unit of work; OK commits it.
	/// </summary>
	partial class RecordTemplateView : DialogView
	{
		private NestedUnitOfWork session;
		private RecordTemplate item;

		public RecordTemplateView(RecordTemplate item)
		{
			InitializeComponent();
			// The nested unit of work is opened on the context's session rather than on the item's
			// session, so it exists even when no item is given.
			this.session = ((Session)Context.Session).BeginNestedUnitOfWork();
			// An existing template is edited as its copy in the nested session, so changes reach
			// the parent session only through CommitChanges.
			this.item = item != null ? this.session.GetNestedObject<RecordTemplate>(item) : new RecordTemplate(this.session);
		}

		/// <summary>
		/// Returns the nested-session object, not the one passed to the constructor; for a new
		/// template this is the only reference to it.
		/// </summary>
		public RecordTemplate Item
		{
			get { return this.item; }
		}

		protected override void Dispose(bool disposing)
		{
			// The session field is cleared once disposed, so a second Dispose call does not
			// dispose it again.
			if (disposing && this.session != null)
			{
				this.session.Dispose();
				this.session = null;
			}
			if (disposing && (components != null))
				components.Dispose();
			base.Dispose(disposing);
		}

		protected override void OnLocalizeStrings()
		{
			base.OnLocalizeStrings();
			Text = Strings["View.Title"];
			Caption = Strings["View.Caption"];
			Description = Strings["View.Description"];
			lblName.Text = Global.Fields["RecordTemplate.Name", ":"];
			lblCourse.Text = Global.Fields["RecordTemplate.Course", ":"];
			lblCategory.Text = Global.Fields["RecordTemplate.Category", ":"];
			lblEvent.Text = Global.Fields["RecordTemplate.Event", ":"];
			lblConditions.Text = Global.Fields["RecordTemplate.Conditions", ":"];
			lblCriteria.Text = Global.Fields["RecordTemplate.Criteria", ":"];
			lblValue.Text = Global.Fields["RecordTemplate.Value", ":"];
			// The tolerance is entered as a percentage; the designer caps its spin edit at 100.
			lblTolerance.Text = Global.Fields["RecordTemplate.Tolerance", " (%):"];
			lblStartDate.Text = Global.Fields["RecordTemplate.StartDate", ":"];
			lblEndDate.Text = Global.Fields["RecordTemplate.EndDate", ":"];
			chkCheckSplits.Text = Global.Fields["RecordTemplate.CheckSplits"];
			chkNotification.Text = Global.Fields["RecordTemplate.Notification"];
		}

		protected override void OnSetupEditors()
		{
			base.OnSetupEditors();
			Helpers.SetupLookupEdit(ref txtCategory, typeof(ActivityCategory));
			Helpers.SetupLookupEdit(ref txtEvent, typeof(ActivityEvent));
			Helpers.SetupLookupEdit(ref txtConditions, typeof(ActivityConditions));
			Helpers.SetupLookupEdit(ref txtCriteria, typeof(RecordCriteria));
			txtName.DataBindings.Add("EditValue", item, "Name");
			// A null Course is shown as an empty string, and the binding writes to the template on
			// every change instead of on validation.
			txtCourse.DataBindings.Add("EditValue", item, "Course", true, DataSourceUpdateMode.OnPropertyChanged, string.Empty);
			txtCategory.DataBindings.Add("EditValue", item, "Category");
			txtEvent.DataBindings.Add("EditValue", item, "Event");
			txtConditions.DataBindings.Add("EditValue", item, "Conditions");
			txtCriteria.DataBindings.Add("EditValue", item, "Criteria");
			txtValue.DataBindings.Add("EditValue", item, "Value");
			txtTolerance.DataBindings.Add("EditValue", item, "Tolerance");
			txtStartDate.DataBindings.Add("EditValue", item, "StartDate");
			txtEndDate.DataBindings.Add("EditValue", item, "EndDate");
			chkCheckSplits.DataBindings.Add("EditValue", item, "CheckSplits");
			chkNotification.DataBindings.Add("EditValue", item, "Notification");
			// Runs after the bindings so the enabled state and the value format match the loaded
			// criteria.
			SyncControls();
		}

		protected override void OnOkButtonClick()
		{
			// Pushes a value still held in the focused editor into the template; without this, a
			// value typed but not yet validated would be left out of the commit.
			BindingContext[item].EndCurrentEdit();
			ApplyChanges();
			base.OnOkButtonClick();
		}

		/// <summary>
		/// Sets the template's type from its criteria and commits it to the parent session.
		/// </summary>
		public void ApplyChanges()
		{
			// For example, TotalTime gives Distance (best result near the set value), while any
			// criteria outside the four value criteria gives Maximum.
			item.Type = IsValueCriteria(item.Criteria) ? RecordType.Distance : RecordType.Maximum;
			session.CommitChanges();
		}

		private static bool IsValueCriteria(RecordCriteria criteria)
		{
			return criteria == RecordCriteria.Distance || criteria == RecordCriteria.TotalTime || criteria == RecordCriteria.MovingTime || criteria == RecordCriteria.ElevationGain;
		}

		private void SyncControls()
		{
			RecordCriteria criteria = item.Criteria;
			// Value, tolerance and split checking apply only to the four value criteria, so the
			// other criteria disable all three controls.
			txtValue.Enabled = txtTolerance.Enabled = chkCheckSplits.Enabled = IsValueCriteria(criteria);
			switch (criteria)
			{
				case RecordCriteria.TotalTime:
				case RecordCriteria.MovingTime:
					txtValue.Properties.FormatterType = FormatterType.Time;
					break;
				case RecordCriteria.ElevationGain:
					txtValue.Properties.FormatterType = FormatterType.Elevation;
					break;
				// Distance and every non-value criteria fall here; for non-value criteria the
				// editor is disabled anyway.
				default:
					txtValue.Properties.FormatterType = FormatterType.Distance;
					break;
			}
		}

		private void txtCriteria_EditValueChanged(object sender, EventArgs e)
		{
			// The binding has not yet written the new criteria when this event fires, so it is
			// pushed first; otherwise SyncControls would read the old item.Criteria.
			BindingContext[item].EndCurrentEdit();
			SyncControls();
		}
	}
}
