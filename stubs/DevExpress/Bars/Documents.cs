// Stand-in for the DevExpress WinForms control suite (written from Velratec's calls alone).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars.Docking2010.Customization;
using DevExpress.XtraBars.Docking2010.Views;

namespace DevExpress.XtraBars.Docking2010
{
	/// <summary>Shows the MDI children of its MdiParent through its view (a TabbedView: one tab per child).</summary>
	public class DocumentManager : Component, ISupportInitialize
	{
		Form mdiParent;
		BaseView view;

		public DocumentManager()
		{
		}

		public DocumentManager(IContainer container)
			: this()
		{
			container.Add(this);
		}

		public BarAndDockingController BarAndDockingController { get; set; }
		/// <summary>
		/// BarAndDockingController, Images and MenuManager are only stored here and have no effect
		/// on the view, unlike in DevExpress.
		/// </summary>
		public object Images { get; set; }
		public object MenuManager { get; set; }
		public List<BaseView> ViewCollection { get; } = new List<BaseView>();

		public Form MdiParent
		{
			get { return mdiParent; }
			set
			{
				mdiParent = value;
				if (mdiParent != null)
					mdiParent.IsMdiContainer = true;
				Attach();
			}
		}

		public BaseView View
		{
			get { return view; }
			set
			{
				if (view != null)
					view.Detach();
				view = value;
				if (view != null)
					view.Manager = this;
				Attach();
			}
		}

		void Attach()
		{
			if (view != null && mdiParent != null)
				view.Attach(mdiParent);
		}

		public void BeginInit() { }
		public void EndInit() { }

		public void BeginUpdate()
		{
			if (view != null)
				view.BeginUpdate();
		}

		public void EndUpdate()
		{
			if (view != null)
				view.EndUpdate();
		}
	}
}

namespace DevExpress.XtraBars.Docking2010.Customization
{
	public enum DockHint { None, Center, CenterLeft, CenterTop, CenterRight, CenterBottom, SideLeft, SideTop, SideRight, SideBottom }

	public class DockGuidesConfiguration
	{
		/// <summary>The stand-in shows no dock guides (documents do not float).</summary>
		public void Disable(DockHint hint)
		{
		}
	}
}

namespace DevExpress.XtraBars.Docking2010.Views
{
	public delegate void DocumentEventHandler(object sender, DocumentEventArgs e);

	public class DocumentEventArgs : EventArgs
	{
		public DocumentEventArgs(BaseDocument document)
		{
			Document = document;
		}

		public BaseDocument Document { get; private set; }
	}

	public delegate void ShowingDockGuidesEventHandler(object sender, ShowingDockGuidesEventArgs e);

	public class ShowingDockGuidesEventArgs : EventArgs
	{
		public ShowingDockGuidesEventArgs(BaseDocument document)
		{
			Document = document;
		}

		public BaseDocument Document { get; private set; }
		public DockGuidesConfiguration Configuration { get; } = new DockGuidesConfiguration();
	}

	/// <summary>A window (an MDI child form) shown by a view.</summary>
	public class BaseDocument
	{
		internal BaseDocument(Form form)
		{
			Form = form;
		}

		public Form Form { get; private set; }
		public Control Control { get { return Form; } }
		internal string Caption { get { return Form.Text; } }
		/// <summary>
		/// ImageIndex is kept, but this stub shows no image on the tabs, unlike DevExpress.
		/// </summary>
		public int ImageIndex { get; set; } = -1;
		/// <summary>
		/// IsFloating and IsDockPanel are always false in this stub. In DevExpress, they are true
		/// for a floating document or for a document made from a dock panel.
		/// </summary>
		public bool IsFloating { get { return false; } }
		public bool IsDockPanel { get { return false; } }
	}

	public class DocumentCollection : ReadOnlyCollection<BaseDocument>
	{
		internal DocumentCollection()
			: base(new List<BaseDocument>())
		{
		}

		internal void Add(BaseDocument document) { Items.Add(document); }
		internal void Remove(BaseDocument document) { Items.Remove(document); }
	}

