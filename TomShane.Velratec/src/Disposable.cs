using System;

namespace TomShane.Velratec
{
	/// <summary>
	/// Base of the classes that hold resources: Dispose() calls Dispose(true) once.
	/// </summary>
	abstract class Disposable : IDisposable
	{
		public bool IsDisposed { get; private set; }

		public void Dispose()
		{
			if (!this.IsDisposed)
			{
				// The flag is set before Dispose(true), so a nested call to Dispose from an
				// override returns at once.
				this.IsDisposed = true;
				this.Dispose(true);
				GC.SuppressFinalize(this);
			}
		}

		protected virtual void Dispose(bool disposing)
		{
		}
	}
}
