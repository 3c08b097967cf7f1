/*
 * Enforces free-version limits and an optional expiry date, verifies a stored activation hash and
 * checks a web feed for updates. CheckActivation rebuilds a string from the product code, the
 * configured user name and the motherboard manufacturer and product reported by WMI, hashes it and
 * compares it with the hash in ConfigFile. A match clears FreeVersion, which switches off the
 * count checks in CanCreateProject and CanSaveProject. WriteActivation stores the same hash, so a
 * later check with the same user name on the same board succeeds. The limit checks read Context's
 * shared session and current project, and show an error dialog before returning false.
 */
using System;
using System.Linq;
using TomShane.Velratec.Model;
using DevExpress.Xpo;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace TomShane.Velratec
{
    static class ActivationKeeper
    {
        /// <summary>
        /// First segment of the activation string, and the product name an update entry must match,
        /// compared case-insensitively.
        /// </summary>
        public static readonly string ProductCode = "NT2";
        public static readonly string UpdateLink = "http://www.tomshane.cz/services/updates.xml";
        /// <summary>
        /// CheckExpiration treats both MinValue and MaxValue as "no expiry", so only a real date in
        /// between can block.
        /// </summary>
        static DateTime Expiration = DateTime.MinValue;

        /// <summary>
        /// False for registered version.
        /// </summary>
        public static bool FreeVersion = true;
        /// <summary>
        /// Caps that apply only while FreeVersion is true; each is also inserted into its error
        /// message through string.Format.
        /// </summary>
        static int ProjectsAllowed = 1;
        static int ActivitiesAllowed = 10;
        static int HealthRecordsAllowed = 20;
        static int EquipmentItemsAllowed = 5;
        /// <summary>
        /// Replaced by the configured user name only when CheckActivation finds a matching hash.
        /// </summary>
        public static string User = "(not registered)";

        public static bool CanCreateProject()
        {
            if (FreeVersion)
            {
                // The cap counts existing projects, so with ProjectsAllowed at 1 a second project
                // is refused once one exists.
                int c = Context.Session.Query<Project>().Count();
                if (c >= ActivationKeeper.ProjectsAllowed)
                {
                    XtraMessageBox.Show(Context.MainModule.View, string.Format(Global.Messages["ActivationKeeper.ProjectLimit"], ProjectsAllowed), Global.Strings["Error"],
                  MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }
            return true;
        }

        public static bool CanSaveProject()
        {
            if (FreeVersion)
            {
                // Uses "greater than", so the cap itself still saves: 10 activities pass and 11
                // are refused.
                if ((Context.CurrentProject.Activities.Count > ActivationKeeper.ActivitiesAllowed))
                {
                    XtraMessageBox.Show(Context.MainModule.View, string.Format(Global.Messages["ActivationKeeper.ActivityLimit"], ActivitiesAllowed), Global.Strings["Error"],
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                // QueryInTransaction includes objects added or removed in the unit of work but not
                // yet committed, so the count matches what the save would write.
                if (Context.Session.QueryInTransaction<EquipmentItem>().ToList().Count() > ActivationKeeper.EquipmentItemsAllowed)
                {
                    XtraMessageBox.Show(Context.MainModule.View, string.Format(Global.Messages["ActivationKeeper.EquipmentLimit"], EquipmentItemsAllowed), Global.Strings["Error"],
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                if (Context.Session.QueryInTransaction<HealthRecord>().ToList().Count() > ActivationKeeper.HealthRecordsAllowed)
                {
                    XtraMessageBox.Show(Context.MainModule.View, string.Format(Global.Messages["ActivationKeeper.HealthRecordLimit"], HealthRecordsAllowed), Global.Strings["Error"],
                   MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }
            return true;
        }

        public static bool CheckExpiration()
        {
            // Example: if Expiration is set to a date in the past, DateTime.Now >= Expiration
            // holds and startup is refused; with MinValue the first test already fails.
            if (Expiration != DateTime.MaxValue && Expiration != DateTime.MinValue && DateTime.Now >= Expiration)
            {
                XtraMessageBox.Show(Global.Messages["ActivationKeeper.ExpirationMessage"], "Velratec",
                  MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Builds "ProductCode;;user;;manufacturer;;product". If WMI returns several board rows,
        /// the last one wins; if the query or enumeration throws, fixed placeholder words are used
        /// so a string can still be built and hashed.
        /// </summary>
        static string GenerateActivation(string user)
        {
            WriteLog("Generating activation...");
            string manuf = "";
            string product = "";

            System.Management.ManagementObjectSearcher mos =
            new System.Management.ManagementObjectSearcher("select Manufacturer, Product from Win32_BaseBoard");

            try
            {
                foreach (System.Management.ManagementObject mo in mos.Get())
                {
                    manuf = (string)mo.GetPropertyValue("Manufacturer");
                    product = (string)mo.GetPropertyValue("Product");
                }
            }
            catch
            {
                manuf = "Manufacturer";
                product = "Product";
            }

            string text = String.Format("{0};;{1};;{2};;{3}", ProductCode, user, manuf, product);
            WriteLog(String.Format("Manufacturer: \"{0}\"", manuf));
            WriteLog(String.Format("Product: \"{0}\"", product));
            WriteLog(String.Format("Activation code: \"{0}\"", text));

            return text;
        }

        public static void WriteActivation(string user)
        {
            ConfigFile.UserName = user;
            // Only the SHA-256 hash of the generated string is stored, together with the user name
            // it was built from.
            ConfigFile.ActivationString = Security.HashSha256(GenerateActivation(user));
            ConfigFile.SaveChanges();
            ActivationKeeper.WriteLog("Activation has been written to config file.");
        }

        public static bool CheckActivation()
        {
            ActivationKeeper.WriteLog("Checking activation...");
            bool check = false;
            try
            {
                string userName = ConfigFile.UserName;
                string saved = ConfigFile.ActivationString;
                // The hash is recomputed on every check, so editing the stored user name or
                // running on a board with a different manufacturer or product yields a mismatch
                // and leaves the free version active.
                string generated = Security.HashSha256(GenerateActivation(userName));

                ActivationKeeper.WriteLog(String.Format("User name: \"{0}\"", userName));
                ActivationKeeper.WriteLog(String.Format("Saved activation: \"{0}\"", saved));
                ActivationKeeper.WriteLog(String.Format("Generated activation: \"{0}\"", generated));

                check = (saved == generated);

                // Set in both directions, so a failed check after a successful one switches the
                // limits back on.
                FreeVersion = !check;
                if (!FreeVersion)
                    User = userName;
            }
            catch
            {
                // Any exception while reading the config or hashing forces the free version; the
                // finally block still logs, with check still false.
                FreeVersion = true;
                return false;
            }
            finally
            {
                ActivationKeeper.WriteLog(String.Format("Activation state: \"{0}\"", check));
            }

            return check;
        }

        /// <summary>
        /// Expects a root update element with product, version, url and date attributes. A missing
        /// attribute, unparsable date or version, network failure or bad URL all land in the catch
        /// and show the server-error message. Example: feed version 2.1.0 against an installed
        /// 2.0.5 with a matching product code offers the download.
        /// </summary>
        public static void CheckUpdates()
        {
            System.Net.WebClient client = new System.Net.WebClient();
            try
            {
                // With DetectProxy off the proxy is null, which makes WebClient connect directly.
                client.Proxy = Context.Options.DetectProxy ? System.Net.WebRequest.DefaultWebProxy : null;
                string xml = client.DownloadString(ActivationKeeper.UpdateLink);
                System.Xml.Linq.XDocument doc = System.Xml.Linq.XDocument.Parse(xml);
                System.Xml.Linq.XElement update = doc.Element("update");
                string product = update.Attribute("product").Value;
                string versionNew = update.Attribute("version").Value;
                string link = update.Attribute("url").Value;
                DateTime date = (DateTime)update.Attribute("date");

                Uri linkUri;
                // Only an absolute http or https URL is accepted, because the link is passed to
                // Process.Start and opened by the shell.
                if (!Uri.TryCreate(link, UriKind.Absolute, out linkUri) ||
                    (linkUri.Scheme != Uri.UriSchemeHttp && linkUri.Scheme != Uri.UriSchemeHttps))
                {
                    throw new FormatException();
                }

                Version version = new Version(versionNew);
                if (product.ToLower() == ActivationKeeper.ProductCode.ToLower() && version > new Version(Application.ProductVersion))
                {
                    if (XtraMessageBox.Show(Context.MainModule.View, Global.Messages["ActivationKeeper.NewVersionAvailable"], Global.Strings["Information"],
                        MessageBoxButtons.YesNo, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                    {
                        System.Diagnostics.Process.Start(linkUri.AbsoluteUri);
                    }
                }
                else
                {
                    XtraMessageBox.Show(Context.MainModule.View, Global.Messages["ActivationKeeper.MostRecentVersionInstalled"], Global.Strings["Information"],
                MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch
            {
                XtraMessageBox.Show(Context.MainModule.View, Global.Messages["ActivationKeeper.ServerError"], Global.Strings["Error"],
                MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // Runs on success and failure alike, so the client is released even when the
                // download or parsing throws.
                client.Dispose();
            }
        }

        public static void WriteLog(string message)
        {
        }
    }
}
