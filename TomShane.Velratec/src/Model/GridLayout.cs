/*
 * Stores UI layouts and grid view state as byte blobs in an XPO table. Each blob is keyed by a
 * name, a kind and, optionally, a project. Control layouts for dock managers, bar managers,
 * vertical grids and grid views go through each control's own SaveLayoutToStream and
 * RestoreLayoutFromStream. Grid view state is XML-serialized instead. The desktop layout packs the
 * open module types, tabbed document layout, group sizes and dock layout into one XML document,
 * with the binary parts as base64 CDATA. All methods share one static UnitOfWork, so a project
 * passed in is re-fetched into it by Id before it is used in criteria or assigned.
 */
using System;
using System.Linq;
using System.Text;
using DevExpress.Xpo;
using DevExpress.Data.Filtering;
using DevExpress.XtraVerticalGrid;
using System.IO;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking2010.Views.Tabbed;
using DevExpress.XtraBars.Docking2010.Views;
using System.Xml.Linq;
using System.Xml.Serialization;
using System.Xml;

namespace TomShane.Velratec.Model
{
    /// <summary>
    /// One row per saved layout or state, identified by Name, Type and Project. Each save method
    /// looks up the row by these values and overwrites it, creating a row only when none matches.
    /// </summary>
    [Persistent("LayoutData")]
    internal class LayoutData : BaseObject
    {
        /// <summary>
        /// Shared by every static method here and created once for the type. Persistent objects
        /// from other sessions can't be used in its criteria or references directly, which is why
        /// each method reloads the project by key. Changes reach the database only through the
        /// CommitChanges calls in the save methods.
        /// </summary>
        private static UnitOfWork session = new UnitOfWork();

        private Project project;
        private string name;
        private LayoutDataType type;
        private int size;
        private byte[] data;

        [Association("Project-LayoutData")]
        public Project Project { get { return project; } set { SetPropertyValue("Project", ref project, value); } }
        [Size(64)]
        public string Name { get { return name; } set { SetPropertyValue("Name", ref name, value); } }
        public LayoutDataType Type { get { return type; } set { SetPropertyValue("Type", ref type, value); } }
        /// <summary>
        /// Byte count of Data, set to Data.Length on save. The loaders copy only the first Size
        /// bytes of Data into their stream.
        /// </summary>
        public int Size { get { return size; } set { SetPropertyValue("Size", ref size, value); } }
        public byte[] Data { get { return data; } set { SetPropertyValue("Data", ref data, value); } }

        public LayoutData() { }
        public LayoutData(Session session) : base(session) { }

