using System.Collections.Generic;
using System.Linq;
using TomShane.Velratec.Model;

namespace TomShane.Velratec
{
	/// <summary>
	/// A document module that shows a list of activities and a track selection. A child module that
	/// shows activities gets the parent's activities when it is added; activities added or removed and
	/// colours set go on to it first, since subclasses (MapModule) override the On... methods without
	/// calling the base; a new selection goes to the parent and the children, and the parent shows it
	/// in the main window's selection panel.
	/// </summary>
	abstract class ActivityDocumentModule : DocumentModule, IActivityDocumentModule
	{
		private List<Activity> activities = new List<Activity>();
		private TrackSelection selection;

		public List<Activity> Activities
		{
			get { return this.activities; }
		}

		public Activity CurrentActivity
		{
			// The first activity added, or null when there are none.
			get { return this.activities.FirstOrDefault(); }
		}

		public bool AllowSingleActivity { get; protected set; }

		public TrackSelection Selection
		{
			get { return this.selection; }
			set
			{
				// Reference check that ends the recursion. OnSelectionChanged sets the parent's
				// and children's Selection, and they set this one back.
				if (this.selection != value)
				{
					this.selection = value;
					this.OnSelectionChanged(value);
				}
			}
		}

		public override void AddChild(IDocumentModule module)
		{
			base.AddChild(module);
			IActivityDocumentModule child = module as IActivityDocumentModule;
			// The base may refuse the child, so activities are copied only once it is really a
			// child.
			if (child != null && this.Children.Contains(module))
			{
				foreach (Activity activity in this.activities)
					child.AddActivity(activity);
			}
		}

		public virtual void AddActivity(Activity activity)
		{
			// A duplicate is ignored, so children never receive the same activity twice.
			if (!this.activities.Contains(activity))
			{
				this.activities.Add(activity);
				foreach (IActivityDocumentModule child in this.Children.OfType<IActivityDocumentModule>())
					child.AddActivity(activity);
				this.OnAddActivity(activity);
			}
		}

		public virtual void RemoveActivity(Activity activity)
		{
			if (this.activities.Remove(activity))
			{
				foreach (IActivityDocumentModule child in this.Children.OfType<IActivityDocumentModule>())
					child.RemoveActivity(activity);
				this.OnRemoveActivity(activity);
			}
		}

		public virtual void SetActivityColor(Activity activity)
		{
			if (this.activities.Contains(activity))
			{
				foreach (IActivityDocumentModule child in this.Children.OfType<IActivityDocumentModule>())
					child.SetActivityColor(activity);
				this.OnSetActivityColor(activity);
			}
		}

		protected virtual void OnAddActivity(Activity activity)
		{
		}

		protected virtual void OnRemoveActivity(Activity activity)
		{
		}

		protected virtual void OnSetActivityColor(Activity activity)
		{
		}

		protected virtual void OnSelectionChanged(TrackSelection selection)
		{
			IActivityDocumentModule parent = this.Parent as IActivityDocumentModule;
			if (parent != null)
				parent.Selection = selection;
			foreach (IActivityDocumentModule child in this.Children.OfType<IActivityDocumentModule>())
				child.Selection = selection;
			// Runs in every module the selection reaches, parent and children alike.
			SelectionViewer.Show(this, selection, true);
		}
	}
}
