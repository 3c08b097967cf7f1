/*
 * Shows a local HTML page in an embedded web browser inside a ribbon document window, and loads
 * that page when the window's Load event fires. The designer turns off the browser's context menu,
 * shortcuts and drag-and-drop, and suppresses script errors.
 */
using System;
using System.Collections.Generic;

using System.Windows.Forms;

namespace TomShane.Velratec
{
	internal class WelcomeView : DocumentView
	{
		public WelcomeModule Module
		{
			get { return base.Module as WelcomeModule; }
		}

		public WelcomeView()
			: base()
		{
			InitializeComponent();
			// The welcome page is marked not visible in the designer, but it is still added to the
			// default category here.
			rbcMain.DefaultCategory.Pages.Add(rbpWelcome);
		}

		#region Required Methods

		public override void OnLocalizeStrings()
		{
			base.OnLocalizeStrings();
			Text = Strings["View.Title"];

			rbpWelcome.Text = Strings["RibbonPage.Welcome"];
		}

		#endregion

		private void WelcomeView_Load(object sender, EventArgs e)
		{
			var url = Helpers.GetDocumentPath("Index.htm");
			// new Uri needs an absolute path or URI, so GetDocumentPath must return one or this
			// line throws.
			browser.Url = new Uri(url);
		}

		#region Component Designer generated code

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WelcomeView));
			this.rbcMain = new DocumentRibbon();
			this.imcSmall = new DevExpress.Utils.ImageCollection(this.components);
			this.imcLarge = new DevExpress.Utils.ImageCollection(this.components);
			this.rbpWelcome = new DevExpress.XtraBars.Ribbon.RibbonPage();
			this.rpgWelcome = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
			this.stbMain = new DevExpress.XtraBars.Ribbon.RibbonStatusBar();
			this.browser = new System.Windows.Forms.WebBrowser();
			((System.ComponentModel.ISupportInitialize)(this.rbcMain)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.imcSmall)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.imcLarge)).BeginInit();
			this.SuspendLayout();
			// 
			// rbcMain
			// 
			this.rbcMain.ApplicationButtonText = null;
			this.rbcMain.AutoSizeItems = true;
			this.rbcMain.ExpandCollapseItem.Id = 0;
			this.rbcMain.ExpandCollapseItem.Name = "";
			this.rbcMain.Images = this.imcSmall;
			this.rbcMain.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
				this.rbcMain.ExpandCollapseItem});
			this.rbcMain.ItemsVertAlign = DevExpress.Utils.VertAlignment.Top;
			this.rbcMain.LargeImages = this.imcLarge;
			this.rbcMain.Location = new System.Drawing.Point(0, 0);
			this.rbcMain.MaxItemId = 15;
			this.rbcMain.Name = "rbcMain";
			this.rbcMain.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
				this.rbpWelcome});
			this.rbcMain.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonControlStyle.Office2010;
			this.rbcMain.ShowApplicationButton = DevExpress.Utils.DefaultBoolean.False;
			this.rbcMain.ShowToolbarCustomizeItem = false;
			this.rbcMain.Size = new System.Drawing.Size(552, 49);
			this.rbcMain.StatusBar = this.stbMain;
			this.rbcMain.Toolbar.ShowCustomizeItem = false;
			this.rbcMain.TransparentEditors = true;
			// 
			// imcSmall
			// 
			this.imcSmall.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imcSmall.ImageStream")));
			// 
			// imcLarge
			// 
			this.imcLarge.ImageSize = new System.Drawing.Size(32, 32);
			this.imcLarge.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imcLarge.ImageStream")));
			// 
			// rbpWelcome
			// 
			this.rbpWelcome.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
				this.rpgWelcome});
			this.rbpWelcome.Name = "rbpWelcome";
			this.rbpWelcome.Visible = false;
			// 
			// rpgWelcome
			// 
			this.rpgWelcome.Name = "rpgWelcome";
			this.rpgWelcome.ShowCaptionButton = false;
			this.rpgWelcome.Text = "Welcome";
			// 
			// stbMain
			// 
			this.stbMain.Location = new System.Drawing.Point(0, 460);
			this.stbMain.Name = "stbMain";
			this.stbMain.Ribbon = this.rbcMain;
			this.stbMain.Size = new System.Drawing.Size(552, 31);
			// 
			// browser
			// 
			this.browser.AllowWebBrowserDrop = false;
			this.browser.Dock = System.Windows.Forms.DockStyle.Fill;
			this.browser.IsWebBrowserContextMenuEnabled = false;
			this.browser.Location = new System.Drawing.Point(0, 49);
			this.browser.MinimumSize = new System.Drawing.Size(20, 20);
			this.browser.Name = "browser";
			this.browser.ScriptErrorsSuppressed = true;
			this.browser.Size = new System.Drawing.Size(552, 411);
			this.browser.TabIndex = 17;
			this.browser.WebBrowserShortcutsEnabled = false;
			// 
			// WelcomeView
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(552, 491);
			this.Controls.Add(this.browser);
			this.Controls.Add(this.stbMain);
			this.Controls.Add(this.rbcMain);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "WelcomeView";
			this.Ribbon = this.rbcMain;
			this.StatusBar = this.stbMain;
			this.Text = "";
			this.Load += new System.EventHandler(this.WelcomeView_Load);
			((System.ComponentModel.ISupportInitialize)(this.rbcMain)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.imcSmall)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.imcLarge)).EndInit();
			this.ResumeLayout(false);
		}

		private DocumentRibbon rbcMain;
		private DevExpress.XtraBars.Ribbon.RibbonStatusBar stbMain;
		private DevExpress.Utils.ImageCollection imcSmall;
		private DevExpress.Utils.ImageCollection imcLarge;
		private DevExpress.XtraBars.Ribbon.RibbonPage rbpWelcome;
		private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgWelcome;
		private System.Windows.Forms.WebBrowser browser;

		#endregion
	}
}
