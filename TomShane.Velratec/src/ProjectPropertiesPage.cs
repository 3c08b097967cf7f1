/*
 * Shows read-only figures for a project: activity count, distance, total time, and the dates of
 * its first and last activity. The session goes to the base page. Values are written once in
 * OnSetupEditors and are not bound, so they show the project as it was at that moment. The five
 * label and editor pairs are laid out 32 pixels apart by one loop in InitializeComponent.
 */
using System;
using System.Linq;
using DevExpress.Xpo;
using DevExpress.XtraEditors;
using TomShane.Velratec.Model;

namespace TomShane.Velratec
{
	// the project's figures: its activities, their distance and time, the first and the last
	internal class ProjectPropertiesPage : BasePage
	{
		private Project project;

		private System.ComponentModel.IContainer components;
		private LabelControl lblCount;
		private TextEdit txtCount;
		private LabelControl lblDistance;
		private UnitsEdit txtDistance;
		private LabelControl lblTime;
		private TextEdit txtTime;
		private LabelControl lblFirst;
		private TextEdit txtFirst;
		private LabelControl lblLast;
		private TextEdit txtLast;

		public ProjectPropertiesPage(UnitOfWork session, Project project)
			: base(session)
		{
			InitializeComponent();
			this.project = project;
		}

		protected override void OnLocalizeStrings()
		{
			Strings = new Localization("ProjectPropertiesPage");
			base.OnLocalizeStrings();
			lblCount.Text = Global.Fields["Project.Count", ":"];
			lblDistance.Text = Global.Fields["Project.Distance", ":"];
			lblTime.Text = Global.Fields["Project.Time", ":"];
			lblFirst.Text = Strings["Label.FirstActivity", ":"];
			lblLast.Text = Strings["Label.LastActivity", ":"];
		}

		protected override void OnSetupEditors()
		{
			txtCount.Text = project.Count.ToString();
			// Unlike the other figures, the distance is shown through a UnitsEdit with the
			// distance formatter instead of as plain text.
			txtDistance.Properties.FormatterType = FormatterType.Distance;
			txtDistance.EditValue = project.Distance;
			txtTime.Text = project.Time.ToString();
			// Min and Max throw on an empty sequence, so the check on Count leaves both dates
			// blank for a project with no activities.
			if (project.Count > 0)
			{
				txtFirst.Text = project.Activities.Min(x => x.Date).ToString("g");
				txtLast.Text = project.Activities.Max(x => x.Date).ToString("g");
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
				components.Dispose();
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.lblCount = new DevExpress.XtraEditors.LabelControl();
			this.txtCount = new DevExpress.XtraEditors.TextEdit();
			this.lblDistance = new DevExpress.XtraEditors.LabelControl();
			this.txtDistance = new UnitsEdit();
			this.lblTime = new DevExpress.XtraEditors.LabelControl();
			this.txtTime = new DevExpress.XtraEditors.TextEdit();
			this.lblFirst = new DevExpress.XtraEditors.LabelControl();
			this.txtFirst = new DevExpress.XtraEditors.TextEdit();
			this.lblLast = new DevExpress.XtraEditors.LabelControl();
			this.txtLast = new DevExpress.XtraEditors.TextEdit();
			this.SuspendLayout();
			int y = 16;
			foreach (var row in new Tuple<LabelControl, BaseEdit>[] {
				Tuple.Create(this.lblCount, (BaseEdit)this.txtCount), Tuple.Create(this.lblDistance, (BaseEdit)this.txtDistance),
				Tuple.Create(this.lblTime, (BaseEdit)this.txtTime), Tuple.Create(this.lblFirst, (BaseEdit)this.txtFirst),
				Tuple.Create(this.lblLast, (BaseEdit)this.txtLast) })
			{
				row.Item1.Location = new System.Drawing.Point(16, y + 4);
				row.Item1.Size = new System.Drawing.Size(96, 13);
				row.Item1.Text = "-";
				row.Item2.Location = new System.Drawing.Point(120, y);
				row.Item2.Size = new System.Drawing.Size(144, 20);
				row.Item2.TabStop = false;
				((TextEdit)row.Item2).Properties.ReadOnly = true;
				this.Controls.Add(row.Item1);
				this.Controls.Add(row.Item2);
				y += 32;
			}
			// 
			// ProjectPropertiesPage
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "ProjectPropertiesPage";
			this.Size = new System.Drawing.Size(368, 336);
			this.ResumeLayout(false);
		}
	}
}