	/// <summary>
	/// Watches the MDI children of a form: each becomes a document (shown maximized, without border), a
	/// strip of tabs above them activates one and closes the active one.
	/// </summary>
	public class BaseView : Component, ISupportInitialize
	{
		Form form;
		MdiClient client;
		BaseDocument activeDocument;
		int updateCount;
		protected readonly ToolStrip tabs = new ToolStrip { Dock = DockStyle.Top, GripStyle = ToolStripGripStyle.Hidden };

		public BaseView()
		{
		}

		public BaseView(IContainer container)
			: this()
		{
			container.Add(this);
		}

		public DocumentManager Manager { get; internal set; }
		public DocumentCollection Documents { get; } = new DocumentCollection();
		public BaseDocument ActiveDocument { get { return activeDocument; } }

		public event DocumentEventHandler DocumentAdded;
		public event DocumentEventHandler DocumentRemoved;
		public event DocumentEventHandler DocumentActivated;
		/// <summary>
		/// EndFloating and ShowingDockGuides are never raised in this stub, because documents here
		/// cannot be dragged or floated, unlike in DevExpress.
		/// </summary>
		public event DocumentEventHandler EndFloating;
		public event ShowingDockGuidesEventHandler ShowingDockGuides;

		public void BeginInit() { }
		public void EndInit() { }
		public void BeginUpdate() { updateCount++; }

		public void EndUpdate()
		{
			if (--updateCount <= 0)
			{
				updateCount = 0;
				SyncTabs();
			}
		}

		internal void Attach(Form mdiParent)
		{
			if (form == mdiParent)
				return;
			Detach();
			form = mdiParent;
			client = form.Controls.OfType<MdiClient>().FirstOrDefault();
			if (client == null)
				return;
			client.ControlAdded += ChildAdded;
			client.ControlRemoved += ChildRemoved;
			form.MdiChildActivate += ChildActivated;
			form.Load += PlaceTabs;
			form.Controls.Add(tabs);
			PlaceTabs(null, EventArgs.Empty);
			foreach (Form child in form.MdiChildren)
				ChildAdded(client, new ControlEventArgs(child));
		}

		internal void Detach()
		{
			if (client == null)
				return;
			client.ControlAdded -= ChildAdded;
			client.ControlRemoved -= ChildRemoved;
			form.MdiChildActivate -= ChildActivated;
			form.Load -= PlaceTabs;
			form.Controls.Remove(tabs);
			client = null;
			form = null;
		}

		/// <summary>Docks the tab strip just above the MDI area (after the ribbon and the dock panels).</summary>
		void PlaceTabs(object sender, EventArgs e)
		{
			form.Controls.SetChildIndex(tabs, 0);
			form.Controls.SetChildIndex(client, 0);
		}

		void ChildAdded(object sender, ControlEventArgs e)
		{
			var child = e.Control as Form;
			if (child == null || Documents.Any(x => x.Form == child))
				return;
			var document = CreateDocument(child);
			Documents.Add(document);
			child.FormBorderStyle = FormBorderStyle.None;
			child.WindowState = FormWindowState.Maximized;
			child.TextChanged += ChildTextChanged;
			if (DocumentAdded != null)
				DocumentAdded(this, new DocumentEventArgs(document));
			SyncTabs();
		}

		void ChildTextChanged(object sender, EventArgs e)
		{
			SyncTabs();
		}

		void ChildRemoved(object sender, ControlEventArgs e)
		{
			BaseDocument document = Documents.FirstOrDefault(x => x.Form == e.Control);
			if (document == null)
				return;
			Documents.Remove(document);
			document.Form.TextChanged -= ChildTextChanged;
			bool wasActive = activeDocument == document;
			if (wasActive)
				activeDocument = null;
			OnDocumentRemoved(document);
			if (DocumentRemoved != null)
				DocumentRemoved(this, new DocumentEventArgs(document));
			SyncTabs();
			if (wasActive && Documents.Count > 0 && form.IsHandleCreated)
				form.BeginInvoke((MethodInvoker)(() =>
				{
					if (activeDocument == null && Documents.Count > 0)
						ActivateDocument(Documents[Documents.Count - 1].Form);
				}));
		}

		internal virtual void OnDocumentRemoved(BaseDocument document)
		{
		}

