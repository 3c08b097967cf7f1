/*
 * Imports scale readings from a file as health records inside a modal progress dialog. The
 * constructor opens a nested unit of work, and OnShown starts Import. Import reads the file, keeps
 * only readings whose sync status is New, and builds one record per reading while updating the
 * progress bar and label. The done and error flags link the steps: OnClosing refuses to close
 * until one is set, and OnClosed commits only after an import that finished without error.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using DevExpress.Data.Filtering;
using DevExpress.XtraEditors;
using DevExpress.Xpo;
using TomShane.Velratec;
using TomShane.Velratec.Model;

namespace TomShane.Velratec
{
	internal class HealthImportView : XtraForm
	{
		private string fileName;
		private NestedUnitOfWork session;
		private bool done;
		private bool error;
		private IContainer components;
		private ProgressBarControl prgStatus;
		private LabelControl lblStatus;
    
		/// <summary>
		/// Setting the text also calls DoEvents, because Import runs on the UI thread and the label
		/// and progress bar would otherwise not repaint until the loop ends.
		/// </summary>
		private string Status
		{
			set
			{
				lblStatus.Text = value;
				Application.DoEvents();
			}
		}

    public HealthImportView(string fileName)
		{
			InitializeComponent();

      this.fileName = fileName;
			// This form owns the nested unit of work: Dispose releases it, and OnClosed commits it
			// only after a successful import.
			this.session = Context.Session.BeginNestedUnitOfWork();

			OnLocalizeStrings();
		}
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && session != null)
			{
				session.Dispose();
				// Clearing the field keeps a repeated Dispose call from disposing the unit of work
				// twice.
				session = null;
			}
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		private void OnLocalizeStrings()
		{
			Text = Global.Strings["HealthImportView.Caption"];
			lblStatus.Text = Global.Strings["HealthImportView.Text"];
		}

		public void Run(IWin32Window parent)
		{
      ShowDialog(parent);
		}

    private void Import()
    {
      try
      {
        Cursor = Cursors.WaitCursor;
        
        Status = "Analyzing data...";

        ScaleReader reader = new ScaleReader(fileName);
        List<ScaleData> list = reader.ReadFile();

        new XPCollection<HealthRecord>(session);

        // This is a deferred query, so Count and the foreach below each run the filter, and
        // GetSyncStatus is called for every reading in both passes.
        IEnumerable<ScaleData> newList =
          list.Where(x => SyncObject.GetSyncStatus(false, SyncType.Health, x.Date, x.Weight) == SyncStatus.New);
          
        int count = newList.Count();
        int c = 0;

        prgStatus.Properties.Minimum = 0;
        prgStatus.Properties.Maximum = count;

        foreach (ScaleData row in newList)
        {
        	c++;
        	
        	prgStatus.EditValue = c;
        	Status = String.Format("Importing record ({0}/{1})...", c, count);
 
        	HealthRecord record = new HealthRecord(Context.Session);
        	// row.Date is treated as UTC and converted to local time for the record, while
        	// UpdateSync below is keyed by the unconverted row.Date and row.Weight.
        	record.Date = Time.Convert(row.Date, TimeUnits.Utc, TimeUnits.Local);
          record.Weight = row.Weight;
          record.ActiveMetabolicRate = row.ActiveMetabolicRate;
          record.BodyFatRatio = row.BodyFatRatio;
          record.BodyWater = row.BodyWater;
          record.BoneMass = row.BoneMass;
          record.MetabolicAge = row.MetabolicAge;
          record.MuscleMass = row.MuscleMass;
          record.PhysiqueRating = row.PhysiqueRating;
          record.VisceralFatMass = row.VisceralFatMass;
          record.VisceralRating = row.VisceralRating;
          record.BasalMetabolicRate = row.BasalMetabolicRate;

          // A zero rate counts as missing and is computed from the configured gender, the weight
          // in kilograms, the height in centimeters and the age at the record's local date.
          if (record.BasalMetabolicRate == 0)
          {
          	record.BasalMetabolicRate = Helpers.CalcBasalMetabolicRate(Context.Options.Gender,
          	                                                           Weight.Convert(row.Weight, Units.InternalWeight,
          	                                                                          WeightUnits.Kg, -1),
          	                                                           Length.Convert(Context.Options.Height,
          	                                                                          Units.InternalElevation,
          	                                                                          LengthUnits.Cm, -1),
          	                                                           Helpers.CalcAge(Context.Options.Birthdate,
          	                                                                           record.Date));
          }
          
          SyncObject.UpdateSync(record, false, SyncType.Health, row.Date, row.Weight);
        }

        done = true;
       	// done is set before Close so that OnClosing does not cancel the close.
       	Close();
      }
      catch
      {
      	// Any exception stops the loop and leaves the form open showing this message; error then
      	// lets the user close it, and nothing is committed.
      	Status = "Error importing health data.";
      	error = true;
      }
      finally
      {
        Cursor = Cursors.Default;
      }
    }

    protected override void OnShown(EventArgs e)
    {
      base.OnShown(e);
      Import();
    }

    protected override void OnClosing(CancelEventArgs e)
    {
      base.OnClosing(e);
      // Example: during an import, done and error are both false, so Cancel is true and the dialog
      // stays open.
      e.Cancel = !done && !error;
    }

    protected override void OnClosed(EventArgs e)
    {
      base.OnClosed(e);
      
      if (!error && done)
      {
      	session.CommitChanges();
      }
    }
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.prgStatus = new DevExpress.XtraEditors.ProgressBarControl();
			this.lblStatus = new DevExpress.XtraEditors.LabelControl();
			((System.ComponentModel.ISupportInitialize)(this.prgStatus.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// prgStatus
			// 
			this.prgStatus.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
									| System.Windows.Forms.AnchorStyles.Right)));
			this.prgStatus.Location = new System.Drawing.Point(32, 48);
			this.prgStatus.Name = "prgStatus";
			this.prgStatus.Size = new System.Drawing.Size(408, 16);
			this.prgStatus.TabIndex = 2;
			// 
			// lblStatus
			// 
			this.lblStatus.Location = new System.Drawing.Point(32, 32);
			this.lblStatus.Name = "lblStatus";
			this.lblStatus.Size = new System.Drawing.Size(4, 13);
			this.lblStatus.TabIndex = 3;
			this.lblStatus.Text = "-";
			// 
			// HealthImportView
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(472, 104);
			this.Controls.Add(this.lblStatus);
			this.Controls.Add(this.prgStatus);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "HealthImportView";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			((System.ComponentModel.ISupportInitialize)(this.prgStatus.Properties)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
