/*
 * Shows the document's activities side by side in a vertical grid, one record per activity and one
 * row per tagged Activity property. The row layout is built once when the module is constructed:
 * first a fixed name row, then one category row per ActivityPropertyCategory value, then an editor
 * row for each Activity property that carries ActivityPropertyCategoryAttribute. Each editor row
 * gets a format provider chosen from the property's TypeConverterAttribute. Adding or removing an
 * activity, or a refresh, only rebinds and reloads the data and leaves the rows in place.
 */
using System;
using System.Linq;
using TomShane.Velratec.Model;
using DevExpress.XtraBars;
using System.Reflection;
using System.ComponentModel;
using DevExpress.XtraVerticalGrid.Rows;
using DevExpress.XtraVerticalGrid;
using DevExpress.Utils;

namespace TomShane.Velratec
{
    internal class ComparisonModule : ActivityDocumentModule
    {
        /// <summary>
        /// Yields null when base.View holds something other than a ComparisonView.
        /// </summary>
        public ComparisonView View { get { return base.View as ComparisonView; } }

        public ComparisonModule()
        {
            this.ImageIndex = 8;
            // SetupRows reads View.ActivitiesGrid, so View must already hold a ComparisonView by
            // the time this constructor body runs.
            SetupRows();
        }

        protected override void CreateView()
        {
            base.View = new ComparisonView();  
        }

        protected override void OnAddActivity(Activity activity)
        {
            // The base handling runs first, so the grid is rebound only after it has finished.
            base.OnAddActivity(activity);
            SetupData();
        }

        protected override void OnRemoveActivity(Activity activity)
        {
            base.OnRemoveActivity(activity);
            SetupData();         
        }

        private void SetupData()
        {
            // The grid is bound to the Activities collection and reloaded, so each activity shows
            // up as one record.
            View.ActivitiesGrid.DataSource = Activities;
            View.ActivitiesGrid.RefreshDataSource();
        }

        private void SetupCategories()
        {
            // Adds one category row per value of ActivityPropertyCategory. Each row is named "cat"
            // plus the enum name, and SetupRows finds rows by that same key.
            VGridControl grid = View.ActivitiesGrid;

            Type et = typeof(ActivityPropertyCategory);

            foreach (int en in Enum.GetValues(et))
                grid.Rows.Add(CreateCategoryRow("cat" + Enum.GetName(et, en), (Enum.ToObject(et, en) as Enum).ToLookupValue()));                            
        }

        private CategoryRow CreateCategoryRow(string name, string caption)
        {
            CategoryRow row = new CategoryRow(caption);
            row.Name = name;
            return row;
        }

