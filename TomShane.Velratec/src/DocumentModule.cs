/*
 * Base class for document modules that host other document modules as docked child panels inside
 * their own view. AddChild asks the view to create a dock panel, places the child's view in it and
 * records the child-to-panel pair. RemoveChild, or a user closing that panel, undoes this and
 * disposes the child. Refresh requests pass down to every child, and disposing this module closes
 * each child.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraBars.Docking2010.Views;
using DevExpress.XtraBars.Docking;

namespace TomShane.Velratec
{
    internal abstract class DocumentModule : BaseModule, IDocumentModule
    {
        #region Fields
        /// <summary>
        /// Children in the order they were added. AddChild keeps at most one child of each runtime
        /// type.
        /// </summary>
        private List<IDocumentModule> children = new List<IDocumentModule>();
        /// <summary>
        /// Maps each child to the dock panel hosting it, so that a closed panel can be traced back
        /// to its module and removed with it.
        /// </summary>
        private Dictionary<IDocumentModule, DockPanel> panels = new Dictionary<IDocumentModule, DockPanel>();

        private int imageIndex;
        #endregion Fields

        #region Events
        public event EventHandler<ModuleEventArgs> ChildRemoved;
        #endregion Events

        #region Constructors
        public DocumentModule()
            : base()
        {

        }
        #endregion Constructors

        #region Properties
        /// <summary>
        /// Hides the base View with a typed one. The getter yields null if the base view is not an
        /// IDocumentView.
        /// </summary>
        public new virtual IDocumentView View
        {
            get
            {
                return base.View as IDocumentView;
            }
            set
            {
                base.View = value;
            }
        }

        public virtual int ImageIndex
        {
            get
            {
                return this.imageIndex;
            }
            set
            {
                this.imageIndex = value;
            }
        }

        public virtual List<IDocumentModule> Children
        {
            get
            {
                return this.children;
            }
        }

        public virtual IDocumentModule Parent { get; set; }

        /// <summary>
        /// A module with no Parent counts as a parent even when it has no children, so IsParent and
        /// IsChild are always opposites.
        /// </summary>
        public virtual bool IsParent { get { return (this.Parent == null); } }

        public virtual bool IsChild { get { return (this.Parent != null); } }

        public virtual BaseDocument Document { get; set; }        
        #endregion Properties

        #region Methods
        #region Base Overrides
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Each child is closed before this module's own base disposal runs.
                foreach (IDocumentModule module in this.Children)
                {
                    module.Close();
                }
            }
            base.Dispose(disposing);
        }


        protected override void CreateView()
        {
            this.View = new DocumentView();
        }
        #endregion Base Overrides

        public virtual void Show(System.Windows.Forms.Form mdiParent)
        {
            // MdiParent is set before base.Show so that the view opens inside the given MDI
            // container form.
            this.View.MdiParent = mdiParent;
            base.Show();            
        }

        public virtual void AddChild(IDocumentModule module)
        {
            // A module is ignored when any existing child has the same runtime type. For example,
            // a second RecordsModule is dropped while one is already attached.
            if (!this.Children.Any(x => x.GetType() == module.GetType()))
            {
                if (!this.Children.Contains(module))
                {
                    children.Add(module);
                    module.Parent = this;
                    module.View.OnLocalizeStrings();

                    // The view builds the panel for this child. The ClosedPanel handler lets
                    // closing the panel remove the child again.
                    DockPanel pnl = this.View.CreatePanel(module);
                    
                    pnl.ClosedPanel += this.ChildPanelClosed;
                    module.View.AddToPanel(pnl.ControlContainer);
                    this.panels.Add(module, pnl);

                    // Ribbons are merged only after the child's view is hosted, so the child's
                    // ribbon can take part.
                    this.View.MergeRibbons();

                    ((System.Windows.Forms.Form)this.View).BeginInvoke((System.Windows.Forms.MethodInvoker)(() => {
                        pnl.Visibility = DockVisibility.Visible;
                        this.View.ActivatePanel(pnl);

                    }));                    
                }
            }            
        }

        private void ChildPanelClosed(object sender, DockPanelEventArgs e)
        {
            // First throws if the closed panel is not in the map, that is, if no child added here
            // owns it.
            IDocumentModule module = panels.First(x => x.Value == e.Panel).Key;
            module.Close();
            RemoveChild(module);
        }

        public virtual void RemoveChild(IDocumentModule module)
        {
            // Nothing happens unless the module is both a child and has a recorded panel.
            if (this.Children.Contains(module) && panels.ContainsKey(module))
            {
                DockPanel pnl = this.panels[module];

                this.Children.Remove(module);
                this.panels.Remove(module);

                // Listeners get the event after the module has left both collections but before it
                // is disposed.
                this.OnChildRemoved(module);

                module.Dispose();
                module = null;

                // The panel is removed and the ribbons are re-merged after the child has been
                // disposed.
                this.View.RemovePanel(pnl);
                this.View.MergeRibbons();
            }
        }

        protected virtual void OnChildRemoved(IDocumentModule module)
        {
            if (this.ChildRemoved != null)
            {
                this.ChildRemoved(this, new ModuleEventArgs(module));
            }
        }

        public virtual void Refresh(RefreshReason reason)
        {
            foreach (IDocumentModule mdl in this.Children)
            {
                mdl.Refresh(reason);
            }
        }
        #endregion Methods
    }
}