        /// <summary>
        /// Returns the saved row. It returns null without saving when Context.ResetLayout is set,
        /// or when source is none of the four supported control kinds.
        /// </summary>
        public static LayoutData SaveLayout(Project project, string name, object source)
        {
            if (Context.ResetLayout)
                return null;

            MemoryStream stream = new MemoryStream();
            try
            {
                // Swaps the caller's Project for the copy held by the shared session, so the
                // criteria and the Project reference below belong to that session.
                if (project != null)
                    project = session.GetObjectByKey<Project>(project.Id);

                // With a project, only that project's rows match; without one, only rows whose
                // Project is null match. So a global layout and a per-project layout with the same
                // name are separate rows.
                CriteriaOperator criteria = CriteriaOperator.Parse("Name = ? and Type = ?", name, LayoutDataType.GridLayout);
                criteria = criteria & (project != null ? new BinaryOperator("Project", project) : new UnaryOperator(UnaryOperatorType.IsNull, "Project"));
                LayoutData data = session.FindObject<LayoutData>(criteria);
                if (data == null)
                    data = new LayoutData(session);

                if (source is DockManager)
                {
                    // Options are applied before both saving and restoring, so the stored content
                    // and the restore settings agree.
                    SetupOptions(source as DockManager);
                    (source as DockManager).SaveLayoutToStream(stream);
                }
                else if (source is BarManager)
                {
                    SetupOptions(source as BarManager);
                    (source as BarManager).SaveLayoutToStream(stream);
                }
                else if (source is VGridControl)
                {
                    SetupOptions(source as VGridControl);
                    (source as VGridControl).SaveLayoutToStream(stream);
                }
                else if (source is GridView)
                {
                    SetupOptions(source as GridView);
                    (source as GridView).SaveLayoutToStream(stream);
                }
                else
                    return null;

                // Copies the whole stream into an array of exactly its length; the seek back to 0
                // is needed because saving left the position at the end.
                Byte[] bytes = new Byte[stream.Length];
                stream.Seek(0, SeekOrigin.Begin);
                stream.Read(bytes, 0, (int)stream.Length);

                data.Name = name;
                data.Size = bytes.Length;
                data.Data = bytes;
                data.Project = project;
                // Every control kind is stored as GridLayout and the control kind itself isn't
                // recorded, so only the name tells a dock layout from a grid layout.
                data.Type = LayoutDataType.GridLayout;

                // Persists the new or updated row; until this call the change exists only in the
                // shared session.
                session.CommitChanges();
                return data;
            }
            finally
            {
                stream.Dispose();
            }
        }
        /// <summary>
        /// Does nothing when no matching row exists or destination is not a supported control.
        /// Unlike SaveLayout, it does not check Context.ResetLayout.
        /// </summary>
        public static void LoadLayout(Project project, string name, object destination)
        {
            MemoryStream stream = new MemoryStream();
            try
            {
                if (project != null)
                    project = session.GetObjectByKey<Project>(project.Id);

                CriteriaOperator criteria = CriteriaOperator.Parse("Name = ? and Type = ?", name, LayoutDataType.GridLayout);
                criteria = criteria & (project != null ? new BinaryOperator("Project", project) : new UnaryOperator(UnaryOperatorType.IsNull, "Project"));
                LayoutData data = session.FindObject<LayoutData>(criteria);
                if (data == null)
                    return;

                // Only Size bytes are written. The stream is then rewound so the control reads the
                // layout from its start.
                stream.Write(data.Data, 0, data.Size);
                stream.Seek(0, SeekOrigin.Begin);

                if (destination is DockManager)
                {
                    SetupOptions(destination as DockManager);
                    (destination as DockManager).RestoreLayoutFromStream(stream);
                }
                else if (destination is BarManager)
                {
                    SetupOptions(destination as BarManager);
                    (destination as BarManager).RestoreLayoutFromStream(stream);
                }
                else if (destination is VGridControl)
                {
                    SetupOptions(destination as VGridControl);
                    (destination as VGridControl).RestoreLayoutFromStream(stream);
                }
                else if (destination is GridView)
                {
                    SetupOptions(destination as GridView);
                    (destination as GridView).RestoreLayoutFromStream(stream);
                }
                else
                    return;
            }
            finally
            {
                stream.Dispose();
            }
        }
        /// <summary>
        /// Layouts keep data settings and visual options but not appearance, and for columns only
        /// their layout. With AddNewColumns and RemoveOldColumns, restoring keeps grid columns
        /// absent from the stored layout and drops stored columns the grid no longer has.
        /// </summary>
        private static void SetupOptions(GridView grid)
        {
            grid.OptionsLayout.StoreAllOptions = false;
            grid.OptionsLayout.StoreAppearance = false;
            grid.OptionsLayout.StoreDataSettings = true;
            grid.OptionsLayout.StoreVisualOptions = true;

            grid.OptionsLayout.Columns.AddNewColumns = true;
            grid.OptionsLayout.Columns.RemoveOldColumns = true;
            grid.OptionsLayout.Columns.StoreAllOptions = false;
            grid.OptionsLayout.Columns.StoreAppearance = false;
            grid.OptionsLayout.Columns.StoreLayout = true;

            // An empty version is replaced with "0" so saved and restored layouts carry a defined
            // version. A version already set elsewhere is left alone.
            if (grid.OptionsLayout.LayoutVersion == null || grid.OptionsLayout.LayoutVersion == "")
                grid.OptionsLayout.LayoutVersion = "0";
        }
        private static void SetupOptions(VGridControl grid)
        {
            if (grid.LayoutVersion == null || grid.LayoutVersion == "")
                grid.LayoutVersion = "0";
        }
        private static void SetupOptions(DockManager manager)
        {
            if (manager.LayoutVersion == null || manager.LayoutVersion == "")
                manager.LayoutVersion = "0";
        }
        private static void SetupOptions(BarManager manager)
        {
            if (manager.LayoutVersion == null || manager.LayoutVersion == "")
                manager.LayoutVersion = "0";
        }
        /// <summary>
        /// Captures the view's current state through ViewState.SaveState and stores its StateList
        /// as XML under kind GridState. It skips saving when layouts are being reset or the view is
        /// empty, and unlike SaveLayout it returns nothing.
        /// </summary>
        public static void SaveState(Project project, string name, GridViewEx source)
        {
            if (Context.ResetLayout || source.IsEmpty)
                return;

            if (project != null)
                project = session.GetObjectByKey<Project>(project.Id);

            CriteriaOperator criteria = CriteriaOperator.Parse("Name = ? and Type = ?", name, LayoutDataType.GridState);
            criteria = criteria & (project != null ? new BinaryOperator("Project", project) : new UnaryOperator(UnaryOperatorType.IsNull, "Project"));
            LayoutData data = session.FindObject<LayoutData>(criteria);
            if (data == null)
                data = new LayoutData(session);

            // Must run before StateList is read, since it fills that list from the view's current
            // state.
            source.ViewState.SaveState();

            Byte[] bytes = SerializeState(source.ViewState.StateList);

            data.Name = name;
            data.Size = bytes.Length;
            data.Data = bytes;
            data.Project = project;
            data.Type = LayoutDataType.GridState;

            session.CommitChanges();
        }
        /// <summary>
        /// Reads the GridState row for this name and project and hands the deserialized collection
        /// to LoadViewState. It returns quietly when layouts are being reset, the view is null, or
        /// no row exists.
        /// </summary>
        public static void LoadState(Project project, string name, GridViewEx source)
        {
            if (Context.ResetLayout || source == null)
                return;

            if (project != null)
                project = session.GetObjectByKey<Project>(project.Id);

            CriteriaOperator criteria = CriteriaOperator.Parse("Name = ? and Type = ?", name, LayoutDataType.GridState);
            criteria = criteria & (project != null ? new BinaryOperator("Project", project) : new UnaryOperator(UnaryOperatorType.IsNull, "Project"));
            LayoutData data = session.FindObject<LayoutData>(criteria);
            if (data == null)
                return;

            GridViewRowInfoCollection state = DeserializeState(data.Data);
            source.LoadViewState(state);
        }

