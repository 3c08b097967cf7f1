using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.Xpo;
using DevExpress.XtraEditors;
using TomShane.Velratec.Model;
using Xunit;

namespace TomShane.Velratec.Tests
{
	// a main window on a fresh data file, as at the program's start, for the tests that work through it;
	// its dialogs are answered by timers, and what goes wrong in them fails the test when it is disposed
	public abstract class MainWindowFixture : IDisposable
	{
		private protected readonly string dir;
		private protected MainModule module;
		private readonly List<Timer> timers = new List<Timer>();
		private Exception error;

		protected MainWindowFixture()
		{
			// A folder of its own for each test, so no two tests share a data file.
			dir = Path.Combine(Path.GetTempPath(), "velratec-" + GetType().Name.ToLowerInvariant() + "-" + Guid.NewGuid().ToString("N"));
			Datafile.Initialize(Path.Combine(dir, Datafile.FileName));
			// as at a start, the classes that keep a session of their own make it on this data file, whatever ran before
			foreach (Type type in new[] { typeof(LayoutManager), typeof(LayoutData), typeof(ViewManager), typeof(SystemData) })
				type.TypeInitializer.Invoke(null, null);
			Context.ResetSession();
			ShowMainWindow();
		}

		public virtual void Dispose()
		{
			// The timers go first, so no answer fires into a window that is closing.
			timers.ForEach(x => x.Dispose());
			if (!module.IsDisposed)
			{
				module.View.SetDataSource(null);
				Context.ResetSession();
				module.View.Close();
			}
			Application.DoEvents();
			ForgetModule();
			// Checked after the window is closed, so a failed answer still leaves nothing open for
			// the next test.
			Assert.True(error == null, Convert.ToString(error));
		}

		// the program has one main module a run: the handlers that earlier ones left on Context go
		private static void ForgetModule()
		{
			foreach (string name in new[] { "SessionChanged", "SessionSaved" })
				typeof(Context).GetField(name, BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
		}

		// what a test class sets before each main module is made (called from this constructor: it may use no fields of its own)
		private protected virtual void BeforeStart()
		{
		}

		// a main module and its window shown, as at the program's start
		private protected void ShowMainWindow()
		{
			ForgetModule();
			BeforeStart();
			module = new MainModule();
			Context.Options.AutoOpenProjects = false;
			module.View.Show();
			Application.DoEvents();
		}

		private protected Project OpenNewProject()
		{
			int id;
			using (var session = new UnitOfWork())
			{
				var project = new Project(session) { Name = "Alps 2026", Created = DateTime.Now };
				session.CommitChanges();
				id = project.Id;
			}
			module.OpenProject(id);
			return Context.CurrentProject;
		}

		private protected static T Get<T>(object owner, string field)
		{
			return (T)owner.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
		}

		// shows a page of a dialog as its navigation bar would
		private protected static T ShowPage<T>(Form dialog, string field) where T : BasePage
		{
			T page = Get<T>(dialog, field);
			dialog.GetType().GetMethod("ShowPage", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(dialog, new object[] { page });
			return page;
		}

		// a key pressed in a box as Mono's message loop hands it on: it reaches the box's KeyDown unless something took it before
		private protected static void Press(Control box, Keys key)
		{
			Message message = Message.Create(box.Handle, 0x100 /* WM_KEYDOWN */, (IntPtr)key, IntPtr.Zero);
			if (box.PreProcessControlMessage(ref message) != PreProcessControlState.MessageProcessed)
				typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(box, new object[] { new KeyEventArgs(key) });
		}

		private protected static void Enter(BaseEdit edit, object value)
		{
			edit.EditValue = value;
			// Written to the bound object now, not when the box would be validated.
			foreach (Binding binding in edit.DataBindings)
				binding.WriteValue();
		}

		private protected static SimpleButton OkButton(Form dialog)
		{
			return (SimpleButton)typeof(DialogView).GetProperty("OkButton", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog);
		}

		// answers the next form that match finds once it is shown and ready: act does what the user would;
		// what goes wrong on the way closes the dialogs up and fails the test
		private protected void Answer(Func<Form, bool> match, Action<Form> act)
		{
			int ticks = 0;
			var timer = new Timer { Interval = 50 };
			timers.Add(timer);
			timer.Tick += (sender, e) =>
			{
				// Only visible forms: one made but not yet shown is not acted on.
				Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(x => x.Visible && match(x));
				// 200 ticks of 50 ms: the dialog is awaited 10 s.
				if (form == null && ++ticks < 200)
					return;
				// Stopped before act, since act may pump messages and the tick would run again
				// inside it.
				timer.Stop();
				try
				{
					if (form == null)
						throw new InvalidOperationException("The dialog awaited did not come.");
					act(form);
				}
				catch (Exception exception)
				{
					// Only the first error is kept; later ones often follow from it.
					error = error ?? exception;
					// Closing the modal forms returns the test's waiting ShowDialog, so the test
					// ends and Dispose reports the error.
					foreach (Form open in Application.OpenForms.Cast<Form>().Where(x => x.Visible && x.Modal).ToList())
						open.Close();
				}
			};
			timer.Start();
		}

		// answers the next dialog of type T once it is ready: fill sets its values, then its OK button is clicked
		private protected void Answer<T>(Func<T, bool> ready, Action<T> fill) where T : DialogView
		{
			// ready lets a test wait until the dialog has its data, as with the tracks of an
			// import.
			Answer(x => x is T && ready((T)x), x =>
			{
				fill((T)x);
				ClickOk(x);
			});
		}

		private protected void Answer<T>(Action<T> fill) where T : DialogView
		{
			Answer<T>(x => true, fill);
		}

		private protected virtual void ClickOk(Form dialog)
		{
			OkButton(dialog).PerformClick();
		}
	}
}
