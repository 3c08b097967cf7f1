/*
 * An editing dialog for a single activity. The constructor opens a nested unit of work on a parent
 * session, then either creates a new activity and adds it to the current project or loads the
 * given one into that nested session. It builds five pages over the activity, and choosing a link
 * in the navigation bar docks the matching page in the frame. Edits stay in the nested session
 * until Apply, or closing with OK, commits them; closing any other way rolls them back.
 */
using System;
using System.Drawing;
using System.Diagnostics;
using System.Windows.Forms;
using System.ComponentModel;

using DevExpress.Xpo;
using DevExpress.UserSkins;
using DevExpress.Skins;
using DevExpress.LookAndFeel;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraPrinting;
using DevExpress.XtraBars;
using DevExpress.XtraScheduler;
using DevExpress.XtraScheduler.Native;
using DevExpress.XtraEditors;
using DevExpress.XtraNavBar;
using DevExpress.XtraNavBar.ViewInfo;
using DevExpress.Xpo.DB;

using TomShane.Velratec.Model;


namespace TomShane.Velratec
{
	internal partial class ActivityView : DialogView
	{
		private BasePage currentPage;
		private ActivityGeneralPage pageGeneral;
		private ActivityPerformancePage pagePerformance;
		private ActivityPropertiesPage pageProperties;
		private ActivityTrackPage pageTrack;
		private ActivityEquipmentPage pageEquipment;
		/// <summary>
		/// Nested unit of work shared by every page; only this dialog creates and disposes it.
		/// </summary>
		private NestedUnitOfWork session;

		private TomShane.Velratec.Model.Activity activity;
		public TomShane.Velratec.Model.Activity Activity
		{
			get { return activity; }
		}

		private bool newActivity;

		public ActivityView(TomShane.Velratec.Model.Activity activity)
			: this(activity, Context.Session)
		{ }

		public ActivityView(TomShane.Velratec.Model.Activity activity, Session parentSession)
		{
			InitializeComponent();

			this.session = parentSession.BeginNestedUnitOfWork();
			// Recorded before the field is reassigned, because the title and the default values
			// both depend on it.
			this.newActivity = activity == null;
			if (activity == null)
			{
				this.activity = new TomShane.Velratec.Model.Activity(session);
        Context.GetCurrentProject(session).Activities.Add(this.activity);
			}
			else
			{
				// Gets the nested session's copy of the activity, so edits stay out of the parent
				// session until committed.
				this.activity = session.GetNestedObject(activity);
			}

			// Only a new activity gets option defaults; for an existing one the general and
			// equipment pages receive null.
			ImportDefaultValues defaultValues = newActivity ? new ImportDefaultValues()
			{
				Category = Context.Options.DefaultActivityCategory,
				Conditions = Context.Options.DefaultActivityConditions,
				Event = Context.Options.DefaultActivityEvent,
				Color = Context.Options.DefaultActivityColor,
				Equipment = Context.Options.GetDefaultActivityEquipment(session),
				Region = Context.Options.GetDefaultActivityRegion(session)
			} : null;

			pageGeneral = new ActivityGeneralPage(this.activity, session, defaultValues);
			pageProperties = new ActivityPropertiesPage(this.activity);
			pagePerformance = new ActivityPerformancePage(this.activity);
			pageEquipment = new ActivityEquipmentPage(this.activity, session, defaultValues);
      pageTrack = new ActivityTrackPage(this.activity);

			// The designer leaves index 1 selected; this selects the first link, General, once all
			// pages exist.
			nbgActivity.SelectedLinkIndex = 0;
			// Whenever the navigation bar's cursor turns into a hand, it is set back to an arrow.
			nbcMain.CursorChanged +=
				delegate(object sender, EventArgs e)
				{
					if (Cursor.Current == Cursors.Hand)
					{
						nbcMain.SetCursor(Cursors.Arrow);
					}
				};

			Buttons = DialogButtons.All;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Each page is nulled after disposal, so a repeated Dispose skips it; the session
				// is disposed only after the pages.
				if (pageGeneral != null)
				{
					pageGeneral.Dispose();
					pageGeneral = null;
				}
				if (pageProperties != null)
				{
					pageProperties.Dispose();
					pageProperties = null;
				}
				if (pagePerformance != null)
				{
					pagePerformance.Dispose();
					pagePerformance = null;
				}
				if (pageEquipment != null)
				{
					pageEquipment.Dispose();
					pageEquipment = null;
				}
				if (pageTrack != null)
				{
					pageTrack.Dispose();
					pageTrack = null;
				}

				if (session != null)
				{
					session.Dispose();
					session = null;
				}
			}
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		protected override void OnLocalizeStrings()
		{
			base.OnLocalizeStrings();
			Text = newActivity ? Strings["View.TitleNew"] : Strings["View.Title"];
			Caption = Strings["View.Caption"];
			Description = Strings["View.Description"];
			nbgActivity.Caption = Strings["NavGroup.Activity"];
			lnkGeneral.Caption = Strings["NavItem.General"];
			lnkProperties.Caption = Strings["NavItem.Properties"];
			lnkPerformance.Caption = Strings["NavItem.Performance"];
			lnkTrack.Caption = Strings["NavItem.Track"];
			lnkEquipment.Caption = Strings["NavItem.Equipment"];
		}

		private void ShowPage(BasePage page)
		{
			// Reselecting the current page does nothing; otherwise the old page is hidden and the
			// new one is docked into the frame.
			if (currentPage != page)
			{
				if (currentPage != null)
				{
					currentPage.Visible = false;
				}
				page.Parent = grpFrame;
				page.Dock = DockStyle.Fill;
				page.Visible = true;
				// Copies the selected link's caption onto the frame, which assumes a link is
				// selected when this runs.
				grpFrame.Text = nbcMain.SelectedLink.Caption;
				currentPage = page;
			}
		}

		private void navBarControl1_SelectedLinkChanged(object sender, NavBarSelectedLinkChangedEventArgs e)
		{
			// A link that matches none of the five items changes nothing.
			if (e.Link.Item == this.lnkGeneral)
			{
				ShowPage(pageGeneral);
			}
			else if (e.Link.Item == this.lnkProperties)
			{
				ShowPage(pageProperties);
			}
			else if (e.Link.Item == this.lnkPerformance)
			{
				ShowPage(pagePerformance);
			}
			else if (e.Link.Item == this.lnkEquipment)
			{
				ShowPage(pageEquipment);
			}
			else if (e.Link.Item == lnkTrack)
			{
				ShowPage(pageTrack);
			}
		}

		protected override void OnClosed(EventArgs e)
		{
			base.OnClosed(e);
			// OK commits; any other result, such as Cancel, rolls back the nested session.
			if (DialogResult == System.Windows.Forms.DialogResult.OK)
			{
				ApplyChanges();
			}
			else
			{
				session.RollbackTransaction();
			}
		}

		protected override void OnApplyButtonClick()
		{
			ApplyChanges();
		}

		private void ApplyChanges()
		{
			// Commits the nested unit of work into its parent session; both Apply and closing with
			// OK use this.
			session.CommitChanges();
		}
	}
}
