/*
 * Shows challenges in a read-only ribbon grid and lets the user create, edit, clone and delete
 * them. Setup runs through base-class hooks: OnSetupEditors fills the state and lookup editors,
 * has the module assign its data, restores the saved grid layout and sets the initial button
 * state. OnLoadOptions and OnSaveOptions keep the all-projects toggle in Context.Options, and
 * Dispose saves the grid layout. New and cloned challenges come back from the dialog in a nested
 * unit of work; they are mapped to their parent-session object and added to Module.Data before the
 * grid refreshes.
 */
#region Using directives
using System;
using System.Collections.Generic;
using System.Linq;
using TomShane.Velratec.Model;
using System.Windows.Forms;
using System.Reflection;
using DevExpress.Data.Mask;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.Xpo;
using DevExpress.Utils;
#endregion

namespace TomShane.Velratec
{
  internal partial class ChallengesView: DocumentView
  {
    #region Construction

    public ChallengesView()
    {
      InitializeComponent();
      // Adds the designer-built page to the ribbon's default category as well as to the page list
      // the designer already filled.
      rbcMain.DefaultCategory.Pages.Add(rbpChallenges);
    }

    protected override void Dispose(bool disposing)
    {
      // Uses the same key that OnSetupEditors loads with, so column, sort and grouping changes
      // carry over to the next time the view opens.
      if(disposing)
        LayoutData.SaveState(null, "ChallengesView.Grid", grvData);
      if(disposing && (components != null))
        components.Dispose();
      base.Dispose(disposing);
    }
    #endregion

    #region Data Members
    #endregion

    #region Properties

    /// <summary>
    /// Hides the base Module with a typed cast that yields null when the base module is another
    /// type; the members below dereference it without a check.
    /// </summary>
    public new ChallengesModule Module
    {
      get
      {
        return base.Module as ChallengesModule;
      }
    }

    public GridControlEx Grid
    {
      get
      {
        return grdData;
      }
    }
    #endregion

    #region Functions

    public override void OnLocalizeStrings()
    {
      base.OnLocalizeStrings();
      Text = Strings["View.Title"];
      rbpChallenges.Text = Strings["RibbonPage.Challenge"];
      rbgChallenge.Text = Strings["RibbonGroup.Challenge"];
      rbgData.Text = Strings["RibbonGroup.Data"];
      rbgView.Text = Strings["RibbonGroup.View"];
      bmiAllProjects.Caption = Strings["Button.AllProjects"];
      bmiClone.Caption = Strings["Button.Clone"];
      bmiDelete.Caption = Strings["Button.Delete"];
      bmiEdit.Caption = Strings["Button.Edit"];
      bmiNew.Caption = Strings["Button.New"];
      bmiRefresh.Caption = Strings["Button.Refresh"];
      mnuContext.MenuCaption = Strings["Menu.Context"];
      colTimeLeft.Caption = Global.Fields["Challenge.TimeLeft"];
      colProject.Caption = Strings["Column.Project"];
    }

    protected override void OnLoadOptions()
    {
      base.OnLoadOptions();
      // The module's current flag is passed to ToBool as the default. Setting Down raises
      // DownChanged, which writes the value back into Module.AllProjects.
      bmiAllProjects.Down = Context.Options["ChallengesView.AllProjects", true].ToBool(Module.AllProjects);
    }

    protected override void OnSaveOptions()
    {
      base.OnSaveOptions();
      Context.Options["ChallengesView.AllProjects", true].Value = bmiAllProjects.Down;
      Context.Options.SaveChanges();
    }

    protected override void OnLoadLayout()
    {
      base.OnLoadLayout();
      ViewManager.SetupViews("ChallengesView.Grid", bmiViews, grvData, null);
    }

    protected override void OnSaveLayout()
    {
      base.OnSaveLayout();
    }

    protected override void OnSetupEditors()
    {
      base.OnSetupEditors();
      // The third argument is an index into imcStates, so the state icons follow that collection's
      // order. colState sorts by value, so the grid also orders rows by these enum values.
      repState.Items.Add(new ImageComboBoxItem(ChallengeState.NotStarted.ToLookupValue(), ChallengeState.NotStarted, 0));
      repState.Items.Add(new ImageComboBoxItem(ChallengeState.InProgress.ToLookupValue(), ChallengeState.InProgress, 1));
      repState.Items.Add(new ImageComboBoxItem(ChallengeState.Completed.ToLookupValue(), ChallengeState.Completed, 2));
      repState.Items.Add(new ImageComboBoxItem(ChallengeState.Failed.ToLookupValue(), ChallengeState.Failed, 3));
      Helpers.SetupLookupEdit(ref repCategory, typeof(ActivityCategory), 0);
      Helpers.SetupLookupEdit(ref repEvent, typeof(ActivityEvent), 0);
      Helpers.SetupLookupEdit(ref repType, typeof(ChallengeType), 0);
      Helpers.SetupLookupEdit(ref repPeriod, typeof(ChallengePeriod), 0);
      // colTimeLeft is bound to TimeLeft.TotalDays; this formatter adds the " days" suffix to that
      // number.
      colTimeLeft.DisplayFormat.Format = new SimpleFormater(0, " days");
      // Data is assigned before the saved layout is loaded, and SyncControls runs last so the
      // buttons match whichever row ends up focused.
      Module.AssignData();
      LayoutData.LoadState(null, "ChallengesView.Grid", grvData);
      SyncControls();
    }

