/*
 * Shifts the elevation of every track point of one activity and sets its elevation smoothing, then
 * recalculates the track. The dialog starts with a zero offset and the activity's current
 * smoothing degree and passes. On OK the values are read and passed to Correct. Correct does its
 * work in a nested unit of work and commits it at the end.
 */
using System;
using DevExpress.Xpo;
using TomShane.Velratec.Model;

namespace TomShane.Velratec
{
	/// <summary>
	/// Corrects the elevation of an activity: shifts every track point's elevation by an offset (in the
	/// user's elevation units), sets how the elevation is smoothed, and recalculates the activity.
	/// </summary>
	partial class ElevationCorrectionView : DialogView
	{
		private Activity activity;

		public ElevationCorrectionView(Activity activity)
		{
			InitializeComponent();
			this.activity = activity;
		}

		protected override void OnLocalizeStrings()
		{
			base.OnLocalizeStrings();
			Text = Strings["View.Title"];
			Caption = Strings["View.Caption"];
			Description = Strings["View.Description"];
			// The suffix puts the user's elevation unit name in brackets before the colon, because
			// the offset is typed in those units.
			lblOffset.Text = Strings["Label.Offset", string.Format(" ({0}):", Units.ToString(Context.Options.ElevationUnits))];
			lblDegree.Text = Strings["Label.SmoothingDegree", ":"];
			lblPasses.Text = Strings["Label.SmoothingPasses", ":"];
		}

		protected override void OnSetupEditors()
		{
			base.OnSetupEditors();
			// With a zero offset, OK leaves the elevations unshifted but still applies the
			// smoothing values and recalculates the track.
			txtOffset.EditValue = 0m;
			txtDegree.EditValue = (decimal)activity.ElevationSmoothingDegree;
			txtPasses.EditValue = (decimal)activity.ElevationSmoothingPasses;
		}

		protected override void OnOkButtonClick()
		{
			Correct(Convert.ToDouble(txtOffset.EditValue), Convert.ToByte(txtDegree.EditValue), Convert.ToByte(txtPasses.EditValue));
			base.OnOkButtonClick();
		}

		/// <summary>
		/// Applies the correction to the activity and saves it.
		/// </summary>
		public void Correct(double offset, byte smoothingDegree, byte smoothingPasses)
		{
			using (NestedUnitOfWork session = ((Session)Context.Session).BeginNestedUnitOfWork())
			{
				// The activity is fetched inside the nested session, so its edits stay there until
				// CommitChanges passes them to the parent session.
				Activity act = session.GetNestedObject<Activity>(activity);
				// Converts the offset from the user's units to the internal elevation units in
				// which RawElevation is kept.
				double shift = Length.Convert(offset, Context.Options.ElevationUnits, Units.InternalElevation);
				TrackPointCollection points = new TrackPointCollection();
				foreach (TrackPoint point in act.TrackPoints)
				{
					TrackPoint copy = new TrackPoint(point);
					copy.RawElevation += shift;
					points.Add(copy);
				}
				// Each point is copied with its shifted elevation, and the new collection replaces
				// the activity's track points as a whole.
				act.TrackPoints = points;

				TrackProcessorParams p = act.GetProcessorParams();
				p.ElevationSmoothingDegree = smoothingDegree;
				p.ElevationSmoothingPasses = smoothingPasses;
				// RecalcTrack gets the activity's own processing parameters, in which only the two
				// smoothing values have been changed.
				new TrackProcessor(session).RecalcTrack(act, p);
				session.CommitChanges();
			}
		}
	}
}
