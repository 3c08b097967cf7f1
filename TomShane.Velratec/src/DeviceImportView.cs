/*
 * Lets the user pick a device reported by the communicator control, shows its details, and
 * downloads its activity files one at a time, collecting them for FileNames. OnShown hooks the
 * communicator's Error and Initialized events and calls Init; initialization runs GetDevices,
 * which fills the lookup. OK starts ReadActivities, which requests the file list, and
 * GetDeviceFile then walks that list through chained download callbacks until the index passes the
 * end and the dialog closes with OK. The close flag, shared by these paths, makes OnClosing refuse
 * to close while a read is running; Cancel sets it back only inside the communicator's cancel
 * callback.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraEditors;
using System.Windows.Forms;
using TomShane.Velratec.Communicator;
using TomShane.Velratec.Model;
using TomShane.Velratec.Core;
using System.Xml.Serialization;

namespace TomShane.Velratec
{
    internal partial class DeviceImportView : DialogView
    {
        #region Private members

        /// <summary>
        /// Collects downloaded files; each entry's Id is overwritten with the local path handed
        /// back by the communicator.
        /// </summary>
        private List<CommunicatorFile> comFiles = new List<CommunicatorFile>();
        /// <summary>
        /// OnClosing cancels any close attempt while this is false; ReadActivities clears it and
        /// the finish, error and cancel paths set it again.
        /// </summary>
        private bool close = true;

        #endregion

        #region Construction and property setting

        public DeviceImportView()
        {
            InitializeComponent();
            // CustomCheckButton acts as the "only new" filter read by GetDeviceFile.
            Buttons = DialogButtons.Ok | DialogButtons.Cancel | DialogButtons.CustomCheckButton;
        }

        public List<ImportFileInfo> FileNames
        {
            get 
            {
                // Builds a new list on each call; FileName receives x.Id, which after download
                // holds the local path, and SyncStamp receives the file's date.
                return (from x in comFiles
                        select new ImportFileInfo {FileName = x.Id, SyncStamp = x.Date}).ToList();
            }
        }

        #endregion

        #region Public Methods        

        protected override void OnLocalizeStrings()
        {
            base.OnLocalizeStrings();

            Text = Strings["View.Title"];
            Caption = Strings["View.Caption"];
            Description = Strings["View.Description"];
            lblDevices.Text = Strings["Label.Devices", ":"];            
            lblDevice.Text = Strings["Label.Device", ":"];
            lblVersion.Text = Strings["Label.Version", ":"];
            lblSupport.Text = Strings["Label.Support", ":"];
            lblFileBased.Text = Strings["Label.FileBased", ":"];
            txtDevices.Properties.NullText = txtDevice.Text = txtVersion.Text = 
                txtSupport.Text = txtFileBased.Text = Strings["Text.None"];
            lnkGarmin.Properties.Caption = Strings["Link.Communicator"];
            CustomCheckButton.Text = Strings["Check.OnlyNew"];
        }        
        
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            // Pumps pending messages so the dialog paints before Init runs under the wait cursor.
            Application.DoEvents();
            Cursor.Current = Cursors.WaitCursor;

            try
            {
                // Handlers are attached before Init so events raised during Init reach them.
                communicator.Error += new EventHandler<TomShane.Velratec.Core.ExceptionEventArgs>(OnError);                
                communicator.Initialized += new EventHandler<EventArgs>(OnInitialized);
                communicator.Init();
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        protected override void OnSetupEditors()
        {            
            base.OnSetupEditors();

            // The editors and OK stay disabled until the device list arrives and
            // SyncControls(true) runs.
            txtDevices.Enabled = btnRefresh.Enabled = OkButton.Enabled = false;
        }
        
        private void OnError(object sender, ExceptionEventArgs e)
        {
            // Clears any in-progress state so the user can close the dialog after a failure.
            close = true;
            SyncControls(true);
            XtraMessageBox.Show(this, Strings["Message.Error"] + "\r\n\r\n" + e.Exception.Message, 
                Global.Strings["Error"], MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        private void OnInitialized(object sender, EventArgs e)
        {
            GetDevices();
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            GetDevices();
        }

        private void GetDevices()
        {
            // Controls stay disabled until the callback's finally block re-enables them, even if
            // filling the lookup throws.
            SyncControls(false);
            communicator.GetDevices(delegate(List<CommunicatorDevice> devices)
            {
                try
                {                    
                    // Keeps devices that support TCX, or FIT or GPX only when file based; a device
                    // supporting only GPX that is not file based is left out.
                    Helpers.SetupLookupEdit(ref txtDevices, 
                        (from x in devices
                        where x.SupportsTcx || (x.SupportsFit && x.FileBased) || (x.SupportsGpx && x.FileBased)
                        select x).ToList(), "This", "Name");

                    // Selecting the first entry changes EditValue, which fills the detail labels
                    // and passes the device to the communicator.
                    if (devices.Count > 0)
                    {
                        txtDevices.ItemIndex = 0;
                    }
                }
                finally
                {
                    SyncControls(true);
                }
            });
        }

        private void txtDevices_EditValueChanged(object sender, EventArgs e)
        {
            // The cast relies on the lookup's values being the device objects themselves.
            CommunicatorDevice selectedDevice = (CommunicatorDevice)txtDevices.EditValue;
            if (selectedDevice != null)
            {
                txtDevice.Text = selectedDevice.Id;
                // The last two characters become the minor part: "320" shows as "3.20", while "12"
                // or "5" show as "12.0" or "5.0".
                txtVersion.Text = string.Format("{0}.{1:2N}", selectedDevice.Version.Length >= 3 ? 
                    selectedDevice.Version.Substring(0, selectedDevice.Version.Length - 2) : selectedDevice.Version,
                    selectedDevice.Version.Length >= 3 ? selectedDevice.Version.Substring(selectedDevice.Version.Length - 2, 2) : "0");
                txtFileBased.Text = selectedDevice.FileBased ? Strings["Text.Yes"] : Strings["Text.No"];
                txtSupport.Text = GetDeviceSupport(selectedDevice);
                communicator.SetDevice(selectedDevice);                
            }
            else
            {
                txtDevice.Text = txtVersion.Text = txtFileBased.Text = Strings["Text.None"];
            }
        }

        /// <summary>
        /// Builds ", GPX, FIT" for a device supporting both, then drops the leading separator to
        /// give "GPX, FIT"; returns an empty string when none apply.
        /// </summary>
        private string GetDeviceSupport(CommunicatorDevice device)
        {
            string support = "";
            if (device.SupportsGpx) support += ", GPX";
            if (device.SupportsTcx) support += ", TCX";
            if (device.SupportsFit) support += ", FIT";
            if (!string.IsNullOrEmpty(support)) support = support.Remove(0, 2);
            return support;
        }

        private void ReadActivities()
        {
            try
            {
                // Blocks closing and disables Close while the file list is requested; the callback
                // re-enables Close once the list arrives.
                close = false;                
                SyncControls(false);
                CloseButton.Enabled = false;

                CommunicatorDevice device = (CommunicatorDevice)txtDevices.EditValue;
                if (device != null)
                {
                    communicator.GetDeviceFiles(device, delegate(List<CommunicatorFile> files)
                    {
                        CloseButton.Enabled = true;
                        GetDeviceFile(device, files, 0);                        
                    });
                }
            }
            catch (Exception e)
            {
                close = true;
                SyncControls(true);
                CloseButton.Enabled = true;
                XtraMessageBox.Show(this, Strings["Message.Error"] + "\r\n\r\n" + e.Message,
                    Global.Strings["Error"], MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Downloads files[index], and its callback calls this method again with index + 1, so
        /// files are fetched strictly one after another. With "only new" checked, files whose sync
        /// status is not New are skipped first: for three files where only the last is new, index
        /// moves 0 to 2, that file is fetched, and the next call with index 3 closes the dialog
        /// with OK.
        /// </summary>
        private void GetDeviceFile(CommunicatorDevice device, List<CommunicatorFile> files, int index)
        {
            Application.DoEvents();
            int count = files.Count;            
            
            if (CustomCheckButton.Checked)
            {
                SyncStatus status = SyncStatus.Error;
                while (status != SyncStatus.New && index < count)
                {
                    status = SyncObject.GetSyncStatus(true, SyncType.Activity, files[index].Date);
                    if (status != SyncStatus.New) index++;
                    SetProgress(index, count);
                }
            }

            if (index >= count)
            {
                SyncControls(true);
                DialogResult = DialogResult.OK;
                close = true;
                Close();
                return;
            }

            // After Cancel sets close, no further download is requested.
            if (!close)
            {
                communicator.GetDeviceFile(files[index].Id, device,
                    delegate(string id, string path)
                    {
                        // Matches the returned id back to its entry before replacing the Id with
                        // the downloaded path.
                        CommunicatorFile file = files.Find(delegate(CommunicatorFile x) { return x.Id == id; });
                        file.Id = path;
                        comFiles.Add(file);
                        SetProgress(index, count);
                        GetDeviceFile(device, files, ++index);
                    });
            }
        }

        private void SetProgress(int index, int count)
        {
            // Reports (index + 1) of count as a percentage, so index 1 of 4 gives 50.
            double value = (double)(index + 1) / count * 100;
            prgTracks.EditValue = value;
            prgTracks.Refresh();
        }

        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            base.OnClosing(e);
            // Applied after the base call so the close flag decides whether closing proceeds.
            e.Cancel = !close;
        }

        protected override void OnCancelButtonClick()
        {
            base.OnCancelButtonClick();            
            // Keeps the dialog open until the communicator confirms cancellation and its callback
            // closes it.
            DialogResult = DialogResult.None;
            communicator.CancelOperations(delegate()
            {
                close = true;
                Close(); 
            });            
        }

        protected override void OnOkButtonClick()
        {
            base.OnOkButtonClick();            
            // Keeps the dialog open during the read; GetDeviceFile sets OK once every file has
            // been handled.
            DialogResult = DialogResult.None;
            prgTracks.EditValue = 0;
            ReadActivities();            
        }

        private void SyncControls(bool state)
        {
            txtDevices.Enabled = btnRefresh.Enabled = state;
            // OK is enabled only when a device is selected, and the wait cursor shows while
            // controls are disabled.
            OkButton.Enabled = state && txtDevices.EditValue != null;
            UseWaitCursor = !state;
            Cursor.Current = state ? Cursors.Default : Cursors.WaitCursor;
        }

        #endregion
    }
}
