/*
 * A disposable module with a view and Show and Close calls; IView refers back to it.
 */
using System;

namespace TomShane.Velratec
{
	interface IModule : IDisposable 
	{
		IView View { get; set; }

		void Show();
		void Close();
	}
}
