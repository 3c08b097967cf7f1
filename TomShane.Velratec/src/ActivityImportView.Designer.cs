namespace TomShane.Velratec
{
	partial class ActivityImportView
	{
		private System.ComponentModel.IContainer components = null;

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.pnlClient = new DevExpress.XtraEditors.PanelControl();
			this.grdTracks = new DevExpress.XtraGrid.GridControl();
			this.grvTracks = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.colImport = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colName = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colDate = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colFileName = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colStatus = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colMessage = new DevExpress.XtraGrid.Columns.GridColumn();
			this.pnlDefaults = new DevExpress.XtraEditors.PanelControl();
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
			this.pnlClient.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.grdTracks)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.grvTracks)).BeginInit();
			this.pnlDefaults.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlClient
			// 
			this.pnlClient.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.pnlClient.Controls.Add(this.grdTracks);
			this.pnlClient.Controls.Add(this.pnlDefaults);
			this.pnlClient.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlClient.Name = "pnlClient";
			this.pnlClient.Padding = new System.Windows.Forms.Padding(8, 0, 8, 4);
			this.pnlClient.TabIndex = 0;
			// 
			// grdTracks
			// 
			this.grdTracks.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grdTracks.MainView = this.grvTracks;
			this.grdTracks.Name = "grdTracks";
			this.grdTracks.TabIndex = 1;
			this.grdTracks.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { this.grvTracks });
			// 
			// grvTracks
			// 
			this.grvTracks.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
				this.colImport, this.colName, this.colDate, this.colFileName, this.colStatus, this.colMessage });
			this.grvTracks.GridControl = this.grdTracks;
			this.grvTracks.Name = "grvTracks";
			this.grvTracks.OptionsView.ShowGroupPanel = false;
			this.grvTracks.OptionsView.ShowIndicator = false;
			string[] fields = { "Import", "Name", "Date", "FileName", "Status", "Message" };
			int[] widths = { 40, 160, 110, 120, 70, 160 };
			for (int i = 0; i < fields.Length; i++)
			{
				this.grvTracks.Columns[i].FieldName = fields[i];
				this.grvTracks.Columns[i].Name = "col" + fields[i];
				this.grvTracks.Columns[i].Visible = true;
				this.grvTracks.Columns[i].VisibleIndex = i;
				this.grvTracks.Columns[i].Width = widths[i];
				this.grvTracks.Columns[i].OptionsColumn.AllowEdit = i < 2;
			}
			this.colDate.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
			this.colDate.DisplayFormat.FormatString = "g";
			// 
			// pnlDefaults
			// 
			this.pnlDefaults.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.pnlDefaults.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlDefaults.Name = "pnlDefaults";
			this.pnlDefaults.Size = new System.Drawing.Size(584, 100);
			this.pnlDefaults.TabIndex = 0;
			int n = 0;
			foreach (var row in new System.Tuple<DevExpress.XtraEditors.LabelControl, DevExpress.XtraEditors.BaseEdit>[] {
				System.Tuple.Create(this.lblRegion, (DevExpress.XtraEditors.BaseEdit)this.txtRegion),
				System.Tuple.Create(this.lblCategory, (DevExpress.XtraEditors.BaseEdit)this.txtCategory),
				System.Tuple.Create(this.lblEvent, (DevExpress.XtraEditors.BaseEdit)this.txtEvent),
				System.Tuple.Create(this.lblEquipment, (DevExpress.XtraEditors.BaseEdit)this.txtEquipment),
				System.Tuple.Create(this.lblConditions, (DevExpress.XtraEditors.BaseEdit)this.txtConditions),
				System.Tuple.Create(this.lblColor, (DevExpress.XtraEditors.BaseEdit)this.txtColor) })
			{
				int x = (n % 2) * 292, y = 4 + (n / 2) * 30;
				row.Item1.Location = new System.Drawing.Point(x, y + 4);
				row.Item1.Size = new System.Drawing.Size(88, 13);
				row.Item1.Text = "-";
				row.Item2.Location = new System.Drawing.Point(x + 96, y);
				row.Item2.Size = new System.Drawing.Size(180, 20);
				row.Item2.TabIndex = n++;
				this.pnlDefaults.Controls.Add(row.Item1);
				this.pnlDefaults.Controls.Add(row.Item2);
			}
			this.txtColor.Properties.StoreColorAsInteger = true;
			// 
			// ActivityImportView
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(600, 480);
			this.Controls.Add(this.pnlClient);
			this.Name = "ActivityImportView";
			this.Text = "-";
			this.Controls.SetChildIndex(this.pnlClient, 0);
			this.pnlClient.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.grdTracks)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.grvTracks)).EndInit();
			this.pnlDefaults.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion

		private DevExpress.XtraEditors.PanelControl pnlClient;
		private DevExpress.XtraGrid.GridControl grdTracks;
		private DevExpress.XtraGrid.Views.Grid.GridView grvTracks;
		private DevExpress.XtraGrid.Columns.GridColumn colImport;
		private DevExpress.XtraGrid.Columns.GridColumn colName;
		private DevExpress.XtraGrid.Columns.GridColumn colDate;
		private DevExpress.XtraGrid.Columns.GridColumn colFileName;
		private DevExpress.XtraGrid.Columns.GridColumn colStatus;
		private DevExpress.XtraGrid.Columns.GridColumn colMessage;
		private DevExpress.XtraEditors.PanelControl pnlDefaults;
		private DevExpress.XtraEditors.LabelControl lblRegion;
		private DevExpress.XtraEditors.LookUpEdit txtRegion;
		private DevExpress.XtraEditors.LabelControl lblCategory;
		private DevExpress.XtraEditors.LookUpEdit txtCategory;
		private DevExpress.XtraEditors.LabelControl lblEvent;
		private DevExpress.XtraEditors.LookUpEdit txtEvent;
		private DevExpress.XtraEditors.LabelControl lblConditions;
		private DevExpress.XtraEditors.LookUpEdit txtConditions;
		private DevExpress.XtraEditors.LabelControl lblEquipment;
		private DevExpress.XtraEditors.LookUpEdit txtEquipment;
		private DevExpress.XtraEditors.LabelControl lblColor;
		private DevExpress.XtraEditors.ColorEdit txtColor;
	}
}