        /// <summary>
        /// Clears the grid and rebuilds the full row tree. Running it again gives the same layout,
        /// not doubled rows.
        /// </summary>
        private void SetupRows()
        {
            VGridControl grid = View.ActivitiesGrid;

            grid.Rows.Clear();
            grid.Appearance.RecordValue.TextOptions.HAlignment = HorzAlignment.Near;

            // The EditorRow argument is the bound field, so this row shows each activity's Name.
            // It is pinned at the top while the other rows scroll.
            EditorRow nameRow = new EditorRow("Name");
            nameRow.Fixed = FixedStyle.Top;
            nameRow.Properties.Caption = Global.Strings["Data.Activity"];          
            grid.Rows.Add(nameRow);

            // Category rows must exist before the property loop below looks them up by name.
            SetupCategories();

            Type tyAct = typeof(Activity);
            // Name is excluded here because it already has its own fixed row above.
            PropertyInfo[] props = tyAct.GetProperties().Where(x => x.Name != "Name" && x.GetCustomAttributes(typeof(ActivityPropertyCategoryAttribute), false).Any()).ToArray();
                       
            // Every enum value gets a category row from SetupCategories, so the Overall row is
            // present here.
            CategoryRow overallRow = grid.Rows["cat" + ActivityPropertyCategory.Overall.ToString()] as CategoryRow;
                        
            // build out the rows
            foreach (PropertyInfo property in props)
            {
                ActivityPropertyCategoryAttribute attrCat = (ActivityPropertyCategoryAttribute)property.GetCustomAttributes(typeof(ActivityPropertyCategoryAttribute), false)[0];               
                // Each tagged property must also carry LocalizableDisplayNameAttribute, because
                // element [0] is read without checking.
                LocalizableDisplayNameAttribute attrName = (LocalizableDisplayNameAttribute)property.GetCustomAttributes(typeof(LocalizableDisplayNameAttribute), false)[0];

                DevExpress.XtraVerticalGrid.Rows.CategoryRow catrow = (DevExpress.XtraVerticalGrid.Rows.CategoryRow)grid.Rows["cat" + attrCat.Category.ToString()];
                // A property whose category has no matching row is skipped and gets no row.
                if (catrow != null)
                {
                    // The row binds to the property by name, so the grid reads that value from
                    // each activity record.
                    EditorRow row = new EditorRow(property.Name);
                    row.Properties.Caption = attrName.DisplayName;
                    row.Properties.Format.FormatType = FormatType.Custom;                                    
                    row.Properties.Format.Format = GetFormatter(property);
                    catrow.ChildRows.Add(row);

                    // Optionally add additional row for overall summary
                    if (attrCat.Overall && attrCat.Category != ActivityPropertyCategory.Overall)
                    {                                                  
                        // A property marked Overall that belongs to another category is shown
                        // twice, once under its own category and once under Overall. A property
                        // whose category is already Overall is added only once.
                        EditorRow overallEdRow = new EditorRow(property.Name);
                        overallEdRow.Properties.Caption = attrName.DisplayName;
                        overallEdRow.Properties.Format.FormatType = FormatType.Custom;
                        overallEdRow.Properties.Format.Format = GetFormatter(property);
                        // Only this duplicate is right-aligned; all other record values use the
                        // grid-wide left alignment.
                        overallEdRow.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
                        overallRow.ChildRows.Add(overallEdRow);                    
                    }                                       
                }
            }          
        }

        /// <summary>
        /// Returns a formatter only when the property's first TypeConverterAttribute names a
        /// converter type found in the chain below; otherwise it returns null.
        /// </summary>
        private IFormatProvider GetFormatter(PropertyInfo info)
        {
            IFormatProvider formatter = null;

            object[] converterAttributes = info.GetCustomAttributes(typeof(TypeConverterAttribute), false);
            if (converterAttributes.Length > 0)
            {
                // If the converter type name cannot be resolved, this yields null, no branch
                // matches, and the result stays null.
                Type converterType = Type.GetType((converterAttributes[0] as TypeConverterAttribute).ConverterTypeName);
                if (converterType == typeof(DistanceConverter))
                    formatter = new DistanceFormatter(true);
                else if (converterType == typeof(IntensityConverter))
                    formatter = new EnumFormatter<IntensityRating>();
                else if (converterType == typeof(IntegerConverter))
                    formatter = new SimpleFormater(0, "");
                else if (converterType == typeof(ElevationConverter))
                    formatter = new ElevationFormatter(true);
                else if (converterType == typeof(TemperatureConverter))
                    formatter = new TemperatureFormatter(true);
                else if (converterType == typeof(SpeedConverter))
                    formatter = new SpeedFormatter(true);
                else if (converterType == typeof(GradientConverter))
                    formatter = new GradientFormatter(true);
                else if (converterType == typeof(HeartRateConverter))
                    formatter = new HeartRateFormatter(true);
                else if (converterType == typeof(PowerConverter))
                    formatter = new PowerFormatter(true);
                else if (converterType == typeof(CadenceConverter))
                    formatter = new CadenceFormatter(true);
                else if (converterType == typeof(EnergyConverter))
                    formatter = new EnergyFormatter(true);
            }

            return formatter;
        }

        public override void Refresh(RefreshReason reason)
        {
            // The data is rebound before the base refresh runs.
            SetupData();
            base.Refresh(reason);
        }
    }
}
