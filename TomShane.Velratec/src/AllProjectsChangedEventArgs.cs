using System;

namespace TomShane.Velratec
{
	/// <summary>
	/// Raised when a view switches between the current project's activities and those of all projects.
	/// </summary>
	class AllProjectsChangedEventArgs : EventArgs
	{
		/// <summary>
		/// The setting the view switched to, fixed at construction.
		/// </summary>
		public bool State { get; private set; }

		public AllProjectsChangedEventArgs(bool state)
		{
			this.State = state;
		}
	}
}