    private void bmiNew_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
    {
      using(ChallengeItemView view = new ChallengeItemView(null, false))
        if(view.ShowDialog(this) == DialogResult.OK)
        {
          // The dialog's item lives in a nested session, so the parent-session object is what gets
          // updated, raised as changed and added to the module's list.
          Challenge c = (view.Item.Session as NestedUnitOfWork).GetParentObject<Challenge>(view.Item);
          c.UpdateCurrent();
          c.TriggerObjectChanged();
          Module.Data.Add(c);
          grvData.RefreshData();
        }
    }

    private void bmiEdit_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
    {
      EditItem(false);
    }
    
    /// <summary>
    /// With copy false the focused challenge is edited in place and only the grid is refreshed.
    /// With copy true the dialog returns a new object, which is added the same way bmiNew_ItemClick
    /// adds one.
    /// </summary>
    private void EditItem(bool copy)
    {
      Challenge c = grvData.GetFocusedRow() as Challenge;
      if(c != null)
        using(ChallengeItemView view = new ChallengeItemView(c, copy))
          if(view.ShowDialog(this) == DialogResult.OK)
          {
            if(copy)
            {
              Challenge c2 = (view.Item.Session as NestedUnitOfWork).GetParentObject<Challenge>(view.Item);
              c2.UpdateCurrent();
              c2.TriggerObjectChanged();
              Module.Data.Add(c2);
            }
            grvData.RefreshData();
          }
    }

    private void grvData_DoubleClick(object sender, EventArgs e)
    {
      // Opens the editor only for left-button double-clicks on data rows; group rows have negative
      // handles and are ignored.
      DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo ghi = grvData.CalcHitInfo((e as MouseEventArgs).Location);
      if(ghi.InRow && (ghi.RowHandle >= 0) && ((e as MouseEventArgs).Button == MouseButtons.Left))
        EditItem(false);
    }

    public void RefreshView()
    {
      grvData.RefreshData();
    }

    private void grvData_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
    {
      // Target, remaining and current values are formatted in the unit of the row's challenge
      // type. For example, a Time challenge with 2.5 is shown as "2.5 hours". Types not listed in
      // the switch keep the grid's default text.
      Challenge c = grvData.GetRow(e.RowHandle) as Challenge;
      if(c != null)
        if((e.Column == colTarget) || (e.Column == colRemaining) || (e.Column == colCurrent))
          switch(c.Type)
          {
            case ChallengeType.Time:
              e.DisplayText = string.Format("{0:N1} hours", e.CellValue); 
              break;
            case ChallengeType.Distance:
              e.DisplayText = string.Format(new DistanceFormatter(true), "{0}", e.CellValue); 
              break;
            case ChallengeType.ElevationGain:
              e.DisplayText = string.Format(new ElevationFormatter(true), "{0}", e.CellValue);
              break;
            case ChallengeType.EnergyBurned:
              e.DisplayText = string.Format(new EnergyFormatter(true), "{0}", e.CellValue); 
              break;
            case ChallengeType.Frequency:
              e.DisplayText = string.Format("{0:N0}", e.CellValue); 
              break;
          }
    }

    private void bmiDelete_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
    {
      if(XtraMessageBox.Show(this,"Are you sure you want to delete selected challenges?", "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
      {
        // Selected handles that don't resolve to a Challenge, such as group rows, are skipped;
        // Distinct keeps any object from being deleted twice.
        int[] rh = grvData.GetSelectedRows();
        List<Challenge> l = new List<Challenge>();
        foreach(int i in rh)
        {
          Challenge c = grvData.GetRow(i) as Challenge;
          if(c != null)
             l.Add(c);
        }
        foreach(Challenge c in l.Distinct())
          c.Delete();
      }
    }

    private void bmiRefresh_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
    {
      Module.Refresh(RefreshReason.SelfRefresh);
    }

    private void bmiCopy_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
    {
      EditItem(true);
    }

    private void grvData_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
    {
      SyncControls();
    }

    private void SyncControls()
    {
      Challenge c = grvData.GetFocusedRow() as Challenge;
      bool ss = grvData.SelectedRowsCount == 1;
      // Edit and clone need a focused challenge and exactly one selected row. Delete needs only a
      // focused challenge, because it acts on the whole selection.
      bmiClone.Enabled = bmiEdit.Enabled = (c == null) ? false : ss;
      bmiDelete.Enabled = !(c == null);
    }

    private void grvData_PopupMenuShowing(object sender, DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventArgs e)
    {
      if(e.MenuType == DevExpress.XtraGrid.Views.Grid.GridMenuType.Row)
      {
        // Replaces the grid's own row menu. The clicked row is focused first so that Edit and
        // Clone act on it.
        e.Allow = false;
        DevExpress.XtraGrid.Views.Grid.GridView view = (DevExpress.XtraGrid.Views.Grid.GridView)sender;
        DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo ghi = view.CalcHitInfo(e.Point);
        if(ghi.InRow && (ghi.RowHandle >= 0))
        {
          view.FocusedRowHandle = ghi.RowHandle;
          mnuContext.ShowPopup(grdData.PointToScreen(ghi.HitPoint));
        }
      }
    }
    #endregion

    #region Events
    #endregion

    private void bmiAllProjects_DownChanged(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
    {
      // The toggle changes the module right away. It is written to the stored options only when
      // OnSaveOptions runs.
      Module.AllProjects = bmiAllProjects.Down;
    }
  }
}
