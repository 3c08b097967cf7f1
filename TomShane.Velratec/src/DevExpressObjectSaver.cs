/*
 * Records which group rows of a DevExpress GridView are expanded, as a flat list of group values
 * linked by level and parent id, and later re-expands the matching groups. Saving walks the group
 * row handles from -1 downward and records each group row whose whole ancestor chain is expanded.
 * Restoring collapses every group, then for each record searches the group handles for one whose
 * level and chain of group values match the record's ancestry. GridViewRowInfo stores the value in
 * an XML-friendly form so the list can go through XmlSerializer, and a separate helper finds a
 * data row by several column values.
 */
using System;
using System.Linq;
using System.Xml.Serialization;
using System.Collections.Generic;

using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace TomShane.Velratec
{
    [XmlRoot("GridViewRowInfoCollection")]
    public class GridViewRowInfoCollection : List<GridViewRowInfo>
    {
    }

    [Serializable]
    public class GridViewRowInfo
    {
        int id;
        [XmlAttribute("Id")]
        public int Id
        {
            get { return id; }
            set { id = value; }
        }

        int parent;
        [XmlAttribute]
        public int Parent
        {
            get { return parent; }
            set { parent = value; }
        }

        int level;
        [XmlAttribute]
        public int Level
        {
            get { return level; }
            set { level = value; }
        }

        Type type;
        [XmlIgnore()]
        public Type Type
        {
            get { return type; }
            set { type = value; }
        }

        [XmlAttribute("Type")]
        public string XmlType
        {
            get { return type.FullName; }
            // Type.GetType with only a full name searches just the calling assembly and mscorlib,
            // so each loaded assembly is tried next; the result is null if none defines the name.
            set { type = Type.GetType(value) ?? AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(value)).FirstOrDefault(t => t != null); }
        }

        object value;
        [XmlIgnore]
        public object Value
        {
            get { return this.value; }
            set { this.value = value; }
        }

        [XmlElement("Value", Order = 255)]
        public object XmlValue
        {
            // A TimeSpan is written as total seconds (90 minutes gives 5400.0) and an enum as its
            // int value, so the XML carries only primitive values.
            get
            {
                if (type == typeof(TimeSpan))
                {
                    return ((TimeSpan)value).TotalSeconds;
                }
                else if (type.IsEnum)
                {
                    return (int)value;
                }
                else
                {
                    return value;
                }
            }
            // Reads Type to pick the conversion, so Type must already be set; XmlSerializer reads
            // the Type attribute before the Value element.
            set
            {
                if (type == typeof(TimeSpan))
                {
                    value = TimeSpan.FromSeconds((double)value);
                }
                else if (type.IsEnum)
                {
                    value = Enum.ToObject(type, (int)value);
                }
                this.value = value;
            }
        }
    }

    /// <summary>
    /// SaveState fills StateList from the bound view, while RestoreState and LoadState replay a
    /// list onto it.
    /// </summary>
    public class GridViewState
    {
        GridView view;

        GridViewRowInfoCollection stateList;
        public GridViewRowInfoCollection StateList
        {
            get
            {
                if (stateList == null)
                {
                    stateList = new GridViewRowInfoCollection();
                }
                return stateList;
            }
        }

        public GridViewState(GridView view)
        {
            this.view = view;
        }

        /// <summary>
        /// Int32.MinValue marks "no matching group"; the false argument expands only this group,
        /// not its children.
        /// </summary>
        private void ExpandRowByRowInfo(GridView view, GridViewRowInfo rowInfo)
        {
            int handle = FindGroupHandle(view, rowInfo);
            if (handle != Int32.MinValue)
                view.SetRowExpanded(handle, true, false);
        }
        private int FindGroupHandle(GridView view, GridViewRowInfo rowInfo)
        {
            List<GridViewRowInfo> rowInfoContainer = new List<GridViewRowInfo>();

            // Builds the chain from this record up to its root by following Parent ids; a root's
            // Parent of -1 matches no Id, which ends the loop.
            GridViewRowInfo __rowInfo = rowInfo;
            while (__rowInfo != null)
            {
                rowInfoContainer.Add(__rowInfo);
                __rowInfo = StateList.FirstOrDefault(x => x.Id == __rowInfo.Parent);
            };

            bool found = true;
            // Group rows have negative handles -1, -2, ..., so the scan stops at the first invalid
            // one.
            for (int i = -1; i > Int32.MinValue; i--)
            {
                if (!view.IsValidRowHandle(i))
                    break;

                if (view.GetRowLevel(i) != rowInfo.Level) continue;

                found = true;
                // A candidate matches only if every group from it up to the top has a chain entry
                // at the same level with an equal value. For example, France at level 1 matches
                // only under a level-0 group whose value is Europe.
                for (int handle = i; handle != Int32.MinValue; handle = view.GetParentRowHandle(handle))
                {
                    var rowInfo_ = rowInfoContainer.FirstOrDefault(x => x.Level == view.GetRowLevel(handle));

                    var value = view.GetGroupRowValue(handle);
                    if (value == null || rowInfo_ == null || !value.Equals(rowInfo_.Value))
                    {
                        found = false; break;
                    }
                }

                if (found) return i;
            }
            return Int32.MinValue;
        }
        private void SaveExpansionViewInfo(GridView view)
        {
            // With no grouping this returns before clearing, so the previous list is kept.
            if (view.GroupedColumns.Count == 0) return;
            StateList.Clear();
            for (int i = -1; i > Int32.MinValue; i--)
            {
                if (!view.IsValidRowHandle(i)) return;

                if (IsFullExpanded(i))
                {

                    var rowInfo = new GridViewRowInfo();

                    var rowValue__ = view.GetGroupRowValue(i);
                    if (rowValue__ != null)
                    {
                        // Ids are list positions, so they are unique and start at 0. The parent is
                        // the latest record one level up, which relies on a parent group's handle
                        // coming before its children's.
                        rowInfo.Id = StateList.Count;
                        rowInfo.Value = rowValue__;
                        rowInfo.Level = view.GetRowLevel(i);
                        rowInfo.Type = rowValue__.GetType();
                        var parentRowInfo = StateList.LastOrDefault(x => x.Level == rowInfo.Level - 1);
                        rowInfo.Parent = parentRowInfo != null ? parentRowInfo.Id : -1;
                        StateList.Add(rowInfo);
                    }
                }
            }
        }
        /// <summary>
        /// A row counts only if it and every ancestor are expanded, so an expanded group inside a
        /// collapsed parent is not recorded.
        /// </summary>
        private bool IsFullExpanded(int row)
        {
            for (int rowHandle = row; rowHandle != Int32.MinValue; rowHandle = view.GetParentRowHandle(rowHandle))
            {
                if (!view.GetRowExpanded(rowHandle))
                    return false;
            }
            return true;
        }
        private void LoadExpansionViewInfo(GridView view)
        {
            if (view.GroupedColumns.Count == 0 || StateList.Count == 0) return;

            // The update lock makes the view repaint once, and the finally block releases it even
            // if an expansion throws.
            view.BeginUpdate();
            try
            {
                // Collapsing first means any group not in the list ends up collapsed.
                view.CollapseAllGroups();
                foreach (GridViewRowInfo item in StateList)
                {
                    ExpandRowByRowInfo(view, item);
                }
            }
            finally
            {
                view.EndUpdate();
            }
        }

        public GridViewRowInfoCollection SaveState()
        {
            SaveExpansionViewInfo(view);
            // Returns the live list rather than a copy, so the next save clears and refills the
            // same instance.
            return StateList;
        }
        public void RestoreState()
        {
            LoadExpansionViewInfo(view);
        }
        public void LoadState(GridViewRowInfoCollection state)
        {
            // Copying first keeps this working when state is StateList itself, which Clear would
            // otherwise empty.
            var items = state.ToList();
            StateList.Clear();
            StateList.AddRange(items);
            LoadExpansionViewInfo(view);
        }

        /// <summary>
        /// Scans data rows from startRowHandle up to DataRowCount - 1 in the given view and returns
        /// the first row where every column equals its value; object.Equals treats two nulls as
        /// equal. Mismatched array lengths or no match return Int32.MinValue.
        /// </summary>
        public int LocateRowByMultipleValues(GridView view, GridColumn[] columns, object[] values, int startRowHandle)
        {
            if (columns.Length != values.Length)
                return Int32.MinValue;

            int count = view.DataRowCount;
            bool found = true;

            for (int i = startRowHandle; i < count; i++)
            {
                found = true;
                for (int j = 0; j < columns.Length; j++)
                {
                    object val = view.GetRowCellValue(i, columns[j]);
                    if (!object.Equals(val, values[j]))
                    { found = false; }
                }
                if (found)
                    return i;
            }
            return Int32.MinValue;
        }
    }
}
