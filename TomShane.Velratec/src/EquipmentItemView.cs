/*
 * Edits one equipment item in a dialog, keeping every change inside a nested unit of work opened
 * from the context session. The constructor loads all items and groups into that unit of work and
 * picks up either a nested copy of the given item or a new one. OnSetupEditors binds the editors
 * to the item's properties, fills the lookups from values already used by other items and checks
 * the item's groups. Apply, or closing with OK, turns the checked groups into link objects and
 * commits; any other close result rolls the unit of work back.
 */
namespace TomShane.Velratec
{
  using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Windows.Forms;
    using System.Drawing;
    using System.Linq.Expressions;
    using DevExpress.XtraEditors;
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Views.Grid;
    using DevExpress.XtraNavBar;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraPrinting;
    using DevExpress.XtraScheduler;
    using DevExpress.XtraCharts;
    using System.ComponentModel;
    using DevExpress.Utils;
    using DevExpress.Xpo;
    using DevExpress.Data.Filtering;
    using TomShane.Velratec.Model;
    using DevExpress.Xpo.DB;

  internal class EquipmentItemView : DialogView
  {

    #region Internal Members

    /// <summary>
    /// Returns the copy living in the nested unit of work (or the newly created item), not the
    /// object passed to the constructor.
    /// </summary>
    public EquipmentItem Item
    {
      get
      {
        return item;
      }
    }

    #endregion Internal Members

    #region Private Members

    protected override void OnLocalizeStrings()
    {
      base.OnLocalizeStrings();

      Text = Strings["View.Title"];
      Caption = Strings["View.Caption"];
      Description = Strings["View.Description"];
      txtImage.Properties.NullText = Strings["Text.NoImage"];
      btnBrowse.Text = Strings["Button.Browse"];
      btnClear.Text = Strings["Button.Clear"];
      lblBrand.Text = Strings["Label.Brand", ":"];
      lblCategory.Text = Strings["Label.Category", ":"];
      lblModel.Text = Strings["Label.Model", ":"];
      lblNotes.Text = Strings["Label.Notes", ":"];
      lblPrice.Text = Strings["Label.Price", ":"];
      lblPurchased.Text = Strings["Label.Purchased", ":"];
      lblRetired.Text = Strings["Label.Retired", ":"];
      lblStore.Text = Strings["Label.Store", ":"];
      lblType.Text = Strings["Label.Type", ":"];
      lblWeight.Text = Strings["Label.Weight", ":"];
    }

    protected override void OnSetupEditors()
    {
      pnlState.LockButtonVisible = true;

      // Outside editing the price shows as currency with two decimals; while editing it shows as a
      // plain number, so 12.5 edits as 12.50.
      txtPrice.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
      txtPrice.Properties.DisplayFormat.FormatString = "{0:C2}";

      txtPrice.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Custom;
      txtPrice.Properties.EditFormat.FormatString = "{0:N2}";

      // Only the up image depends on the warning flag; the down image is set to red in
      // InitializeComponent.
      if (!item.Warning)
      {
        pnlState.UpImage = Properties.Resources.StateGreen;
      }
      else
      {
        pnlState.UpImage = Properties.Resources.StateYellow;
      }

      BindData(item);
    }