        /// <summary>
        /// Builds a Data root with up to four children. Modules holds one Module per open document
        /// whose form implements IDocumentView, with Type set to the module's full type name.
        /// Groups holds No and Size per document group. Documents holds the base64 tabbed layout,
        /// and Docks the base64 dock layout. Modules, Groups and Documents appear only when
        /// documents is non-null, and Docks only when docks is non-null.
        /// </summary>
        public static LayoutData SaveLayout(string name, TabbedView documents, DockManager docks)
        {
            if (Context.ResetLayout)
                return null;

            XDocument Doc = new XDocument();

            XElement doc = new XElement("Data");

            XElement modules = new XElement("Modules");
            XElement docs = new XElement("Documents");
            XElement xdocks = new XElement("Docks");
            XElement groups = new XElement("Groups");
            Doc.Add(doc);

            if (documents != null)
            {
                // Modules are recorded group by group, in item order, which sets the order they
                // are reopened on load.
                foreach (DocumentGroup group in documents.DocumentGroups)
                    foreach (Document document in group.Items)
                        if (document.Form is IDocumentView)
                        {
                            XElement module = new XElement("Module");
                            module.Add(new XAttribute("Type", (document.Form as IDocumentView).Module.GetType().FullName));
                            modules.Add(module);
                        }

                using (MemoryStream stream = new MemoryStream())
                {
                    documents.SaveLayoutToStream(stream);
                    XCData cd = new XCData(Convert.ToBase64String(stream.ToArray()));
                    docs.Add(cd);
                }
                // No is each group's index in DocumentGroups, which LoadLayout uses to find the
                // group again.
                int num = 0;
                foreach (DocumentGroup group in documents.DocumentGroups)
                {
                    XElement g = new XElement("Group");
                    g.Add(new XAttribute("No", num++));
                    g.Add(new XAttribute("Size", group.GroupLength));
                    groups.Add(g);
                }
                doc.Add(modules);
                doc.Add(groups);
                doc.Add(docs);
            }

            if (docks != null)
            {
                using (MemoryStream docLayout = new MemoryStream())
                {
                    docks.SaveLayoutToStream(docLayout);
                    XCData cd = new XCData(Convert.ToBase64String(docLayout.ToArray()));
                    xdocks.Add(cd);
                }
                doc.Add(xdocks);
            }

            // The whole XML document is saved to the stream first, then the stream is copied into
            // the row.
            using (MemoryStream stream = new MemoryStream())
            {
                Doc.Save(stream);

                // This lookup has no project term. Desktop layouts are global and stored with a
                // null Project, unlike control layouts.
                CriteriaOperator criteria = CriteriaOperator.Parse("Name = ? and Type = ?", name, LayoutDataType.DesktopLayout);
                LayoutData data = session.FindObject<LayoutData>(criteria);
                if (data == null)
                    data = new LayoutData(session);

                byte[] bytes = new byte[stream.Length];
                stream.Seek(0, SeekOrigin.Begin);
                stream.Read(bytes, 0, (int)stream.Length);

                data.Name = name;
                data.Size = bytes.Length;
                data.Data = bytes;
                data.Project = null;
                data.Type = LayoutDataType.DesktopLayout;

                session.CommitChanges();

                return data;
            }
        }

