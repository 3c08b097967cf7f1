/*
 * Event data that carries one document module, set at construction.
 */
using System;

namespace TomShane.Velratec
{
	class ModuleEventArgs : EventArgs
	{
		public IDocumentModule Module { get; private set; }

		public ModuleEventArgs(IDocumentModule module)
		{
			this.Module = module;
		}
	}
}