    private void BindData(EquipmentItem item)
    {
      // The constructor always assigns an existing or new item, so this branch is taken whenever
      // BindData is called with that field.
      if (item != null)
      {
        // update state caption on property changed
        item.Changed += ItemPropertyChanged;

        txtModel.DataBindings.Add("EditValue", item, "Model");

        // setup brand lookup
        Helpers.SetupLookupEdit(
          ref txtBrand,
          items.Where(x => !string.IsNullOrEmpty(x.Brand)).Select(x => x.Brand).Distinct().ToList());

        txtBrand.DataBindings.Add("EditValue", item, "Brand");

        // setup type lookup
        Helpers.SetupLookupEdit(
          ref txtType,
          items.Where(x => !string.IsNullOrEmpty(x.Type)).Select(x => x.Type).Distinct().ToList());

        txtType.DataBindings.Add("EditValue", item, "Type");

        // setup category lookup
        Helpers.SetupCategoryLookupEdit(ref txtCategory);
        txtCategory.DataBindings.Add("EditValue", item, "Category");

        txtPurchased.DataBindings.Add("EditValue", item, "DatePurchased");
        txtRetired.DataBindings.Add("EditValue", item, "DateRetired");
        txtPrice.DataBindings.Add("EditValue", item, "Price");

        // setup store lookup
        Helpers.SetupLookupEdit(
          ref txtStore,
          items.Where(x => !string.IsNullOrEmpty(x.Store)).Select(x => x.Store).Distinct().ToList());

        txtStore.DataBindings.Add("EditValue", item, "Store");

        txtNotes.DataBindings.Add("EditValue", item, "Notes");
        // OnPropertyChanged writes Retired as soon as the button toggles rather than on
        // validation, so the change notification refreshes the caption at once.
        pnlState.CheckButton.DataBindings.Add("Checked", item, "Retired", false, DataSourceUpdateMode.OnPropertyChanged);

        txtImage.DataBindings.Add("EditValue", item, "Image");
        txtWeight.DataBindings.Add("EditValue", item, "Weight");
        
        UpdateStateCaption();
        LoadGroups();
      }
    }

    private void ItemPropertyChanged(object sender, ObjectChangeEventArgs e)
    {
      if (e.PropertyName == "Retired")
      {
        UpdateStateCaption();
      }
    }

    private void UpdateStateCaption()
    {
      // The localized label comes first and the state second, so label X with state Y reads "X
      // (Y)".
      pnlState.Caption = string.Format("{1} ({0})", item.State.ToLookupValue(), Strings["Panel.State"]);
    }

    private void LoadGroups()
    {
      // "This" makes each list value the group object itself, so FindItem and CheckedItems compare
      // EquipmentGroup instances from the same session.
      txtGroups.DataSource = groups;
      txtGroups.ValueMember = "This";
      txtGroups.DisplayMember = "Name";

      // load our links
      foreach (var link in item.EquipmentLinks)
      {
        // A link whose group is not in the list is skipped rather than failing.
        var idx = txtGroups.FindItem(link.EquipmentGroup);
        if (idx >= 0)
        {
          txtGroups.SetItemChecked(idx, true);
        }
      }
    }

    private void SaveGroups()
    {
      var col = txtGroups.CheckedItems;

      // Works over a copy so that deleting links does not alter the sequence being enumerated.
      item.EquipmentLinks.ToList().ForEach(x =>
        {
          // A link whose group is no longer checked is deleted, and the item is marked changed so
          // the removal counts as an edit.
          if (col.IndexOf(x.EquipmentGroup) < 0)
          {
            x.Delete();
            item.TriggerObjectChanged();
          }
        });

      foreach (EquipmentGroup group in col)
      {
        // Existing links are kept, so checking a group that already has a link creates no
        // duplicate.
        var link = item.EquipmentLinks.FirstOrDefault(x => x.EquipmentGroup == group);
        if (link == null)
        {
          // The new link is created in the same nested session, so it is committed or rolled back
          // together with the item.
          link = new EquipmentLink(session);
          link.EquipmentGroup = group;
          link.EquipmentItem = item;
          item.TriggerObjectChanged();
        }
      }
    }

    protected override void OnClosed(System.EventArgs e)
    {
      base.OnClosed(e);

      // OK saves; every other result, including closing through the window frame, discards the
      // session's pending changes.
      if (DialogResult == DialogResult.OK)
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
      // Links must be brought in line with the checked groups before the commit, or group edits
      // would be left out of it.
      SaveGroups();
      session.CommitChanges();
    }

