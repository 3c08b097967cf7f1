/*
 * Event arguments that carry an exception to event handlers.
 */
using System;

namespace TomShane.Velratec.Core
{
	public class ExceptionEventArgs : EventArgs
	{
		public Exception Exception{get;set;}

		public ExceptionEventArgs(Exception exception)
		{
			this.Exception = exception;
		}
	}
}
