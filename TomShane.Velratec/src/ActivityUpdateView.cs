/*
 * Recalculates the tracks of a list of activities on a background task, inside a nested unit of
 * work, showing progress and allowing the run to be paused for confirmation and cancelled. The
 * mode radio group picks the settings source: program options, the activity values, or custom
 * values seeded from the first activity and editable in the embedded page. The nested session is
 * committed by OK or Apply and rolled back on any other close, and the dialog cannot close while a
 * run is active.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.Xpo;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using TomShane.Velratec.Model;


namespace TomShane.Velratec
{
	internal partial class ActivityUpdateView : DialogView
	{
		/// <summary>
		/// Parameters for custom mode; the same object is passed to every RecalcTrack call in that
		/// mode.
		/// </summary>
		private TrackProcessorParams custom = new TrackProcessorParams();
		private List<Activity> activities;
		private bool started;
		private bool pause;
		
		/// <summary>
		/// Replaced with a fresh source after each run, because a cancelled source stays cancelled.
		/// </summary>
		private CancellationTokenSource tsource = new CancellationTokenSource();
		/// <summary>
		/// All recalculation happens here, so nothing reaches the parent session until ApplyChanges
		/// commits.
		/// </summary>
		private NestedUnitOfWork session;


		public ActivityUpdateView(List<Activity> activities)
		{
			InitializeComponent();
			this.session = ((Session) Context.Session).BeginNestedUnitOfWork();
			this.activities = activities;
			Buttons = DialogButtons.All;

			// Designer starts the group at -1, so selecting 1 here changes the index and binds the
			// page to the first activity through grpMode_SelectedIndexChanged.
			grpMode.SelectedIndex = 1;
			prgProgress.Properties.Minimum = 0;
			// One step per activity: with 5 activities the bar runs 0 to 5.
			prgProgress.Properties.Maximum = activities.Count;
		}

		
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (this.session != null)
				{
					this.session.Dispose();
					this.session = null;
				}
				
				if (tsource != null)
				{
					tsource.Dispose();
					tsource = null;
				}
			}

			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}


		protected override void OnLocalizeStrings()
		{
			base.OnLocalizeStrings();
			this.Text = Strings["View.Title"];
			Caption = Strings["View.Caption"];
			Description = Strings["View.Description"];

			grpMode.Properties.Items[0].Description = Strings["Radio.ProjectValues"];
			grpMode.Properties.Items[1].Description = Strings["Radio.ActivityValues"];
			grpMode.Properties.Items[2].Description = Strings["Radio.CustomValues"];

			btnStart.Text = Strings["Button.Start"];


		}

		private void grpMode_SelectedIndexChanged(object sender, EventArgs e)
		{
			switch (grpMode.SelectedIndex)
			{
				case 0: 
						fraProcessing.BindEditors(Context.Options);
						break;
	
				case 1: 
						fraProcessing.BindEditors(activities.FirstOrDefault());
						break;

				case 2: 
						// Each switch into custom mode reseeds the custom parameters from the
						// first activity's settings.
						var a = activities.FirstOrDefault();

						custom.CalculateDistance = a.CalculateDistance;
						custom.CalculateEnergy = a.CalculateEnergy;
						custom.CalculateGradient = a.CalculateGradient;
						custom.CalculateSpeed = a.CalculateSpeed;

						custom.ElevationSmoothingDegree = a.ElevationSmoothingDegree;
						custom.ElevationSmoothingPasses = a.ElevationSmoothingPasses;
						custom.SpeedSmoothingDegree = a.SpeedSmoothingDegree;
						custom.SpeedSmoothingPasses = a.SpeedSmoothingPasses;

						custom.ZerosInCadence = a.ZerosInCadence;
						custom.ZerosInPower = a.ZerosInPower;
						custom.ZeroSpeedThreshold = a.ZeroSpeedThreshold;
						fraProcessing.BindEditors(custom);
						break;
			}

			// Settings are only editable in custom mode; the other modes just display them.
			fraProcessing.Enabled = (grpMode.SelectedIndex == 2);
		}

		private void btnStart_Click(object sender, EventArgs e)
		{
			var token = tsource.Token;

			if (started == false)
			{
				started = true;
				pause = false;

				Cursor = Cursors.AppStarting;
				btnStart.Text = Strings["Button.Stop"];
				prgProgress.Position = 0;
				EnableControls(false);
				
				Task.Factory.StartNew(() =>
				{
					try
					{
						TrackProcessor processor = new TrackProcessor(session);

						int pos = 0;
						foreach (Activity activity in activities)
						{
							// Once cancelled, the loop still walks the list but skips the
							// remaining activities.
							if (token.IsCancellationRequested == false)
							{
								// The UI thread sets pause while its confirmation box is open, so
								// no new activity starts until the user answers.
								while (pause)
								{
									Thread.Sleep(10);
								}

								// Works on the nested-session copy so the changes stay uncommitted
								// until ApplyChanges.
								var act = session.GetNestedObject<Activity>(activity);

								switch (grpMode.SelectedIndex)
								{
									case 0:
											processor.RecalcTrack(act, TrackProcessorMode.OptionsValues);
											break;

									case 1:
											processor.RecalcTrack(act, TrackProcessorMode.ActivityValues);
											break;

									case 2:
											processor.RecalcTrack(act, custom);
											break;
								}
								pos++;

								BeginInvoke((MethodInvoker) (() =>
								{
									prgProgress.Position = pos;
								}));
							}
						}
					}
					catch (Exception ex)
					{
						BeginInvoke((MethodInvoker) (() =>
						{
							XtraMessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
						}));
					}
					finally
					{
						// Runs on every exit path, so a new Start is possible after success,
						// failure or cancellation.
						tsource = new CancellationTokenSource();
						started = false;
						pause = false;

						BeginInvoke((MethodInvoker) (() =>
						{
							EnableControls(true);

							btnStart.Enabled = true;
							btnStart.Text = Strings["Button.Start"];
							Cursor = Cursors.Default;
						}));
					}
				}, token);
			}
			else
			{
				// Holds the worker before asking, so it does not keep processing while the
				// question is shown.
				pause = true;
				try
				{
					
					// Re-checks started because the run may have finished while the box was open.
					if ((XtraMessageBox.Show(this, Global.Messages["ActivityUpdateCancel"], Global.Strings["Confirmation"], MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) && started)
					{
						tsource.Cancel();
						// Stays disabled until the worker's finally block re-enables it.
						btnStart.Enabled = false;
					}
				}
				finally
				{
					pause = false;
				}
			}
		}

		private void EnableControls(bool state)
		{
			EnableButtons(state);
			grpMode.Enabled = state;
			// While running, the settings page is always locked; afterwards it unlocks only in
			// custom mode.
			fraProcessing.Enabled = state ? grpMode.SelectedIndex == 2 : false;
		}

		protected override void OnClosing(CancelEventArgs e)
		{
			// Blocks closing, including by the dialog buttons, while a run is in progress.
			e.Cancel = started;	
		}

		protected override void OnClosed(EventArgs e)
		{
			base.OnClosed(e);
			
			if (DialogResult == DialogResult.OK)
			{
				ApplyChanges();
			}
			else
			{
				session.RollbackTransaction();
			}
		}

		protected override void OnApplyButtonClick()
		{
			ApplyChanges();
		}

		private void ApplyChanges()
		{
			session.CommitChanges();
		}
	}
}
