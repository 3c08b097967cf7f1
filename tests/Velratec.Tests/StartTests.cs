/*
 * Starts the main module on a fresh data file and checks three things: its window opens and closes
 * together with the module, a project saved through it is in the data file and in a backup, and
 * activation refuses a key it cannot verify. The window tests first point Context at their own
 * data file and session and only then build the module, so the two helpers must run in that order.
 */
using System;
using System.IO;
using System.Windows.Forms;
using DevExpress.Data.Filtering;
using DevExpress.Xpo;
using DevExpress.Xpo.DB;
using TomShane.Velratec.Model;
using Xunit;

namespace TomShane.Velratec.Tests
{
	public class StartTests
	{
		// a fresh data file in a temporary folder, as the program opens it, and a fresh session on it
		static string OpenFreshDatafile()
		{
			// A new GUID-named folder for each call keeps tests from sharing a data file.
			string path = Path.Combine(Path.GetTempPath(), "velratec-" + Guid.NewGuid().ToString("N"), Datafile.FileName);
			Datafile.Initialize(path);
			// This comes after Initialize so the session Context hands out works on the new file,
			// not the one opened before.
			Context.ResetSession();
			return path;
		}

		static MainModule StartMainModule()
		{
			var module = new MainModule();
			Context.Options.AutoOpenProjects = false;	// a fresh data file would ask for a new project
			module.View.Show();
			// Pumps the messages queued by showing the window before the test looks at it.
			Application.DoEvents();
			return module;
		}

		[Fact]
		public void StartOnFreshDatafileOpensTheMainWindowAndClosesIt()
		{
			OpenFreshDatafile();
			MainModule module = StartMainModule();
			MainView view = module.View;
			Assert.Same(module, Context.MainModule);
			Assert.True(view.Visible);

			view.Close();
			Application.DoEvents();
			Assert.True(view.IsDisposed);
			Assert.True(module.IsDisposed);
		}

		[Fact]
		public void ProjectSavedThroughMainModuleIsFoundInTheDatafileOpenedAnewAndInItsBackup()
		{
			string path = OpenFreshDatafile();
			MainModule module = StartMainModule();
			try
			{
				Context.CurrentProject = new Project(Context.Session) { Name = "Alps 2026", Created = DateTime.Now };
				module.SaveProject();
			}
			finally
			{
				module.View.Close();
			}
			string backup = Datafile.Backup(Path.Combine(Path.GetDirectoryName(path), "Backup"));

			foreach (string file in new[] { path, backup })
			{
				// AutoCreateOption.None opens each saved file as it stands, so a missing table
				// fails the lookup instead of being made.
				using (var session = new UnitOfWork(new SimpleDataLayer(new InMemoryDataStore(file, AutoCreateOption.None))))
				{
					Project project = session.FindObject<Project>(CriteriaOperator.Parse("Name = ?", "Alps 2026"));
					Assert.NotNull(project);
					Assert.True(project.Modified > DateTime.MinValue);
				}
			}
		}

		[Fact]
		public void ActivationRefusesKeysItCannotVerify()
		{
			using (var view = new ActivationView { UserName = "Rider", Key = "0000-0000-0000-0000" })
			{
				Assert.False(view.Activate());
				view.UserName = "";
				Assert.False(view.Activate());
			}
			Assert.True(ActivationKeeper.FreeVersion);
		}
	}
}
