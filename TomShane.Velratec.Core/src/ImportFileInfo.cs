/*
 * Records an imported file's name and sync time, which starts at DateTime.MinValue.
 */
using System;

namespace TomShane.Velratec.Core
{
	public class ImportFileInfo
	{

		public string FileName {get;set;}

		public DateTime SyncStamp {get;set;}

		public ImportFileInfo()
		{
			this.SyncStamp = DateTime.MinValue;
		}
	}
}
