/*
 * Hosts a document as a ribbon form whose docked child panels hold other views. On load it runs
 * its virtual hooks in a fixed order: localization, layout, editors, options, then it copies the
 * parent's selection. On close it saves options and layout. Panel helpers and AddToPanel embed
 * views inside this form. MergeRibbons chains the children's ribbons and status bars into this
 * form's, then into the main view's ribbon when the document is docked.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;

namespace TomShane.Velratec
{
    class DocumentView : DevExpress.XtraBars.Ribbon.RibbonForm, IDocumentView
    {
        /// <summary>
        /// Typed as the interface, but the public setter only ever stores a DocumentModule instance
        /// or null.
        /// </summary>
        private IDocumentModule module;
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Created by InitializeComponent and owned by components, so it is disposed together with
        /// them.
        /// </summary>
        private DockManager dckManager;
        private Localization strings;
        /// <summary>
        /// Set by the base OnLocalizeStrings so Load skips localization when it has already run.
        /// Overrides that skip the base call leave it false.
        /// </summary>
        private bool localized = false;

        public IDocumentModule Module
        {
            get { return module; }
            // The as cast means any value that is not a DocumentModule is stored as null, not
            // rejected.
            set { module = value as DocumentModule; }
        }
        
        /// <summary>
        ///  Used for cases where we need to access IView members without knowing which type (Document or View) we are in.
        /// </summary>
        IModule IView.Module
        {
            get { return module; }
            // Unlike the typed setter, this cast throws InvalidCastException for a module that is
            // not an IDocumentModule.
            set { module = (IDocumentModule)value; }
        }
        
        protected virtual Localization Strings
        {
            get { return strings; }
        }

        public DocumentView()
        {
            this.InitializeComponent();
            if (!this.DesignMode) {
                // FindForm on a form returns the form itself, so the key is the runtime subclass
                // name, and each derived view gets its own string table.
                this.strings = new Localization(this.FindForm().GetType().Name);
            }
        }

        private void DocumentView_Load(object sender, EventArgs e)
        {
            // Each hook below may rely on the ones before it. Editors are set up after the layout,
            // and options are loaded last so they can act on both.
            Helpers.SetMenuManager(this);
            if (StatusBar != null)
                StatusBar.Visible = false;
            if (!this.localized)
                this.OnLocalizeStrings();
            
            this.OnLoadLayout();
            this.OnSetupEditors();
            this.OnLoadOptions();
            
            
            //If we have a parent and the parent is an Activity type module then sync the selection
            if (this.Module != null && this.Module.Parent != null && this.Module.Parent as IActivityDocumentModule != null && this.Module != null && this.Module as IActivityDocumentModule != null)
                (this.Module as IActivityDocumentModule).Selection = (module.Parent as IActivityDocumentModule).Selection; 
        }
                
        /// <summary>
        /// override to localize all controls in the view -- also the title of the form itself
        /// this will happen AFTER the module as been constructed and set to mdiparent
        /// </summary>
        public virtual void OnLocalizeStrings() {
            this.localized = true;
        }
        
        /// <summary>
        /// pull user settings and set ui options here
        /// </summary>
        protected virtual void OnLoadOptions() { }

        /// <summary>
        /// save user settings here
        /// </summary>
        protected virtual void OnSaveOptions() { }

        /// <summary>
        /// here we will setup repository editors that will be used throughout the app
        /// </summary>
        protected virtual void OnSetupEditors() { }
        
        /// <summary>
        /// save the current UI layout here
        /// </summary>
        protected virtual void OnSaveLayout() { }

        /// <summary>
        /// load up UI layout here:
        /// label fonts backgrounds, etc
        /// </summary>
        protected virtual void OnLoadLayout() { }
        
        
        /// <summary>
        /// Create a panel for the UI, docked as a tab when a root panel already exists
        /// </summary>
        /// <param name="module"></param>
        /// <returns></returns>
        public DockPanel CreatePanel(IDocumentModule module)
        {
            // Layout is suspended so that adding, sizing and tabbing the panel causes one layout
            // pass.
            this.SuspendLayout();
            DockPanel newPanel = null;
            
            // Every panel after the first is tabbed into the first root panel rather than stacked
            // as a new bottom dock.
            if (this.dckManager.RootPanels.Count > 0)
            {
                DockPanel panel = dckManager.RootPanels[0];
                newPanel = dckManager.AddPanel(DockingStyle.Bottom);
                newPanel.Text = module.View.Text;
                newPanel.DockAsTab(panel);
            }
            else
            {
                newPanel = dckManager.AddPanel(DockingStyle.Bottom);
                newPanel.Text = module.View.Text;                
                // The first panel takes half the client height, for example 477 / 2 = 238 with
                // integer division, and floats at that same size. It starts hidden until it is
                // activated.
                newPanel.Height = this.ClientSize.Height / 2;
                newPanel.FloatSize = new System.Drawing.Size(newPanel.Width, newPanel.Height);
                newPanel.Visibility = DockVisibility.Hidden;
            }
            
            this.ResumeLayout();
            return newPanel;
        }
        
        public void ActivatePanel(DockPanel panel)
        {
            dckManager.ActivePanel = panel;
        }
        
        public void RemovePanel(DockPanel panel)
        {
            dckManager.RemovePanel(panel);
        }
        
        public void AddToPanel(Control panel)
        {            
            // A top-level form cannot be parented to a control, so TopLevel must be cleared before
            // Parent is set.
            this.TopLevel = false;
            this.Parent = panel;
            this.Location = new System.Drawing.Point(0,0);
            this.Dock = DockStyle.Fill;
            // With no border and Fill docking, the form fills the host panel like a plain control.
            this.FormBorderStyle = FormBorderStyle.None;
            this.Visible = true;     
        }

        #region [ Ribbons / Status Bars and the awful but thank god it works Merging ]


        public void MergeRibbons()
        {
            // Every merge is undone first so that merging again after children change does not
            // stack stale items.
            Context.MainModule.View.UnmergeRibbon();
            this.Ribbon.UnMergeRibbon();
            if (StatusBar != null)
                StatusBar.UnMergeStatusBar();
            
            if (module.Children.Count > 0)
            {
                DocumentView view = module.Children[0].View as DocumentView;
                view.Ribbon.UnMergeRibbon(); //remove the first one, because this shit is children first before parent

                if (module.Children.Count >= 2)
                {
                    // Each child merges the previous child's ribbon. With three children, C1 takes
                    // C0, C2 takes C1, and this form then takes C2. With one child, the loop is
                    // skipped and this form merges C0 directly.
                    for (int i = 1; i < module.Children.Count; i++)
                    {
                        view = module.Children[i].View as DocumentView;
                        DocumentView prevview = module.Children[i - 1].View as DocumentView;

                        view.Ribbon.MergeRibbon(prevview.Ribbon);
                        if (view.StatusBar != null)
                            view.StatusBar.MergeStatusBar(prevview.StatusBar);
                    }
                }

                this.Ribbon.MergeRibbon(view.Ribbon);
                if (StatusBar != null)
                    StatusBar.MergeStatusBar(view.StatusBar);
            }

            
            // The first page of the first category is taken as home, so the ribbon needs at least
            // one category with a page.
            DevExpress.XtraBars.Ribbon.RibbonPage home = this.Ribbon.PageCategories[0].Pages[0];            
            // Floating documents, or those with no Document, keep their ribbon to themselves and
            // are not merged into the main view.
            if (module.Document != null && !module.Document.IsFloating) 
            {
                Context.MainModule.View.MergeRibbon(this.Ribbon);
                Context.MainModule.View.Ribbon.SelectedPage = home;
            }
        }


        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // Options and layout are saved before base raises FormClosed, so handlers see the
            // saved state.
            this.OnSaveOptions();
            this.OnSaveLayout();
            base.OnFormClosed(e);
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DocumentView));
            this.dckManager = new DockManager(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.dckManager)).BeginInit();
            this.SuspendLayout();
            // 
            // dckManager
            // 
            this.dckManager.Form = this;                        
            this.dckManager.TopZIndexControls.AddRange(new string[] {
            "DevExpress.XtraBars.BarDockControl",
            "DevExpress.XtraBars.StandaloneBarDockControl",
            "System.Windows.Forms.StatusBar",
            "DevExpress.XtraBars.Ribbon.RibbonStatusBar",
            "DevExpress.XtraBars.Ribbon.RibbonControl"});
            // 
            // DocumentView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(721, 477);            
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "DocumentView";
            this.Text = "Document";
            this.Load += new System.EventHandler(this.DocumentView_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dckManager)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion



        #region IDocumentView Members

        /// <summary>
        /// Explicit member that exposes the form's MdiParent through the interface.
        /// </summary>
        System.Windows.Forms.Form IDocumentView.MdiParent
        {
            get
            {
                return this.MdiParent;
            }
            set
            {
                this.MdiParent = value;
            }
        }

        #endregion

        #region IView Members

        /// <summary>
        /// Forwards subscriptions straight to the form's own FormClosed event.
        /// </summary>
        event System.Windows.Forms.FormClosedEventHandler IView.FormClosed
        {
            add { this.FormClosed += value; }
            remove { this.FormClosed -= value; }
        }

        void IView.Show()
        {
            this.Show();
        }

        void IView.Close()
        {
            this.Close();
        }

        #endregion
    }
}
