using System;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace TomShane.Velratec
{
	static class Program
	{
		/// <summary>
		/// Reads the config file, opens the data file (backup and maintenance when asked for), checks the
		/// expiry and the activation, and runs the main module's view as the main form.
		/// </summary>
		[STAThread]
		static void Main()
		{
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);

			// The UI culture is set before the splash screen or any view is created, so they all
			// use the forced language.
			if (ConfigFile.ForceLanguage)
				Thread.CurrentThread.CurrentUICulture = new CultureInfo(ConfigFile.Langugage);
			if (!ActivationKeeper.CheckExpiration())
				return;

			SplashScreen.Show(0);
			SplashScreen.Status = "";
			try
			{
				Datafile.Initialize(ConfigFile.DatafilePath);
				if (ConfigFile.PerformBackup)
					Datafile.Backup(ConfigFile.BackupPath);
				if (ConfigFile.PerformMaintenance)
				{
					Datafile.PerformMaintenance();
					// The flag is cleared and saved only after maintenance returns; if it throws,
					// the flag stays set and the next start runs maintenance again.
					ConfigFile.PerformMaintenance = false;
					ConfigFile.SaveChanges();
				}
			}
			catch (Exception e)
			{
				// The splash screen is closed first so the message box is not left hidden behind
				// it.
				SplashScreen.Close();
				XtraMessageBox.Show(e.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			ActivationKeeper.CheckActivation();

			Application.Run(new MainModule().View);
		}
	}
}