    private void InitializeComponent()
    {
      components = new System.ComponentModel.Container();
      var resources = new System.ComponentModel.ComponentResourceManager(typeof(EquipmentItemView));
      panelControl1 = new DevExpress.XtraEditors.PanelControl();
      btnClear = new DevExpress.XtraEditors.SimpleButton();
      btnBrowse = new DevExpress.XtraEditors.SimpleButton();
      txtGroups = new DevExpress.XtraEditors.CheckedListBoxControl();
      txtImage = new DevExpress.XtraEditors.PictureEdit();
      txtWeight = new UnitsEdit();
      groupLine1 = new GroupLine();
      pnlState = new GroupLabel();
      txtNotes = new DevExpress.XtraEditors.MemoEdit();
      txtModel = new TextEditEx();
      txtRetired = new DevExpress.XtraEditors.DateEdit();
      txtPurchased = new DevExpress.XtraEditors.DateEdit();
      txtStore = new DevExpress.XtraEditors.ComboBoxEdit();
      txtType = new DevExpress.XtraEditors.ComboBoxEdit();
      txtBrand = new DevExpress.XtraEditors.ComboBoxEdit();
      lblRetired = new DevExpress.XtraEditors.LabelControl();
      txtPrice = new TextEditEx();
      lblPurchased = new DevExpress.XtraEditors.LabelControl();
      lblPrice = new DevExpress.XtraEditors.LabelControl();
      lblModel = new DevExpress.XtraEditors.LabelControl();
      lblWeight = new DevExpress.XtraEditors.LabelControl();
      lblType = new DevExpress.XtraEditors.LabelControl();
      lblCategory = new DevExpress.XtraEditors.LabelControl();
      lblBrand = new DevExpress.XtraEditors.LabelControl();
      lblStore = new DevExpress.XtraEditors.LabelControl();
      lblNotes = new DevExpress.XtraEditors.LabelControl();
      txtCategory = new DevExpress.XtraEditors.GridLookUpEdit();
      gridLookUpEdit1View = new DevExpress.XtraGrid.Views.Grid.GridView();
      imcSmall = new DevExpress.Utils.ImageCollection(components);
      imcStates = new DevExpress.Utils.ImageCollection(components);
      pnlClient = new DevExpress.XtraEditors.PanelControl();
      dlgOpenFile = new System.Windows.Forms.OpenFileDialog();
      ((System.ComponentModel.ISupportInitialize)(panelControl1)).BeginInit();
      panelControl1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(txtGroups)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(txtImage.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(txtWeight.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(txtNotes.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(txtModel.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(txtRetired.Properties.VistaTimeProperties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(txtRetired.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(txtPurchased.Properties.VistaTimeProperties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(txtPurchased.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(txtStore.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(txtType.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(txtBrand.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(txtPrice.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(txtCategory.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(gridLookUpEdit1View)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(imcSmall)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(imcStates)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(pnlClient)).BeginInit();
      pnlClient.SuspendLayout();
      SuspendLayout();
      // 
      // panelControl1
      // 
      panelControl1.Controls.Add(btnClear);
      panelControl1.Controls.Add(btnBrowse);
      panelControl1.Controls.Add(txtGroups);
      panelControl1.Controls.Add(txtImage);
      panelControl1.Controls.Add(txtWeight);
      panelControl1.Controls.Add(groupLine1);
      panelControl1.Controls.Add(pnlState);
      panelControl1.Controls.Add(txtNotes);
      panelControl1.Controls.Add(txtModel);
      panelControl1.Controls.Add(txtRetired);
      panelControl1.Controls.Add(txtPurchased);
      panelControl1.Controls.Add(txtStore);
      panelControl1.Controls.Add(txtType);
      panelControl1.Controls.Add(txtBrand);
      panelControl1.Controls.Add(lblRetired);
      panelControl1.Controls.Add(txtPrice);
      panelControl1.Controls.Add(lblPurchased);
      panelControl1.Controls.Add(lblPrice);
      panelControl1.Controls.Add(lblModel);
      panelControl1.Controls.Add(lblWeight);
      panelControl1.Controls.Add(lblType);
      panelControl1.Controls.Add(lblCategory);
      panelControl1.Controls.Add(lblBrand);
      panelControl1.Controls.Add(lblStore);
      panelControl1.Controls.Add(lblNotes);
      panelControl1.Controls.Add(txtCategory);
      panelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
      panelControl1.Location = new System.Drawing.Point(8, 0);
      panelControl1.Name = "panelControl1";
      panelControl1.Size = new System.Drawing.Size(689, 425);
      panelControl1.TabIndex = 0;
      // 
      // btnClear
      // 
      btnClear.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
      btnClear.Location = new System.Drawing.Point(600, 76);
      btnClear.Name = "btnClear";
      btnClear.Size = new System.Drawing.Size(72, 24);
      btnClear.TabIndex = 12;
      btnClear.Click += new System.EventHandler(btnClear_Click);
      // 
      // btnBrowse
      // 
      btnBrowse.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
      btnBrowse.Location = new System.Drawing.Point(600, 48);
      btnBrowse.Name = "btnBrowse";
      btnBrowse.Size = new System.Drawing.Size(73, 24);
      btnBrowse.TabIndex = 11;
      btnBrowse.Click += new System.EventHandler(btnBrowse_Click);
      // 
      // txtGroups
      // 
      txtGroups.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
      txtGroups.Location = new System.Drawing.Point(432, 224);
      txtGroups.Name = "txtGroups";
      txtGroups.Size = new System.Drawing.Size(240, 184);
      txtGroups.TabIndex = 13;
      // 
      // txtImage
      // 
      txtImage.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
      txtImage.Location = new System.Drawing.Point(432, 48);
      txtImage.Name = "txtImage";
      txtImage.Properties.AllowFocused = false;
      txtImage.Properties.PictureInterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
      txtImage.Properties.PictureStoreMode = DevExpress.XtraEditors.Controls.PictureStoreMode.Image;
      txtImage.Properties.ShowMenu = false;
      txtImage.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Squeeze;
      txtImage.Size = new System.Drawing.Size(160, 164);
      txtImage.TabIndex = 10;
      // 
      // txtWeight
      // 
      txtWeight.Location = new System.Drawing.Point(288, 144);
      txtWeight.Name = "txtWeight";
      txtWeight.Properties.EditFormat.FormatString = "{0:N2}";
      txtWeight.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Custom;
      txtWeight.Properties.FormatterType = FormatterType.Weight;
      txtWeight.Properties.UseBaseUnits = false;
      txtWeight.Size = new System.Drawing.Size(128, 20);
      txtWeight.TabIndex = 4;
      // 
      // groupLine1
      // 
      groupLine1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
      groupLine1.Location = new System.Drawing.Point(8, 168);
      groupLine1.Name = "groupLine1";
      groupLine1.Size = new System.Drawing.Size(417, 16);
      groupLine1.TabIndex = 11;
      groupLine1.TabStop = false;
      // 
      // pnlState
      // 
      pnlState.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
      pnlState.Caption = "";
      pnlState.DownImage = Properties.Resources.StateRed;
      pnlState.Location = new System.Drawing.Point(8, 16);
      pnlState.LockButtonVisible = true;
      pnlState.Name = "pnlState";
      pnlState.Size = new System.Drawing.Size(672, 20);
      pnlState.TabIndex = 23;
      pnlState.TabStop = false;
      pnlState.UpImage = Properties.Resources.StateGreen;
      // 
      // txtNotes
      // 
      txtNotes.Location = new System.Drawing.Point(88, 288);
      txtNotes.Name = "txtNotes";
      txtNotes.Size = new System.Drawing.Size(328, 120);
      txtNotes.TabIndex = 9;
      // 
      // txtModel
      // 
      txtModel.Location = new System.Drawing.Point(88, 48);
      txtModel.Name = "txtModel";
      txtModel.Properties.MaxLength = 64;
      txtModel.Size = new System.Drawing.Size(330, 20);
      txtModel.TabIndex = 0;
      // 
      // txtRetired
      // 
      txtRetired.EditValue = null;
      txtRetired.Location = new System.Drawing.Point(288, 256);
      txtRetired.Name = "txtRetired";
      txtRetired.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
        new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
      txtRetired.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
        new DevExpress.XtraEditors.Controls.EditorButton()});
      txtRetired.Size = new System.Drawing.Size(128, 20);
      txtRetired.TabIndex = 8;
      // 
      // txtPurchased
      // 
      txtPurchased.EditValue = null;
      txtPurchased.Location = new System.Drawing.Point(88, 192);
      txtPurchased.Name = "txtPurchased";
      txtPurchased.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
      txtPurchased.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
        new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
      txtPurchased.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
        new DevExpress.XtraEditors.Controls.EditorButton()});
      txtPurchased.Size = new System.Drawing.Size(128, 20);
      txtPurchased.TabIndex = 5;
      // 
      // txtStore
      // 
      txtStore.Location = new System.Drawing.Point(88, 224);
      txtStore.Name = "txtStore";
      txtStore.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
        new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
      txtStore.Properties.MaxLength = 64;
      txtStore.Size = new System.Drawing.Size(328, 20);
      txtStore.TabIndex = 7;
      // 
      // txtType
      // 
      txtType.Location = new System.Drawing.Point(288, 80);
      txtType.Name = "txtType";
      txtType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
        new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
      txtType.Properties.MaxLength = 32;
      txtType.Size = new System.Drawing.Size(128, 20);
      txtType.TabIndex = 2;
      // 
      // txtBrand
      // 
      txtBrand.Location = new System.Drawing.Point(88, 80);
      txtBrand.Name = "txtBrand";
      txtBrand.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
        new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
      txtBrand.Properties.MaxLength = 32;
      txtBrand.Size = new System.Drawing.Size(128, 20);
      txtBrand.TabIndex = 1;
      // 
      // lblRetired
      // 
      lblRetired.Location = new System.Drawing.Point(232, 260);
      lblRetired.Name = "lblRetired";
      lblRetired.Size = new System.Drawing.Size(4, 13);
      lblRetired.TabIndex = 12;
      lblRetired.Text = "-";
      // 
      // txtPrice
      // 
      txtPrice.Location = new System.Drawing.Point(288, 192);
      txtPrice.Name = "txtPrice";
      txtPrice.Properties.Mask.EditMask = "c";
      txtPrice.Properties.MaxLength = 16;
      txtPrice.Size = new System.Drawing.Size(128, 20);
      txtPrice.TabIndex = 6;
      // 
      // lblPurchased
      // 
      lblPurchased.Location = new System.Drawing.Point(16, 196);
      lblPurchased.Name = "lblPurchased";
      lblPurchased.Size = new System.Drawing.Size(4, 13);
      lblPurchased.TabIndex = 12;
      lblPurchased.Text = "-";
      // 
      // lblPrice
      // 
      lblPrice.Location = new System.Drawing.Point(232, 196);
      lblPrice.Name = "lblPrice";
      lblPrice.Size = new System.Drawing.Size(4, 13);
      lblPrice.TabIndex = 14;
      lblPrice.Text = "-";
      // 
      // lblModel
      // 
      lblModel.Location = new System.Drawing.Point(16, 52);
      lblModel.Name = "lblModel";
      lblModel.Size = new System.Drawing.Size(4, 13);
      lblModel.TabIndex = 1;
      lblModel.Text = "-";
      // 
      // lblWeight
      // 
      lblWeight.Location = new System.Drawing.Point(232, 148);
      lblWeight.Name = "lblWeight";
      lblWeight.Size = new System.Drawing.Size(4, 13);
      lblWeight.TabIndex = 9;
      lblWeight.Text = "-";
      // 
      // lblType
      // 
      lblType.Location = new System.Drawing.Point(232, 84);
      lblType.Name = "lblType";
      lblType.Size = new System.Drawing.Size(4, 13);
      lblType.TabIndex = 5;
      lblType.Text = "-";
      // 
      // lblCategory
      // 
      lblCategory.Location = new System.Drawing.Point(16, 116);
      lblCategory.Name = "lblCategory";
      lblCategory.Size = new System.Drawing.Size(4, 13);
      lblCategory.TabIndex = 7;
      lblCategory.Text = "-";
      // 
      // lblBrand
      // 
      lblBrand.Location = new System.Drawing.Point(16, 84);
      lblBrand.Name = "lblBrand";
      lblBrand.Size = new System.Drawing.Size(4, 13);
      lblBrand.TabIndex = 3;
      lblBrand.Text = "-";
      // 
      // lblStore
      // 
      lblStore.Location = new System.Drawing.Point(16, 224);
      lblStore.Name = "lblStore";
      lblStore.Size = new System.Drawing.Size(4, 13);
      lblStore.TabIndex = 16;
      lblStore.Text = "-";
      // 
      // lblNotes
      // 
      lblNotes.Location = new System.Drawing.Point(16, 288);
      lblNotes.Name = "lblNotes";
      lblNotes.Size = new System.Drawing.Size(4, 13);
      lblNotes.TabIndex = 20;
      lblNotes.Text = "-";
      // 
      // txtCategory
      // 
      txtCategory.Location = new System.Drawing.Point(88, 112);
      txtCategory.Name = "txtCategory";
      txtCategory.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
        new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
      txtCategory.Properties.NullText = " ";
      txtCategory.Properties.View = gridLookUpEdit1View;
      txtCategory.Size = new System.Drawing.Size(328, 20);
      txtCategory.TabIndex = 3;
      // 
      // gridLookUpEdit1View
      // 
      gridLookUpEdit1View.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
      gridLookUpEdit1View.Name = "gridLookUpEdit1View";
      gridLookUpEdit1View.OptionsSelection.EnableAppearanceFocusedCell = false;
      gridLookUpEdit1View.OptionsView.ShowGroupPanel = false;
      // 
      // imcSmall
      // 
      imcSmall.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imcSmall.ImageStream")));
      imcSmall.Images.SetKeyName(0, "Delete.png");
      imcSmall.Images.SetKeyName(1, "New.png");
      // 
      // imcStates
      // 
      imcStates.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imcStates.ImageStream")));
      imcStates.Images.SetKeyName(0, "Active.png");
      imcStates.Images.SetKeyName(1, "Expired.png");
      imcStates.Images.SetKeyName(2, "Retired.png");
      // 
      // pnlClient
      // 
      pnlClient.Appearance.BackColor = System.Drawing.Color.Transparent;
      pnlClient.Appearance.Options.UseBackColor = true;
      pnlClient.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      pnlClient.Controls.Add(panelControl1);
      pnlClient.Dock = System.Windows.Forms.DockStyle.Fill;
      pnlClient.Location = new System.Drawing.Point(0, 80);
      pnlClient.Name = "pnlClient";
      pnlClient.Padding = new System.Windows.Forms.Padding(8, 0, 8, 4);
      pnlClient.Size = new System.Drawing.Size(705, 429);
      pnlClient.TabIndex = 0;
      // 
      // dlgOpenFile
      // 
      dlgOpenFile.Filter = "All Files (*.*)|*.*";
      dlgOpenFile.FilterIndex = 0;
      // 
      // EquipmentItemView
      // 
      Appearance.BackColor = System.Drawing.Color.White;
      Appearance.Options.UseBackColor = true;
      AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      Caption = "";
      ClientSize = new System.Drawing.Size(705, 545);
      Controls.Add(pnlClient);
      Description = "";
      Name = "EquipmentItemView";
      Text = "";
      Controls.SetChildIndex(pnlClient, 0);
      ((System.ComponentModel.ISupportInitialize)(panelControl1)).EndInit();
      panelControl1.ResumeLayout(false);
      panelControl1.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(txtGroups)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(txtImage.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(txtWeight.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(txtNotes.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(txtModel.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(txtRetired.Properties.VistaTimeProperties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(txtRetired.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(txtPurchased.Properties.VistaTimeProperties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(txtPurchased.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(txtStore.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(txtType.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(txtBrand.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(txtPrice.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(txtCategory.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(gridLookUpEdit1View)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(imcSmall)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(imcStates)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(pnlClient)).EndInit();
      pnlClient.ResumeLayout(false);
      ResumeLayout(false);
    }

    #endregion Private Members

    #region Event Members

    private void btnClear_Click(object sender, EventArgs e)
    {
      txtImage.Image = null;
      txtImage.Focus();
    }

    private void btnBrowse_Click(object sender, EventArgs e)
    {
      if (dlgOpenFile.ShowDialog(this) == DialogResult.OK)
      {
        Image img;
        try
        {
          // GDI+ raises OutOfMemoryException for files that are not valid images; such a file is
          // ignored and the current picture stays.
          img = Image.FromFile(dlgOpenFile.FileName);
        }
        catch (OutOfMemoryException)
        {
          return;
        }

        var w = img.Width;
        var h = img.Height;

        // The longer side is scaled down to 128 while keeping the aspect ratio: 400x200 gives
        // ratio 0.32 and 128x64, and 100x300 gives ratio about 0.4267 and 42x128 after truncation.
        // Square images take this branch, and images with no side over 128 keep their size.
        if (img.Width > 128 && img.Width >= img.Height)
        {
          var ratio = 128 / (double)img.Width;

          w = 128;
          h = (int)(img.Height * ratio);
        }
        else if (img.Height > 128 && img.Height > img.Width)
        {
          var ratio = 128 / (double)img.Height;

          h = 128;
          w = (int)(img.Width * ratio);
        }

        txtImage.Image = Helpers.ResizeImage(img, w, h, false);
        txtImage.Focus();
      }
    }

    #endregion Event Members

    #region Private Fields

    /// <summary>
    /// Owns every object this view edits; the collections and the item all belong to it.
    /// </summary>
    private NestedUnitOfWork session;
    private XPCollection<EquipmentItem> items;
    private XPCollection<EquipmentGroup> groups;
    private EquipmentItem item;

    private System.ComponentModel.IContainer components;
    private DevExpress.XtraEditors.PanelControl pnlClient;
    private TextEditEx txtModel;
    private DevExpress.XtraEditors.LabelControl lblModel;
    private DevExpress.XtraEditors.DateEdit txtPurchased;
    private DevExpress.XtraEditors.ComboBoxEdit txtType;
    private DevExpress.XtraEditors.ComboBoxEdit txtBrand;
    private DevExpress.XtraEditors.LabelControl lblPurchased;
    private DevExpress.XtraEditors.LabelControl lblType;
    private DevExpress.XtraEditors.LabelControl lblBrand;
    private DevExpress.XtraEditors.MemoEdit txtNotes;
    private DevExpress.XtraEditors.ComboBoxEdit txtStore;
    private DevExpress.XtraEditors.LabelControl lblPrice;
    private DevExpress.XtraEditors.LabelControl lblStore;
    private TextEditEx txtPrice;
    private DevExpress.XtraEditors.LabelControl lblNotes;
    private GroupLabel pnlState;
    private DevExpress.XtraEditors.LabelControl lblCategory;
    private GroupLine groupLine1;
    private DevExpress.XtraEditors.LabelControl lblWeight;
    private DevExpress.XtraEditors.PanelControl panelControl1;
    private DevExpress.Utils.ImageCollection imcStates;
    private DevExpress.Utils.ImageCollection imcSmall;
    private DevExpress.XtraEditors.PictureEdit txtImage;
    private UnitsEdit txtWeight;
    private DevExpress.XtraEditors.SimpleButton btnBrowse;
    private DevExpress.XtraEditors.CheckedListBoxControl txtGroups;
    private DevExpress.XtraEditors.SimpleButton btnClear;
    private System.Windows.Forms.OpenFileDialog dlgOpenFile;
    private DevExpress.XtraEditors.DateEdit txtRetired;
    private DevExpress.XtraEditors.LabelControl lblRetired;
    private DevExpress.XtraEditors.GridLookUpEdit txtCategory;
    private DevExpress.XtraGrid.Views.Grid.GridView gridLookUpEdit1View;

    #endregion Private Fields

    #region Constructors & Destructors

    public EquipmentItemView(EquipmentItem item)
    {
      InitializeComponent();

      // Edits stay in this nested unit of work until ApplyChanges commits them or the dialog is
      // cancelled.
      session = ((Session)Context.Session).BeginNestedUnitOfWork();
      // InTransaction evaluation makes the collections include objects created or changed in this
      // session but not yet committed; null criteria loads all rows.
      items = new XPCollection<EquipmentItem>(PersistentCriteriaEvaluationBehavior.InTransaction, session, (CriteriaOperator)null);
      groups = new XPCollection<EquipmentGroup>(PersistentCriteriaEvaluationBehavior.InTransaction, session, (CriteriaOperator)null);

      var sorting = new DevExpress.Xpo.SortingCollection();
      // Groups whose Visible is true sort before hidden ones, then by name.
      sorting.Add(new SortProperty("Visible", DevExpress.Xpo.DB.SortingDirection.Descending));
      sorting.Add(new SortProperty("Name", DevExpress.Xpo.DB.SortingDirection.Ascending));
      groups.Sorting = sorting;

      // Without an item a new one is created in the session; it is saved only if the dialog
      // commits.
      this.item = item != null
        ? session.GetNestedObject<EquipmentItem>(item)
        : new EquipmentItem(session);

      txtImage.BackColor = Color.White;
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        // The collections are disposed before the session they were loaded from.
        if (items != null)
        {
          items.Dispose();
          items = null;
        }
        if (groups != null)
        {
          groups.Dispose();
          groups = null;
        }
        if (session != null)
        {
          session.Dispose();
          session = null;
        }
      }
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #endregion Constructors & Destructors
  }
}
