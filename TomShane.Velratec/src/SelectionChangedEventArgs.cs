using System;
using System.Collections.Generic;

namespace TomShane.Velratec
{
	/// <summary>
	/// The activities a view has selected (the program's own, not DevExpress.Data's grid selection event).
	/// </summary>
	class SelectionChangedEventArgs : EventArgs
	{
		public List<Model.Activity> Activities { get; private set; }

		/// <summary>
		/// Keeps the caller's list itself, so later changes to that list show through here.
		/// </summary>
		public SelectionChangedEventArgs(List<Model.Activity> activities)
		{
			this.Activities = activities;
		}
	}
}
