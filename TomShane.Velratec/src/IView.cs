/*
 * A disposable view tied to an IModule, with a title, a FormClosed event, and Show and Close
 * calls.
 */
using System;
using System.Windows.Forms;

namespace TomShane.Velratec
{
	interface IView : IDisposable 
	{
		IModule Module { get; set; }
		string Text { get; set; }

		event FormClosedEventHandler FormClosed;

		void Show();
		void Close();
	}
}
