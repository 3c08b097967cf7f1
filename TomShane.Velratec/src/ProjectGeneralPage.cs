/*
 * Edits a project's name and description through bindings to the Project passed in, and shows its
 * created and modified times as read-only text. Labels come from the shared Global.Fields strings
 * rather than from a section of this page.
 */
using DevExpress.XtraEditors;
using TomShane.Velratec.Model;

namespace TomShane.Velratec
{
	internal class ProjectGeneralPage : BasePage
	{
		private Project project;

		private System.ComponentModel.IContainer components;
		private LabelControl lblName;
		private TextEdit txtName;
		private LabelControl lblDescription;
		private MemoEdit txtDescription;
		private LabelControl lblCreated;
		private TextEdit txtCreated;
		private LabelControl lblModified;
		private TextEdit txtModified;

		public ProjectGeneralPage(Project project)
		{
			InitializeComponent();
			// OnSetupEditors binds to this field, so the project must be non-null by then.
			this.project = project;
		}

		protected override void OnLocalizeStrings()
		{
			base.OnLocalizeStrings();
			lblName.Text = Global.Fields["Project.Name", ":"];
			lblDescription.Text = Global.Fields["Project.Description", ":"];
			lblCreated.Text = Global.Fields["Project.Created", ":"];
			lblModified.Text = Global.Fields["Project.Modified", ":"];
		}

		protected override void OnSetupEditors()
		{
			txtName.DataBindings.Add("EditValue", project, "Name");
			txtDescription.DataBindings.Add("EditValue", project, "Description");
			// The times are formatted once with the general short pattern and do not follow later
			// changes to the project.
			txtCreated.Text = project.Created.ToString("g");
			txtModified.Text = project.Modified.ToString("g");
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
				components.Dispose();
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.lblName = new DevExpress.XtraEditors.LabelControl();
			this.txtName = new DevExpress.XtraEditors.TextEdit();
			this.lblDescription = new DevExpress.XtraEditors.LabelControl();
			this.txtDescription = new DevExpress.XtraEditors.MemoEdit();
			this.lblCreated = new DevExpress.XtraEditors.LabelControl();
			this.txtCreated = new DevExpress.XtraEditors.TextEdit();
			this.lblModified = new DevExpress.XtraEditors.LabelControl();
			this.txtModified = new DevExpress.XtraEditors.TextEdit();
			this.SuspendLayout();
			// 
			// lblName
			// 
			this.lblName.Location = new System.Drawing.Point(16, 20);
			this.lblName.Name = "lblName";
			this.lblName.Size = new System.Drawing.Size(96, 13);
			this.lblName.Text = "-";
			// 
			// txtName
			// 
			this.txtName.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.txtName.Location = new System.Drawing.Point(120, 16);
			this.txtName.Name = "txtName";
			this.txtName.Properties.MaxLength = 64;
			this.txtName.Size = new System.Drawing.Size(232, 20);
			this.txtName.TabIndex = 0;
			// 
			// lblDescription
			// 
			this.lblDescription.Location = new System.Drawing.Point(16, 52);
			this.lblDescription.Name = "lblDescription";
			this.lblDescription.Size = new System.Drawing.Size(96, 13);
			this.lblDescription.Text = "-";
			// 
			// txtDescription
			// 
			this.txtDescription.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.txtDescription.Location = new System.Drawing.Point(120, 48);
			this.txtDescription.Name = "txtDescription";
			this.txtDescription.Size = new System.Drawing.Size(232, 96);
			this.txtDescription.TabIndex = 1;
			// 
			// lblCreated
			// 
			this.lblCreated.Location = new System.Drawing.Point(16, 164);
			this.lblCreated.Name = "lblCreated";
			this.lblCreated.Size = new System.Drawing.Size(96, 13);
			this.lblCreated.Text = "-";
			// 
			// txtCreated
			// 
			this.txtCreated.Location = new System.Drawing.Point(120, 160);
			this.txtCreated.Name = "txtCreated";
			this.txtCreated.Properties.ReadOnly = true;
			this.txtCreated.Size = new System.Drawing.Size(144, 20);
			this.txtCreated.TabStop = false;
			// 
			// lblModified
			// 
			this.lblModified.Location = new System.Drawing.Point(16, 196);
			this.lblModified.Name = "lblModified";
			this.lblModified.Size = new System.Drawing.Size(96, 13);
			this.lblModified.Text = "-";
			// 
			// txtModified
			// 
			this.txtModified.Location = new System.Drawing.Point(120, 192);
			this.txtModified.Name = "txtModified";
			this.txtModified.Properties.ReadOnly = true;
			this.txtModified.Size = new System.Drawing.Size(144, 20);
			this.txtModified.TabStop = false;
			// 
			// ProjectGeneralPage
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.txtModified);
			this.Controls.Add(this.lblModified);
			this.Controls.Add(this.txtCreated);
			this.Controls.Add(this.lblCreated);
			this.Controls.Add(this.txtDescription);
			this.Controls.Add(this.lblDescription);
			this.Controls.Add(this.txtName);
			this.Controls.Add(this.lblName);
			this.Name = "ProjectGeneralPage";
			this.Size = new System.Drawing.Size(368, 336);
			this.ResumeLayout(false);
		}
	}
}
