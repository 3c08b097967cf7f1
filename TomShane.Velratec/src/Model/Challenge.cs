/*
 * A persisted goal that totals matching activities over a date range. UpdateCurrent runs after
 * each load. It takes the project's activities, or all activities when no project is set, and
 * filters them by date, category and event. It then sums the chosen measure into current and
 * records the finish date. Progress, State, Remaining and Finished are derived from current,
 * target and the dates. PerformCheck uses them to raise a one-time alert, guarded by Processed,
 * which a user edit of Target clears.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Collections.Generic;
using System.Linq;
using DevExpress.Xpo;
using DevExpress.Data.Filtering;
using DevExpress.XtraEditors.Repository;
namespace TomShane.Velratec.Model {
	[Persistent("Challenges")]
	class Challenge : BaseObject {
		[Association("Project-Challenge")]
		public Project Project {
			get { return project; }
			set { SetPropertyValue("Project", ref project, value); }
		}
		[Size(32)]
		[LocalizableDisplayName("Challenge.Name")]
		public string Name {
			get { return name; }
			set { SetPropertyValue("Name", ref name, value); }
		}
		[LocalizableDisplayName("Challenge.Category")]
		public ActivityCategory Category {
			get { return category; }
			set { SetPropertyValue("Category", ref category, value); }
		}
		[LocalizableDisplayName("Challenge.Event")]
		public ActivityEvent Event {
			get { return eventx; }
			set { SetPropertyValue("Event", ref eventx, value); }
		}
		[LocalizableDisplayName("Challenge.Type")]
		public ChallengeType Type {
			get { return type; }
			set { SetPropertyValue("Type", ref type, value); }
		}
		[LocalizableDisplayName("Challenge.Period")]
		public ChallengePeriod Period {
			get { return period; }
			set { SetPropertyValue("Period", ref period, value); }
		}
		[LocalizableDisplayName("Challenge.StartDate")]
		public DateTime StartDate {
			get { return startDate; }
			set { SetPropertyValue("StartDate", ref startDate, value); }
		}
		[LocalizableDisplayName("Challenge.EndDate")]
		public DateTime EndDate {
			get { return endDate; }
			set { SetPropertyValue("EndDate", ref endDate, value); }
		}
		[LocalizableDisplayName("Challenge.Target")]
		public double Target {
			get { return target; }
			set {
				SetPropertyValue("Target", ref target, value);
				// The IsLoading guard stops values read from the database from resetting
				// Processed.
				if(!IsLoading)
					Processed = false;
			}
		}
		[LocalizableDisplayName("Challenge.Comment")]
		[Size(SizeAttribute.Unlimited)]
		public string Comment {
			get { return comment; }
			set { SetPropertyValue("Comment", ref comment, value); }
		}
		[LocalizableDisplayName("Challenge.Notice")]
		public bool Notice {
			get { return notice; }
			set { SetPropertyValue("Notice", ref notice, value); }
		}
		[LocalizableDisplayName("Challenge.Processed")]
		public bool Processed {
			get { return processed; }
			set { SetPropertyValue("Processed", ref processed, value); }
		}
		[LocalizableDisplayName("Challenge.Current")]
		public double Current { get { return current; } }
		[LocalizableDisplayName("Challenge.Remaining")]
		public double Remaining {
			get {
				// The result is clamped at zero, so going past the target reports 0.
				double r = target - current;
				return r < 0 ? 0 : r;
			}
		}
		[LocalizableDisplayName("Challenge.TimeLeft")]
		public TimeSpan TimeLeft {
			get {
				DateTime now = DateTime.Now.Date;
				// Counts from today, or from the start date if the challenge has not begun. The
				// added day counts the end date itself: starting today and ending tomorrow gives
				// two days.
				TimeSpan t = endDate - now;
				if(now < startDate) t = endDate - startDate;
				t = t.Add(TimeSpan.FromDays(1)); //to include current day
				if(t < TimeSpan.Zero) t = TimeSpan.Zero;
				return t;
			}
		}
		[LocalizableDisplayName("Challenge.Finished")]
		public DateTime Finished {
			// The stored finish date is hidden unless the challenge is currently Completed.
			get { return State == ChallengeState.Completed ? finished : DateTime.MinValue; }
			set { SetPropertyValue("Finished", ref finished, value); }
		}
		[LocalizableDisplayName("Challenge.Progress")]
		public double Progress {
			get {
				// A target of 0 or less yields 0 instead of dividing by zero, and the result is
				// capped at 100.
				double p = target > 0 ? current / target * 100 : 0;
				return p <= 100 ? p : 100;
			}
		}
		[LocalizableDisplayName("Challenge.State")]
		public ChallengeState State {
			get {
				DateTime now = DateTime.Today.Date;
				// A MinValue date means no bound on that side. Within the range, a challenge still
				// under 100 is InProgress. Otherwise, reaching 100 means Completed and falling
				// short means Failed, so a target met early is Completed at once.
				if(startDate != DateTime.MinValue && now < startDate)
					return ChallengeState.NotStarted;
				if((startDate == DateTime.MinValue || now >= startDate) &&
					(endDate == DateTime.MinValue || now <= endDate) &&
					Progress < 100)
					return ChallengeState.InProgress;
				return Progress >= 100 ? ChallengeState.Completed : ChallengeState.Failed;
			}
		}
		public Challenge() { }
		public Challenge(Session session) : base(session) { }
		protected override void OnLoaded() {
			base.OnLoaded();
			UpdateCurrent();
		}
		public void UpdateCurrent() {
			if(IsLoading)
				return;
			Session session = Context.Session;
			// A category or event of None matches every activity.
			Func<Activity, bool> cat = x => { return category == ActivityCategory.None ? true : x.Category == category; };
			Func<Activity, bool> eve = x => { return eventx == ActivityEvent.None ? true : x.Event == eventx; };
			List<Activity> affectingActivities = null;
			if(Project != null) {
				// x.Date is compared with its time against the start bound but only by date
				// against the end bound, so any activity on the end day still counts.
				affectingActivities = Project.Activities
					.Where(x => ( StartDate == DateTime.MinValue || x.Date >= StartDate ) && ( EndDate == DateTime.MinValue || x.Date.Date <= EndDate ))
					.Where(cat).Where(eve)
					.OrderBy(x => x.Date)
					.ToList();
			}
			else {
				CriteriaOperator cso = null;
				CriteriaOperator ceo = null;
				if(StartDate != DateTime.MinValue)
					cso = CriteriaOperator.Parse("DateOnly >= ?", StartDate);
				if(EndDate != DateTime.MinValue)
					ceo = CriteriaOperator.Parse("DateOnly <= ?", EndDate);
				// Without a project, the date bounds are sent to the database as criteria on
				// DateOnly. InTransaction lets the query include changes not yet committed in the
				// session.
				using(XPCollection<Activity> al = new XPCollection<Activity>(PersistentCriteriaEvaluationBehavior.InTransaction, session, cso & ceo)) {
					affectingActivities = al
						.Where(cat).Where(eve)
						.OrderBy(x => x.Date)
						.ToList();
				}
			}
			Func<Activity, double> prop = x => 0;
			switch(type) {
				case ChallengeType.Distance:
					prop = x => x.Distance;
					break;
				case ChallengeType.ElevationGain:
					prop = x => x.ElevationGain;
					break;
				case ChallengeType.EnergyBurned:
					prop = x => x.EnergyBurned;
					break;
				case ChallengeType.Time:
					prop = x => x.TotalTime.TotalHours;
					break;
				case ChallengeType.Frequency:
					// For Frequency the count is used and prop stays at zero, so the sum below is
					// skipped.
					current = affectingActivities.Count();
					break;
			}
			if(type != ChallengeType.Frequency) {
				current = affectingActivities.Sum(prop);
			}
			// Finished is the date of the activity that brought the total to the target. For
			// Frequency it is the target-th activity in date order, so a target of 5 takes index
			// 4.
			if(affectingActivities.Any() && State == ChallengeState.Completed) {
				Activity act = null;
				if(type != ChallengeType.Frequency)
					act = affectingActivities.FirstBeyondSum(prop, target);
				else {
					if(target >= 1)
						act = affectingActivities[(int)target - 1];
				}
				Finished = act != null ? act.Date.Date : DateTime.MinValue;
			}
			else
				Finished = DateTime.MinValue;
		}
		public void PerformCheck() {
			// Once processed, no check or alert happens until Processed is cleared.
			if(Processed)
				return;
			UpdateCurrent();
			// Alerts only for a final state with Notice on. Setting Processed afterwards keeps the
			// alert from repeating.
			if(Notice
				&& ( State == ChallengeState.Completed || State == ChallengeState.Failed )) {
				var alert = State ==  ChallengeState.Completed
					? "\r\nCongratulations! You have successfully completed the challenge!"
					: "\r\nTime period for completing the challenge has expired! Unfortunately, you have failed to complete the challenge.";
				Context.MainModule.ShowChallengeAlert(Name, alert, this);
				Processed = true;
			}
		}
		/// <summary>
		/// A new challenge defaults to one month starting today, with notices on.
		/// </summary>
		string name = Global.Strings["Data.NewChallenge"];
		ChallengePeriod period = ChallengePeriod.Month;
		DateTime startDate = DateTime.Today;
		DateTime endDate = DateTime.Today.AddMonths(1);
		bool notice = true;
		Project project;
		ActivityCategory category;
		ActivityEvent eventx;
		ChallengeType type;
		string comment;
		bool processed;

		/// <summary>
		/// current has only a getter and is filled by UpdateCurrent.
		/// </summary>
		double current;
		DateTime finished;
		double target;
	}
}
