using System;

namespace TomShane.Velratec
{
	partial class MainView
	{
		/// <summary>
		/// Raised when the activities selected in the main grid change (MainView.Layout.cs raises it).
		/// </summary>
		public event EventHandler<SelectionChangedEventArgs> ActivitiesSelectionChanged;
	}
}