		void ChildActivated(object sender, EventArgs e)
		{
			BaseDocument document = Documents.FirstOrDefault(x => x.Form == form.ActiveMdiChild);
			if (document == null || document == activeDocument)
				return;
			activeDocument = document;
			SyncTabs();
			if (DocumentActivated != null)
				DocumentActivated(this, new DocumentEventArgs(document));
		}

		internal virtual BaseDocument CreateDocument(Form child)
		{
			return new BaseDocument(child);
		}

		public void ActivateDocument(Control control)
		{
			var child = control as Form;
			if (child == null || Documents.All(x => x.Form != child))
				return;
			child.Activate();
			ChildActivated(this, EventArgs.Empty);
		}

		void SyncTabs()
		{
			if (updateCount > 0)
				return;
			foreach (ToolStripItem old in tabs.Items.Cast<ToolStripItem>().ToList())
				old.Dispose();
			tabs.Items.Clear();
			foreach (BaseDocument document in Documents)
			{
				var doc = document;
				var tab = new ToolStripButton(doc.Caption) { Checked = doc == activeDocument };
				tab.Click += (s, e) => ActivateDocument(doc.Form);
				tabs.Items.Add(tab);
			}
			if (activeDocument != null)
			{
				var close = new ToolStripButton("×") { Alignment = ToolStripItemAlignment.Right };
				close.Click += (s, e) =>
				{
					if (activeDocument != null)
						activeDocument.Form.Close();
				};
				tabs.Items.Add(close);
			}
			tabs.Visible = Documents.Count > 0;
		}

		/// <summary>Writes the captions of the documents in tab order and the active one.</summary>
		public void SaveLayoutToStream(Stream stream)
		{
			var writer = new BinaryWriter(stream);
			writer.Write(Documents.Count);
			foreach (BaseDocument document in Documents)
				writer.Write(document.Caption ?? "");
			writer.Write(activeDocument != null ? Documents.IndexOf(activeDocument) : -1);
			writer.Flush();
		}

		/// <summary>Activates the document that was active when the layout was saved.</summary>
		public void RestoreLayoutFromStream(Stream stream)
		{
			// Only the document that was active is brought back, matched by caption, and the tab
			// order is left as it is. DevExpress restores the view's arrangement of documents.
			try
			{
				var reader = new BinaryReader(stream);
				int count = reader.ReadInt32();
				var captions = new List<string>();
				for (int i = 0; i < count; i++)
					captions.Add(reader.ReadString());
				int active = reader.ReadInt32();
				if (active >= 0 && active < count)
				{
					BaseDocument document = Documents.FirstOrDefault(x => x.Caption == captions[active]);
					if (document != null)
						ActivateDocument(document.Form);
				}
			}
			catch (EndOfStreamException)
			{
			}
		}
	}
}

namespace DevExpress.XtraBars.Docking2010.Views.Tabbed
{
	public class Document : BaseDocument
	{
		internal Document(Form form)
			: base(form)
		{
		}
	}

	public class DocumentGroup : IDisposable
	{
		public List<Document> Items { get; } = new List<Document>();
		/// <summary>
		/// GroupLength is stored but never applied, and TabbedView keeps a single group. DevExpress
		/// can show several document groups side by side, sized by their length.
		/// </summary>
		public int GroupLength { get; set; }

		public void Dispose()
		{
			Items.Clear();
		}
	}

	public class DocumentProperties
	{
		/// <summary>
		/// AllowFloat is ignored, since no document floats in this stub.
		/// </summary>
		public bool AllowFloat { get; set; } = true;
	}

	/// <summary>Documents as tabs; all of them stand in one document group.</summary>
	public class TabbedView : BaseView
	{
		readonly DocumentGroup group = new DocumentGroup();

		public TabbedView()
		{
			DocumentGroups = new List<DocumentGroup> { group };
		}

		public TabbedView(IContainer container)
			: this()
		{
			container.Add(this);
		}

		public List<DocumentGroup> DocumentGroups { get; private set; }
		public DocumentProperties DocumentProperties { get; } = new DocumentProperties();

		internal override BaseDocument CreateDocument(Form child)
		{
			var document = new Document(child);
			group.Items.Add(document);
			return document;
		}

		internal override void OnDocumentRemoved(BaseDocument document)
		{
			group.Items.Remove((Document)document);
		}
	}
}
