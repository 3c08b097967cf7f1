/*
 * Shows one activity's properties as rows of label and value, sorted into collapsible nav bar
 * groups with one group per category. Setting Activity calls RefreshFields, which finds the
 * activity's properties that carry a category attribute and passes each to SetupItem. SetupItem
 * converts the value to text, docks the row into its category panel and resizes that group. Four
 * button groups are laid over group headers while those headers are custom drawn, and they pick
 * the display units. Their state feeds GetConverter and is copied into the shared Context.Options
 * on change; it is loaded from options at construction and saved back when the control is
 * disposed.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Reflection;
using DevExpress.XtraEditors;
using DevExpress.XtraNavBar;
using DevExpress.XtraNavBar.ViewInfo;
using DevExpress.Utils;

namespace TomShane.Velratec
{
    /// <summary>
    /// Control for displaying an activity's properties in a categorized list.
    /// </summary>
    internal class PropertyList : UserControl
    {
        #region Members

        /// <summary>
        /// Lookup table for this control; it supplies both the group captions and the row labels,
        /// since SetupItem passes each label through it as a key.
        /// </summary>
        Localization strings = new Localization("PropertyList");
        /// <summary>
        /// Rows are fetched by a key of the form "Category.PropertyName", so a property shown both
        /// in its own group and in Overall uses two separate entries.
        /// </summary>
        PropertyItemList items = new PropertyItemList();
        /// <summary>
        /// Null means nothing is shown, and RefreshFields collapses every group.
        /// </summary>
        Model.Activity activity = null;

        /// <summary>
        /// The State of each button group is the units target handed to the matching converter and
        /// is stored under a PropertyList.*State option key; btnsPerformance serves both power and
        /// cadence.
        /// </summary>
        ButtonGroup btnsSpeed = new ButtonGroup(true, true);
        ButtonGroup btnsGradient = new ButtonGroup(false, false);
        ButtonGroup btnsHeartRate = new ButtonGroup(false, true);
        ButtonGroup btnsPerformance = new ButtonGroup(false, true);
        #endregion

        #region Designer Members

        private IContainer components;
        private NavBarControl navProperties;
        private NavBarGroup nbgOverall;
        private NavBarGroupControlContainer nbcOverall;
        private PanelControl nbpOverall;
        private NavBarGroupControlContainer nbcTime;
        private PanelControl nbpTime;
        private NavBarGroupControlContainer nbcSpeed;
        private PanelControl nbpSpeed;
        private NavBarGroupControlContainer nbcElevation;
        private PanelControl nbpElevation;
        private NavBarGroupControlContainer nbcHeartRate;
        private PanelControl nbpHeartRate;
        private NavBarGroupControlContainer nbcPerformance;
        private PanelControl nbpPerformance;
        private NavBarGroupControlContainer nbcTemperature;
        private PanelControl nbpTemperature;
        private NavBarGroup nbgTime;
        private NavBarGroup nbgSpeed;
        private NavBarGroup nbgElevation;
        private NavBarGroup nbgHeartRate;
        private NavBarGroup nbgPerformance;
        private NavBarGroup nbgTemperature;
        private ImageCollection imcSmall;
        private NavBarGroup nbgGradient;
        private NavBarGroupControlContainer nbcGradient;
        private PanelControl nbpGradient;

        #endregion

        #region Constructor

        /// <summary>
        /// InitializeComponent must run first, because LocalizeStrings and the button setup use the
        /// designer-created groups and nav bar; LoadButtonStates runs last, after every handler is
        /// attached.
        /// </summary>
        public PropertyList()
        {
            InitializeComponent();
            // Sets the group captions, which the designer leaves empty.
            LocalizeStrings();

            // speed
            btnsSpeed.Parent = navProperties;
            // Parenting to the nav bar lets the group float over a header; its position is set
            // later by navProperties_CustomDrawGroupCaption.
            btnsSpeed.StateChanged += ButtonGroupStateChanged;

            // gradient
            btnsGradient.Parent = navProperties;
            btnsGradient.StateChanged += ButtonGroupStateChanged;

            // heart rate
            btnsHeartRate.Parent = navProperties;
            btnsHeartRate.StateChanged += ButtonGroupStateChanged;

            // power
            btnsPerformance.Parent = navProperties;
            btnsPerformance.StateChanged += ButtonGroupStateChanged;

            // bold the group headers
            navProperties.Appearance.GroupHeader.Font = Helpers.BoldFont;

            // load saved button states
            LoadButtonStates();
        }

        #endregion

        #region Dispose

        /// <summary>
        /// Button states are saved only on the disposing path, and before the designer components
        /// are released.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // This writes to Context.Options and calls SaveChanges, so the unit choices persist
            // across sessions.
            if (disposing)
                SaveButtonStates();

            if (disposing && (components != null))
                components.Dispose();

            base.Dispose(disposing);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Loads button states from saved options.
        /// </summary>
        void LoadButtonStates()
        {
            // Each state is stored as the integer value of UnitsConverterTarget under the same key
            // that SaveButtonStates writes, so the two methods must keep their keys in step.
            btnsSpeed.SetState((UnitsConverterTarget)Context.Options["PropertyList.SpeedState", true].ToInt(0));
            btnsHeartRate.SetState((UnitsConverterTarget)Context.Options["PropertyList.HeartRateState", true].ToInt(0));
            btnsGradient.SetState((UnitsConverterTarget)Context.Options["PropertyList.GradientState", true].ToInt(0));
            btnsPerformance.SetState((UnitsConverterTarget)Context.Options["PropertyList.PerformanceState", true].ToInt(0));
        }

        /// <summary>
        /// Saves button states to options
        /// </summary>
        void SaveButtonStates()
        {
            // The enum is stored as an int, and LoadButtonStates casts it back the same way.
            Context.Options["PropertyList.SpeedState", true].Value = (int)btnsSpeed.State;
            Context.Options["PropertyList.HeartRateState", true].Value = (int)btnsHeartRate.State;
            Context.Options["PropertyList.GradientState", true].Value = (int)btnsGradient.State;
            Context.Options["PropertyList.PerformanceState", true].Value = (int)btnsPerformance.State;
            Context.Options.SaveChanges();
        }

        /// <summary>
        /// Localizes all displayed strings.
        /// </summary>
        void LocalizeStrings()
        {
            nbgOverall.Caption = strings["NavGroup.Overall"];
            nbgTime.Caption = strings["NavGroup.Time"];
            // Uses the same Pace/Speed choice that ButtonGroupStateChanged applies when the speed
            // buttons change.
            nbgSpeed.Caption = Context.Options.DisplayPace ? strings["NavGroup.Pace"] : strings["NavGroup.Speed"];
            nbgElevation.Caption = strings["NavGroup.Elevation"];
            nbgGradient.Caption = strings["NavGroup.Gradient"];
            nbgHeartRate.Caption = strings["NavGroup.HeartRate"];
            nbgPerformance.Caption = strings["NavGroup.Performance"];
            nbgTemperature.Caption = strings["NavGroup.Temperature"];
        }

        /// <summary>
        /// Assigns all labels and values.
        /// </summary>
        void RefreshFields()
        {
            // Batches the many row and height changes below into one nav bar update; EndUpdate at
            // the end closes it.
            navProperties.BeginUpdate();

            if (activity != null)
            {
                // get all properties that have the ActivityPropertyCategory attribute
                PropertyInfo[] infos = activity.GetType().GetProperties().Where(x => x.GetCustomAttributes(typeof(ActivityPropertyCategoryAttribute), false).Length > 0).ToArray();

                // add properties to lists
                for (int i = infos.Length - 1; i >= 0; --i)
                {
                    // get the category attribute
                    PropertyInfo info = infos[i];
                    // Index 0 is certain to exist, because infos holds only properties that carry
                    // this attribute; the loop runs from the last property down, and since rows
                    // dock to the top, each row added later sits above the earlier ones.
                    ActivityPropertyCategoryAttribute cat = info.GetCustomAttributes(typeof(ActivityPropertyCategoryAttribute), false)[0] as ActivityPropertyCategoryAttribute;

                    // get a label for the field
                    object[] displayNameInfo = info.GetCustomAttributes(typeof(LocalizableDisplayNameAttribute), false);
                    // Without a display-name attribute the property name plus a colon is the
                    // label, and it is still looked up through strings in SetupItem.
                    string label = info.Name + ":";
                    // Only the first LocalizableDisplayNameAttribute is used.
                    if (displayNameInfo != null && displayNameInfo.Length > 0)
                        label = (displayNameInfo[0] as LocalizableDisplayNameAttribute).DisplayName + ":";

                    // display the property in its respective section
                    SetupItem(info, cat.Category, label);

                    // set an overall category item
                    if (cat.Overall == true && cat.Category != ActivityPropertyCategory.Overall)
                        SetupItem(info, ActivityPropertyCategory.Overall, label);
                }
            }
            else
            {
                // if no activity then hide all groups
                nbgOverall.GroupClientHeight = 0;
                // A client height of zero hides each group's contents while leaving the group
                // headers in place.
                nbgPerformance.GroupClientHeight = nbgElevation.GroupClientHeight = nbgGradient.GroupClientHeight = nbgHeartRate.GroupClientHeight = 0;
                nbgSpeed.GroupClientHeight = nbgTemperature.GroupClientHeight = nbgTime.GroupClientHeight = 0;
            }

            navProperties.EndUpdate();
        }

        /// <summary>
        /// Assigns a label and value to the item PropertyItem control and then adds it to the given category panel.
        /// </summary>
        /// <param name="info">Information about the property.</param>
        /// <param name="category">The category the property will be added to.</param>
        /// <param name="label">The label for the field.</param>
        void SetupItem(PropertyInfo info, ActivityPropertyCategory category, string label)
        {
            // get correct panel control
            PanelControl pnl = nbpOverall;
            // Overall, and any category not listed here, keeps the default nbpOverall panel.
            switch (category)
            {
                case ActivityPropertyCategory.Time: pnl = nbpTime; break;
                case ActivityPropertyCategory.Speed: pnl = nbpSpeed; break;
                case ActivityPropertyCategory.Elevation: pnl = nbpElevation; break;
                case ActivityPropertyCategory.Gradient: pnl = nbpGradient; break;
                case ActivityPropertyCategory.HeartRate: pnl = nbpHeartRate; break;
                case ActivityPropertyCategory.Temperature: pnl = nbpTemperature; break;
                case ActivityPropertyCategory.Performance: pnl = nbpPerformance; break;
            }

            // get the value
            object value = info.GetValue(activity, null);
            // get name of property
            string name = category.ToString() + "." + info.Name;
            // get item
            PropertyItem item = items[name];
            // set label
            item.Label = strings[label];
            // set value
            item.Value = GetConverter(info).ConvertTo(value, typeof(string));

            // setup item
            item.Dock = DockStyle.Top;
            // This 20-pixel row height must match the 20 used in the group height formula below,
            // or rows would be clipped or leave gaps.
            item.Height = 20;

            // add to pane
            item.Parent = pnl;
            // The group's client height is set to the panel's child count times 20, plus 24; three
            // rows, for example, give 3 * 20 + 24 = 84 pixels.
            item.Visible = true;

            // resize owner group
            ((pnl.Parent as NavBarGroupControlContainer).OwnerGroup as NavBarGroup).GroupClientHeight = (pnl.Controls.Count) * 20 + 24;
        }

        /// <summary>
        /// Returns the correct TypeConverter for the given property. The class's default converter is used if an attribute to specify
        /// the converter type could not be found.
        /// </summary>
        /// <param name="info">The PropertyInfo for the property in question.</param>
        /// <returns>Type converter.</returns>
        TypeConverter GetConverter(PropertyInfo info)
        {
            // Stays null when the property has no TypeConverterAttribute, which selects the
            // fallback in the return.
            TypeConverter converter = null;

            // try to find converter attribute
            object[] attributes = info.GetCustomAttributes(typeof(TypeConverterAttribute), false);
            // ConverterTypeName is a type name string, so Type.GetType resolves it before the type
            // is compared. Unit-aware converters get their button group's current State as a
            // constructor argument, so the values follow the selected units. Cadence shares the
            // performance state, and any other converter type is built with no arguments. The
            // fallback asks TypeDescriptor for the converter of info.DeclaringType, the class that
            // declares the property, not the property's own type.
            if (attributes.Length > 0)
            {
                // found converter attribute, get the correct type
                Type converterType = Type.GetType((attributes[0] as TypeConverterAttribute).ConverterTypeName);

                // create converter
                if (converterType == typeof(SpeedConverter))
                    converter = (TypeConverter)Activator.CreateInstance(converterType, btnsSpeed.State);
                else if (converterType == typeof(GradientConverter))
                    converter = (TypeConverter)Activator.CreateInstance(converterType, btnsGradient.State);
                else if (converterType == typeof(HeartRateConverter))
                    converter = (TypeConverter)Activator.CreateInstance(converterType, btnsHeartRate.State);
                else if (converterType == typeof(PowerConverter))
                    converter = (TypeConverter)Activator.CreateInstance(converterType, btnsPerformance.State);
                else if (converterType == typeof(CadenceConverter))
                    converter = (TypeConverter)Activator.CreateInstance(converterType, btnsPerformance.State);
                else
                    converter = (TypeConverter)Activator.CreateInstance(converterType);
            }
            // return converter or if none found default converter
            return converter != null ? converter : TypeDescriptor.GetConverter(info.DeclaringType);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the current activity to be displayed.
        /// </summary>
        public virtual Model.Activity Activity 
        { 
            get 
            { 
                return activity; 
            } 
            set 
            { 
                // Assigning the instance already shown does nothing; Refresh re-renders the
                // current activity.
                if (activity != value) 
                { 
                    activity = value; 
                    // The new activity is shown at once through reflection over its tagged
                    // properties.
                    RefreshFields();
                } 
            } 
        }

        /// <summary>
        /// Gets the overall property group.
        /// </summary>
        public virtual NavBarGroup OverallGroup { get { return nbgOverall; } }

        /// <summary>
        /// Gets the speed property group.
        /// </summary>
        public virtual NavBarGroup SpeedGroup { get { return nbgSpeed; } }

        /// <summary>
        /// Gets the elevation property group.
        /// </summary>
        public virtual NavBarGroup ElevationGroup { get { return nbgElevation; } }

        /// <summary>
        /// Gets the gradient property group.
        /// </summary>
        public virtual NavBarGroup GradientGroup { get { return nbgGradient; } }

        /// <summary>
        /// Gets the time property group.
        /// </summary>
        public virtual NavBarGroup TimeGroup { get { return nbgTime; } }

        /// <summary>
        /// Gets the heart rate property group.
        /// </summary>
        public virtual NavBarGroup HeartRateGroup { get { return nbgHeartRate; } }

        /// <summary>
        /// Gets the performance property group.
        /// </summary>
        public virtual NavBarGroup PerformanceGroup { get { return nbgPerformance; } }

        /// <summary>
        /// Gets the temperature property group.
        /// </summary>
        public virtual NavBarGroup TemperatureGroup { get { return nbgTemperature; } }


        #endregion

        #region Events

        /// <summary>
        /// Refreshes all displayed labels.
        /// </summary>
        public override void Refresh()
        {
            // BeginInvoke queues the work on the control's UI thread and returns at once, so the
            // labels are not yet updated when Refresh returns; the control's window handle must
            // already exist. The outer BeginUpdate/EndUpdate pair wraps both localization and
            // RefreshFields, which has its own inner pair, into a single repaint.
            this.BeginInvoke(new MethodInvoker(() => 
            {
                base.Refresh();
                navProperties.BeginUpdate();
                LocalizeStrings();
                RefreshFields();
                navProperties.EndUpdate();
            }));
        }

        /// <summary>
        /// Custom draws the group headers so we can display additional buttons for changing units.
        /// </summary>
        private void navProperties_CustomDrawGroupCaption(object sender, CustomDrawNavBarElementEventArgs e)
        {
            // get data
            NavGroupInfoArgs nav = e.ObjectInfo as NavGroupInfoArgs;
            
            // speed
            if (nav.Group == nbgSpeed)
            {
                // Each unit-aware group is placed again on every header draw, so it follows the
                // header when the nav bar scrolls or resizes; other headers get no buttons.
                SetupButtonGroup(btnsSpeed, nav.ButtonBounds);
            }
            // gradient
            else if (nav.Group == nbgGradient)
            {
                SetupButtonGroup(btnsGradient, nav.ButtonBounds);
            }
            // heart rate
            else if (nav.Group == nbgHeartRate)
            {
                SetupButtonGroup(btnsHeartRate, nav.ButtonBounds);
            }
            // power
            else if (nav.Group == nbgPerformance)
            {
                SetupButtonGroup(btnsPerformance, nav.ButtonBounds);
            }
        }

        /// <summary>
        /// Assigns the correct property values to the given button group.
        /// </summary>
        /// <param name="grp">The group to setup.</param>
        /// <param name="bounds">Bounding rectangle of what the group should overlay.</param>
        void SetupButtonGroup(ButtonGroup grp, Rectangle bounds)
        {
            // The group sits just left of the header's own button area, inset 2 pixels from the
            // top and 3 in height; with ButtonBounds.Left at 240 and a group width of 60, Left
            // becomes 180.
            grp.Top = bounds.Top + 2;
            grp.Height = bounds.Height - 3;
            grp.Left = bounds.Left - grp.Width;
            grp.Visible = true;
        }

        /// <summary>
        /// Updates the unit converter preferences when a group button is changed.
        /// </summary>
        void ButtonGroupStateChanged(object sender, EventArgs e)
        {
            // The sender is compared by reference with the four fields to find which category
            // changed.
            ButtonGroup grp = sender as ButtonGroup;
            // heart rate
            if (grp == btnsHeartRate)
            {
                // Base maps to Bpm and Percent to Hrr; any other state maps to Zone.
                if (grp.State == UnitsConverterTarget.Base) 
                    Context.Options.HeartRateUnits = HeartRateUnits.Bpm;
                else if (grp.State == UnitsConverterTarget.Percent) 
                    Context.Options.HeartRateUnits = HeartRateUnits.Hrr;
                else
                    Context.Options.HeartRateUnits = HeartRateUnits.Zone;
            }
            // gradient
            else if (grp == btnsGradient)
            {
                // Base and Percent both map to Pct; any other state maps to Zone.
                if (grp.State == UnitsConverterTarget.Base) 
                    Context.Options.GradientUnits = GradientUnits.Pct;
                else if (grp.State == UnitsConverterTarget.Percent) 
                    Context.Options.GradientUnits = GradientUnits.Pct;
                else 
                    Context.Options.GradientUnits = GradientUnits.Zone;
            }
            // power
            else if (grp == btnsPerformance)
            {
                // Cadence has only Rpm and Zone here, so it stays at Rpm for both Base and Percent
                // and turns to Zone only in the last case.
                if (grp.State == UnitsConverterTarget.Base)
                {
                    Context.Options.PowerUnits = PowerUnits.W;
                    Context.Options.CadenceUnits = CadenceUnits.Rpm;
                }
                else if (grp.State == UnitsConverterTarget.Percent)
                {
                    Context.Options.PowerUnits = PowerUnits.Ftp;
                    Context.Options.CadenceUnits = CadenceUnits.Rpm;
                }
                else
                {
                    Context.Options.PowerUnits = PowerUnits.Zone;
                    Context.Options.CadenceUnits = CadenceUnits.Zone;
                }
            }
            // speed
            else if (grp == btnsSpeed)
            {
                // Base and Extra both restore SpeedUnitsEx and differ only in DisplayPace; Zone
                // leaves DisplayPace as it was, and any other state changes no option.
                if (grp.State == UnitsConverterTarget.Base)
                {
                    Context.Options.SpeedUnits = Context.Options.SpeedUnitsEx;
                    Context.Options.DisplayPace = false;
                }                
                else if (grp.State == UnitsConverterTarget.Extra)
                {
                    Context.Options.SpeedUnits = Context.Options.SpeedUnitsEx;
                    Context.Options.DisplayPace = true;
                }
                else if (grp.State == UnitsConverterTarget.Zone)
                    Context.Options.SpeedUnits = SpeedUnits.Zone;
                // The caption follows DisplayPace at once, without waiting for a full Refresh.
                nbgSpeed.Caption = Context.Options.DisplayPace ? strings["NavGroup.Pace"] : strings["NavGroup.Speed"];
            }

            // Rows are rebuilt first with converters built from the new state, then the main
            // module's grids and documents are refreshed when a main module exists.
            RefreshFields();
            if (Context.MainModule != null)
            {
                Context.MainModule.View.RefreshGrids();
                Context.MainModule.View.RefreshDocuments(DocumentTypes.All, RefreshReason.Options, false);
            }
        }

        /// <summary>
        /// Call before editing multiple properties (improves performance)
        /// </summary>
        public void BeginUpdate()
        {
            // Must be paired with EndUpdate, since the nav bar stays in update mode until then.
            navProperties.BeginUpdate();
        }

        /// <summary>
        /// Call after editing a group of properties (improves performance)
        /// </summary>
        public void EndUpdate()
        {
            // Closes a BeginUpdate started by the caller.
            navProperties.EndUpdate();
        }

        #endregion

        #region Designer

        /// <summary>
        /// Every group starts with an empty caption and a client height of zero; LocalizeStrings
        /// and SetupItem fill them at run time. Each SmallImageIndex refers to the imcSmall image
        /// at that index, whose key names are set below.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(PropertyList));
            this.navProperties = new NavBarControl();
            this.nbgOverall = new NavBarGroup();
            this.nbcOverall = new NavBarGroupControlContainer();
            this.nbpOverall = new PanelControl();
            this.nbcTime = new NavBarGroupControlContainer();
            this.nbpTime = new PanelControl();
            this.nbcSpeed = new NavBarGroupControlContainer();
            this.nbpSpeed = new PanelControl();
            this.nbcElevation = new NavBarGroupControlContainer();
            this.nbpElevation = new PanelControl();
            this.nbcHeartRate = new NavBarGroupControlContainer();
            this.nbpHeartRate = new PanelControl();
            this.nbcPerformance = new NavBarGroupControlContainer();
            this.nbpPerformance = new PanelControl();
            this.nbcTemperature = new NavBarGroupControlContainer();
            this.nbpTemperature = new PanelControl();
            this.nbcGradient = new NavBarGroupControlContainer();
            this.nbpGradient = new PanelControl();
            this.nbgTime = new NavBarGroup();
            this.nbgSpeed = new NavBarGroup();
            this.nbgElevation = new NavBarGroup();
            this.nbgGradient = new NavBarGroup();
            this.nbgHeartRate = new NavBarGroup();
            this.nbgPerformance = new NavBarGroup();
            this.nbgTemperature = new NavBarGroup();
            this.imcSmall = new ImageCollection(this.components);
            ((ISupportInitialize)(this.navProperties)).BeginInit();
            this.navProperties.SuspendLayout();
            this.nbcOverall.SuspendLayout();
            ((ISupportInitialize)(this.nbpOverall)).BeginInit();
            this.nbcTime.SuspendLayout();
            ((ISupportInitialize)(this.nbpTime)).BeginInit();
            this.nbcSpeed.SuspendLayout();
            ((ISupportInitialize)(this.nbpSpeed)).BeginInit();
            this.nbcElevation.SuspendLayout();
            ((ISupportInitialize)(this.nbpElevation)).BeginInit();
            this.nbcHeartRate.SuspendLayout();
            ((ISupportInitialize)(this.nbpHeartRate)).BeginInit();
            this.nbcPerformance.SuspendLayout();
            ((ISupportInitialize)(this.nbpPerformance)).BeginInit();
            this.nbcTemperature.SuspendLayout();
            ((ISupportInitialize)(this.nbpTemperature)).BeginInit();
            this.nbcGradient.SuspendLayout();
            ((ISupportInitialize)(this.nbpGradient)).BeginInit();
            ((ISupportInitialize)(this.imcSmall)).BeginInit();
            this.SuspendLayout();
            // 
            // navProperties
            // 
            this.navProperties.ActiveGroup = this.nbgOverall;
            this.navProperties.AllowSelectedLink = true;
            this.navProperties.Controls.Add(this.nbcOverall);
            this.navProperties.Controls.Add(this.nbcTime);
            this.navProperties.Controls.Add(this.nbcSpeed);
            this.navProperties.Controls.Add(this.nbcElevation);
            this.navProperties.Controls.Add(this.nbcHeartRate);
            this.navProperties.Controls.Add(this.nbcPerformance);
            this.navProperties.Controls.Add(this.nbcTemperature);
            this.navProperties.Controls.Add(this.nbcGradient);
            this.navProperties.Dock = DockStyle.Fill;
            this.navProperties.Groups.AddRange(new NavBarGroup[] {
                this.nbgOverall,
                this.nbgTime,
                this.nbgSpeed,
                this.nbgElevation,
                this.nbgGradient,
                this.nbgHeartRate,
                this.nbgPerformance,
                this.nbgTemperature});
            this.navProperties.Location = new Point(0, 0);
            this.navProperties.Name = "navProperties";
            this.navProperties.OptionsNavPane.ExpandedWidth = 264;
            this.navProperties.Size = new Size(264, 334);
            this.navProperties.SkinExplorerBarViewScrollStyle = SkinExplorerBarViewScrollStyle.ScrollBar;
            this.navProperties.SmallImages = this.imcSmall;
            this.navProperties.TabIndex = 1;
            this.navProperties.Text = "Navigation";
            this.navProperties.CustomDrawGroupCaption += new CustomDrawNavBarElementEventHandler(this.navProperties_CustomDrawGroupCaption);
            // 
            // nbgOverall
            // 
            this.nbgOverall.Caption = "";
            this.nbgOverall.ControlContainer = this.nbcOverall;
            this.nbgOverall.GroupClientHeight = 0;
            this.nbgOverall.GroupStyle = NavBarGroupStyle.ControlContainer;
            this.nbgOverall.Name = "nbgOverall";
            this.nbgOverall.SmallImageIndex = 0;
            // 
            // nbcOverall
            // 
            this.nbcOverall.Controls.Add(this.nbpOverall);
            this.nbcOverall.Name = "nbcOverall";
            this.nbcOverall.Padding = new Padding(0, 2, 0, 0);
            this.nbcOverall.Size = new Size(249, 20);
            this.nbcOverall.TabIndex = 0;
            // 
            // nbpOverall
            // 
            this.nbpOverall.Dock = DockStyle.Fill;
            this.nbpOverall.Location = new Point(0, 2);
            this.nbpOverall.Name = "nbpOverall";
            this.nbpOverall.Padding = new Padding(16, 4, 8, 0);
            this.nbpOverall.Size = new Size(249, 18);
            this.nbpOverall.TabIndex = 0;
            // 
            // nbcTime
            // 
            this.nbcTime.Controls.Add(this.nbpTime);
            this.nbcTime.Name = "nbcTime";
            this.nbcTime.Padding = new Padding(0, 2, 0, 0);
            this.nbcTime.Size = new Size(249, 20);
            this.nbcTime.TabIndex = 1;
            // 
            // nbpTime
            // 
            this.nbpTime.Dock = DockStyle.Fill;
            this.nbpTime.Location = new Point(0, 2);
            this.nbpTime.Name = "nbpTime";
            this.nbpTime.Padding = new Padding(16, 4, 8, 0);
            this.nbpTime.Size = new Size(249, 18);
            this.nbpTime.TabIndex = 1;
            // 
            // nbcSpeed
            // 
            this.nbcSpeed.Controls.Add(this.nbpSpeed);
            this.nbcSpeed.Name = "nbcSpeed";
            this.nbcSpeed.Padding = new Padding(0, 2, 0, 0);
            this.nbcSpeed.Size = new Size(249, 20);
            this.nbcSpeed.TabIndex = 2;
            // 
            // nbpSpeed
            // 
            this.nbpSpeed.Dock = DockStyle.Fill;
            this.nbpSpeed.Location = new Point(0, 2);
            this.nbpSpeed.Name = "nbpSpeed";
            this.nbpSpeed.Padding = new Padding(16, 4, 8, 0);
            this.nbpSpeed.Size = new Size(249, 18);
            this.nbpSpeed.TabIndex = 2;
            // 
            // nbcElevation
            // 
            this.nbcElevation.Controls.Add(this.nbpElevation);
            this.nbcElevation.Name = "nbcElevation";
            this.nbcElevation.Padding = new Padding(0, 2, 0, 0);
            this.nbcElevation.Size = new Size(249, 20);
            this.nbcElevation.TabIndex = 3;
            // 
            // nbpElevation
            // 
            this.nbpElevation.Dock = DockStyle.Fill;
            this.nbpElevation.Location = new Point(0, 2);
            this.nbpElevation.Name = "nbpElevation";
            this.nbpElevation.Padding = new Padding(16, 4, 8, 0);
            this.nbpElevation.Size = new Size(249, 18);
            this.nbpElevation.TabIndex = 3;
            // 
            // nbcHeartRate
            // 
            this.nbcHeartRate.Controls.Add(this.nbpHeartRate);
            this.nbcHeartRate.Name = "nbcHeartRate";
            this.nbcHeartRate.Padding = new Padding(0, 2, 0, 0);
            this.nbcHeartRate.Size = new Size(249, 20);
            this.nbcHeartRate.TabIndex = 4;
            // 
            // nbpHeartRate
            // 
            this.nbpHeartRate.Dock = DockStyle.Fill;
            this.nbpHeartRate.Location = new Point(0, 2);
            this.nbpHeartRate.Name = "nbpHeartRate";
            this.nbpHeartRate.Padding = new Padding(16, 4, 8, 0);
            this.nbpHeartRate.Size = new Size(249, 18);
            this.nbpHeartRate.TabIndex = 3;
            // 
            // nbcPerformance
            // 
            this.nbcPerformance.Controls.Add(this.nbpPerformance);
            this.nbcPerformance.Name = "nbcPerformance";
            this.nbcPerformance.Padding = new Padding(0, 2, 0, 0);
            this.nbcPerformance.Size = new Size(249, 20);
            this.nbcPerformance.TabIndex = 5;
            // 
            // nbpPerformance
            // 
            this.nbpPerformance.Dock = DockStyle.Fill;
            this.nbpPerformance.Location = new Point(0, 2);
            this.nbpPerformance.Name = "nbpPerformance";
            this.nbpPerformance.Padding = new Padding(16, 4, 8, 0);
            this.nbpPerformance.Size = new Size(249, 18);
            this.nbpPerformance.TabIndex = 3;
            // 
            // nbcTemperature
            // 
            this.nbcTemperature.Controls.Add(this.nbpTemperature);
            this.nbcTemperature.Name = "nbcTemperature";
            this.nbcTemperature.Padding = new Padding(0, 2, 0, 0);
            this.nbcTemperature.Size = new Size(249, 20);
            this.nbcTemperature.TabIndex = 7;
            // 
            // nbpTemperature
            // 
            this.nbpTemperature.Dock = DockStyle.Fill;
            this.nbpTemperature.Location = new Point(0, 2);
            this.nbpTemperature.Name = "nbpTemperature";
            this.nbpTemperature.Padding = new Padding(16, 4, 8, 0);
            this.nbpTemperature.Size = new Size(249, 18);
            this.nbpTemperature.TabIndex = 3;
            // 
            // nbcGradient
            // 
            this.nbcGradient.Controls.Add(this.nbpGradient);
            this.nbcGradient.Name = "nbcGradient";
            this.nbcGradient.Padding = new Padding(0, 2, 0, 0);
            this.nbcGradient.Size = new Size(249, 20);
            this.nbcGradient.TabIndex = 9;
            // 
            // nbpGradient
            // 
            this.nbpGradient.Dock = DockStyle.Fill;
            this.nbpGradient.Location = new Point(0, 2);
            this.nbpGradient.Name = "nbpGradient";
            this.nbpGradient.Padding = new Padding(16, 4, 8, 0);
            this.nbpGradient.Size = new Size(249, 18);
            this.nbpGradient.TabIndex = 4;
            // 
            // nbgTime
            // 
            this.nbgTime.Caption = "";
            this.nbgTime.ControlContainer = this.nbcTime;
            this.nbgTime.GroupClientHeight = 0;
            this.nbgTime.GroupStyle = NavBarGroupStyle.ControlContainer;
            this.nbgTime.Name = "nbgTime";
            this.nbgTime.SmallImageIndex = 1;
            // 
            // nbgSpeed
            // 
            this.nbgSpeed.Caption = "";
            this.nbgSpeed.ControlContainer = this.nbcSpeed;
            this.nbgSpeed.GroupClientHeight = 0;
            this.nbgSpeed.GroupStyle = NavBarGroupStyle.ControlContainer;
            this.nbgSpeed.Name = "nbgSpeed";
            this.nbgSpeed.SmallImageIndex = 2;
            // 
            // nbgElevation
            // 
            this.nbgElevation.Caption = "";
            this.nbgElevation.ControlContainer = this.nbcElevation;
            this.nbgElevation.GroupClientHeight = 0;
            this.nbgElevation.GroupStyle = NavBarGroupStyle.ControlContainer;
            this.nbgElevation.Name = "nbgElevation";
            this.nbgElevation.SmallImageIndex = 3;
            // 
            // nbgGradient
            // 
            this.nbgGradient.Caption = "";
            this.nbgGradient.ControlContainer = this.nbcGradient;
            this.nbgGradient.GroupClientHeight = 0;
            this.nbgGradient.GroupStyle = NavBarGroupStyle.ControlContainer;
            this.nbgGradient.Name = "nbgGradient";
            this.nbgGradient.SmallImageIndex = 7;
            // 
            // nbgHeartRate
            // 
            this.nbgHeartRate.Caption = "";
            this.nbgHeartRate.ControlContainer = this.nbcHeartRate;
            this.nbgHeartRate.GroupClientHeight = 0;
            this.nbgHeartRate.GroupStyle = NavBarGroupStyle.ControlContainer;
            this.nbgHeartRate.Name = "nbgHeartRate";
            this.nbgHeartRate.SmallImageIndex = 4;
            // 
            // nbgPerformance
            // 
            this.nbgPerformance.Caption = "";
            this.nbgPerformance.ControlContainer = this.nbcPerformance;
            this.nbgPerformance.GroupClientHeight = 0;
            this.nbgPerformance.GroupStyle = NavBarGroupStyle.ControlContainer;
            this.nbgPerformance.Name = "nbgPerformance";
            this.nbgPerformance.SmallImageIndex = 6;
            // 
            // nbgTemperature
            // 
            this.nbgTemperature.Caption = "";
            this.nbgTemperature.ControlContainer = this.nbcTemperature;
            this.nbgTemperature.GroupClientHeight = 0;
            this.nbgTemperature.GroupStyle = NavBarGroupStyle.ControlContainer;
            this.nbgTemperature.Name = "nbgTemperature";
            this.nbgTemperature.SmallImageIndex = 5;
            // 
            // imcSmall
            // 
            this.imcSmall.ImageStream = ((ImageCollectionStreamer)(resources.GetObject("imcSmall.ImageStream")));
            this.imcSmall.Images.SetKeyName(0, "Overall.png");
            this.imcSmall.Images.SetKeyName(1, "Time.png");
            this.imcSmall.Images.SetKeyName(2, "Speed.png");
            this.imcSmall.Images.SetKeyName(3, "Elevation.png");
            this.imcSmall.Images.SetKeyName(4, "HeartRate.png");
            this.imcSmall.Images.SetKeyName(5, "Temperature.png");
            this.imcSmall.Images.SetKeyName(6, "Performance.png");
            this.imcSmall.Images.SetKeyName(7, "Gradient.png");
            // 
            // PropertyList
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.navProperties);
            this.DoubleBuffered = true;
            this.Name = "PropertyList";
            this.Size = new Size(264, 334);
            ((ISupportInitialize)(this.navProperties)).EndInit();
            this.navProperties.ResumeLayout(false);
            this.nbcOverall.ResumeLayout(false);
            ((ISupportInitialize)(this.nbpOverall)).EndInit();
            this.nbcTime.ResumeLayout(false);
            ((ISupportInitialize)(this.nbpTime)).EndInit();
            this.nbcSpeed.ResumeLayout(false);
            ((ISupportInitialize)(this.nbpSpeed)).EndInit();
            this.nbcElevation.ResumeLayout(false);
            ((ISupportInitialize)(this.nbpElevation)).EndInit();
            this.nbcHeartRate.ResumeLayout(false);
            ((ISupportInitialize)(this.nbpHeartRate)).EndInit();
            this.nbcPerformance.ResumeLayout(false);
            ((ISupportInitialize)(this.nbpPerformance)).EndInit();
            this.nbcTemperature.ResumeLayout(false);
            ((ISupportInitialize)(this.nbpTemperature)).EndInit();
            this.nbcGradient.ResumeLayout(false);
            ((ISupportInitialize)(this.nbpGradient)).EndInit();
            ((ISupportInitialize)(this.imcSmall)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