        /// <summary>
        /// Reopens the recorded modules, then restores document layout, group sizes and, unless
        /// documentsOnly is set, the dock layout. It returns the row, or null when no desktop
        /// layout with this name exists. RestoringLayout stays true for the whole call and is
        /// cleared in finally, even on an early return or an exception.
        /// </summary>
        public static LayoutData LoadLayout(string name, TabbedView documents, DockManager docks, bool documentsOnly)
        {
            try
            {
                Context.MainModule.RestoringLayout = true;

                CriteriaOperator criteria = CriteriaOperator.Parse("Name = ? and Type = ?", name, LayoutDataType.DesktopLayout);
                LayoutData data = session.FindObject<LayoutData>(criteria);
                if (data == null)
                    return null;

                using (MemoryStream stream = new MemoryStream())
                {
                    stream.Write(data.Data, 0, data.Size);
                    stream.Seek(0, SeekOrigin.Begin);

                    XDocument Doc = XDocument.Load(stream);

                    if (documents != null)
                    {
                        documents.BeginUpdate();

                        // Each recorded module not already open is opened so its document exists
                        // before the tab layout is restored. Activity modules use
                        // ShowActivityModule, CalendarModule uses OpenCalendar, and all others use
                        // ShowModule. Type.GetType is given a full name without an assembly name,
                        // so it searches only the calling assembly and mscorlib.
                        foreach (XElement module in Doc.Element("Data").Element("Modules").Descendants("Module"))
                        {
                            Type moduleType = System.Type.GetType(module.Attribute("Type").Value);
                            if (Context.MainModule.View.FindModule(moduleType) == null)
                                if (typeof(IActivityDocumentModule).IsAssignableFrom(moduleType))
                                    Context.MainModule.View.ShowActivityModule(moduleType);
                                else
                                {
                                    if (moduleType == typeof(CalendarModule))
                                        Context.MainModule.View.OpenCalendar();
                                    else
                                        Context.MainModule.View.ShowModule(moduleType);
                                }
                        }

                        // Trim removes whitespace around the CDATA text before base64 decoding.
                        Byte[] bytes = Convert.FromBase64String(Doc.Element("Data").Element("Documents").Value.Trim());
                        using (MemoryStream docLayout = new MemoryStream(bytes))
                        {
                            documents.RestoreLayoutFromStream(docLayout);
                        }

                        // Group sizes are applied after the layout restore, which recreates the
                        // groups. No indexes DocumentGroups directly. A missing Groups element is
                        // tolerated, while Documents is required whenever documents is non-null.
                        if (Doc.Element("Data").Element("Groups") != null)
                            foreach (XElement group in Doc.Element("Data").Element("Groups").Descendants("Group"))
                            {
                                int num = Convert.ToInt32(group.Attribute("No").Value);
                                int size = Convert.ToInt32(group.Attribute("Size").Value);
                                DocumentGroup g = documents.DocumentGroups[num];
                                g.GroupLength = size;
                            }
                        // Activates the first document, if there is one, so a document has focus
                        // after the restore.
                        if (documents.Documents.Any())
                            documents.ActivateDocument(documents.Documents.First().Control);

                        documents.EndUpdate();
                    }

                    // Docks are restored only when the caller asks for more than documents. The
                    // Docks element must then exist in the stored XML.
                    if (docks != null && !documentsOnly)
                    {
                        docks.BeginUpdate();

                        Byte[] bytes = Convert.FromBase64String(Doc.Element("Data").Element("Docks").Value.Trim());
                        using (MemoryStream docLayout = new MemoryStream(bytes))
                        {
                            docks.RestoreLayoutFromStream(docLayout);
                        }

                        docks.EndUpdate();
                    }

                    return data;
                }
            }
            finally
            {
                Context.MainModule.RestoringLayout = false;
            }
        }

        /// <summary>
        /// The XML is written to a StringBuilder and only then encoded as UTF-8 bytes.
        /// DeserializeState reverses this by decoding UTF-8 back to a string, so the two methods
        /// round-trip.
        /// </summary>
        private static Byte[] SerializeState(GridViewRowInfoCollection state)
        {
            XmlSerializer Serializer = new XmlSerializer(typeof(GridViewRowInfoCollection));
            StringBuilder b = new StringBuilder();
            using (XmlWriter writer = XmlWriter.Create(b, new XmlWriterSettings()
            {
                Encoding = Encoding.UTF8,
                Indent = true,
                IndentChars = "  "
            }))
                Serializer.Serialize(writer, state);
            return Encoding.UTF8.GetBytes(b.ToString());
        }
        /// <summary>
        /// Expects bytes produced by SerializeState, decodes them as UTF-8, and reads the XML from
        /// the resulting string.
        /// </summary>
        private static GridViewRowInfoCollection DeserializeState(Byte[] state)
        {
            XmlSerializer Serializer = new XmlSerializer(typeof(GridViewRowInfoCollection));
            using (TextReader reader = new StringReader(Encoding.UTF8.GetString(state)))
                return (Serializer.Deserialize(reader) as GridViewRowInfoCollection);
        }
    }
}
