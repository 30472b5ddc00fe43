/*
 * Decides at startup whether the program may run under its license, and persists the user's chosen
 * skin. The license check takes one of three paths, all reading files from the "xml" folder beside
 * the assembly. If bypass.key is present, only the chk file is consulted. Otherwise a serial from
 * sn.sn (asked for once, then stored) is validated online, or, if no web connection is found, the
 * chk file is used again. On the paths that succeed, results land in globaleWerte.Instance() and,
 * except on the offline path, also in SerialServiceData.SerialDataInternal.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using MITETOR.classes;
using K3Daten;
using k3Projects;
using DevExpress.XtraEditors;
using DevExpress.XtraScheduler.Native;
using System.Security.Policy;
using System.Security.Cryptography;
using System.Security.Authentication;
using DevExpress.XtraEditors.Controls;
using DevExpress.LookAndFeel;
using System.Data.SqlTypes;

namespace P3
{
    public partial class P3_MainForm : DevExpress.XtraBars.FluentDesignSystem.FluentDesignForm, Ip3ProjectConnector, ISubject
    {
        #region  init

        /// <summary>
        /// Returns true when the program may start. A false result after a message means an expired
        /// or invalid license. False with no message means a cancelled serial prompt, an empty
        /// serial table or serial, or a serial the service did not recognise.
        /// </summary>
        private bool checkKOSerial()
        {
            // Set before any branch so the license count already holds 1000 even on paths that
            // return early.
            globaleWerte.Instance().anzahlLizenzen = 1000;
            string stringChkClient4digit = Path.Combine(streamHelper.AssemblyDirectory, "xml");
            stringChkClient4digit += @"\bypass.key";
            // The presence of bypass.key alone selects this branch; its contents are never read.
            FileInfo file4digit = new FileInfo(stringChkClient4digit);
            if (file4digit.Exists == true)
            {
                string stringChkClient4 = Path.Combine(streamHelper.AssemblyDirectory, "xml");
                stringChkClient4 += @"\chk";


                FileInfo file4 = new FileInfo(stringChkClient4);
                if (!file4.Exists)   // alte kunden haben noch keine chk datei
                    return true;

                string line;
                int i = 0;
                using (System.IO.StreamReader f = new System.IO.StreamReader(stringChkClient4))
                {
                    // Only the second and third lines of chk are used (i counts from 0); any
                    // further lines are read and ignored.
                    while ((line = f.ReadLine()) != null)
                    {

                        // On this branch the second line's text is not compared with anything. Its
                        // mere presence sets VertriebDurch to crisos.
                        if (i == 1)
                        {
                            globaleWerte.Instance().VertriebDurch = globaleWerte.vertrieb.crisos;
                        }
                        if (i == 2)
                        {
                            try
                            {
                                // The third line is parsed as a date with the current culture, and
                                // a 30-day grace period follows it. A date 30 days before today
                                // passes, since AddDays(30) equals today and is not earlier; 31
                                // days before fails.
                                DateTime validiGueltigkeit = DateTime.Parse(line);
                                if (validiGueltigkeit.AddDays(30) < DateTime.Today)
                                {
                                    XtraMessageBox.Show(TLS_UngueltigeLizenz);
                                    return false;
                                }
                            }
                            catch { }
                        }
                        i++;
                    }
                }

                globaleWerte.Instance().anzahlLizenzen = 1000;

                // Publishes the outcome for the rest of the program through the static
                // SerialDataInternal object, flagged as an old-customer installation.
                SerialServiceData.SerialDataInternal.oldCustomerVersion = true;
                SerialServiceData.SerialDataInternal.VertriebDurch = (int)globaleWerte.Instance().VertriebDurch;
                SerialServiceData.SerialDataInternal.anzahlLizenzen = globaleWerte.Instance().anzahlLizenzen;
                return true;
            }
            else
            {


                // The column and table name are added once per form instance. DataTable.WriteXml
                // needs a table name set, and the "sn" column is what later reads look up.
                if (!dtSerial.Columns.Contains("sn"))
                {
                    dtSerial.Columns.Add("sn", typeof(string));
                    dtSerial.TableName = "serial";
                }

                string stringChkSn = Path.Combine(streamHelper.AssemblyDirectory, "xml");
                stringChkSn += @"\sn.sn";
                FileInfo fileSn = new FileInfo(stringChkSn);
                // With no stored serial, the user is prompted once, and the answer is written to
                // sn.sn so later starts skip the dialog.
                if (!fileSn.Exists)
                {
                    using (MITETOR.serialInputProvider newSerial = new MITETOR.serialInputProvider())
                    {
                        // Cancel aborts startup after setEmailData(false); no file is written, so
                        // the prompt appears again next time.
                        if (newSerial.ShowDialog() == DialogResult.Cancel)
                        {
                            setEmailData(false);
                            return false;
                        }
                        else
                        {
                            System.Data.DataRow drSerial = dtSerial.NewRow();
                            drSerial["sn"] = newSerial.Serial;
                            dtSerial.Rows.Add(drSerial);
                            dtSerial.WriteXml(stringChkSn);
                        }
                    }
                    dtSerial.ReadXml(stringChkSn);
                    if (dtSerial.Rows.Count == 0)
                    {
                        setEmailData(false);
                        return false;
                    }
                }
                // Rows are reloaded from sn.sn; only row 0's "sn" value is sent for validation
                // below.
                dtSerial.ReadXml(stringChkSn);
                if (dtSerial.Rows.Count == 0)
                {
                    setEmailData(false);
                    return false;
                }
                var dt = new System.Data.DataTable();

                // Stops HttpWebRequest-based calls from sending an Expect: 100-continue header and
                // waiting for the server's interim reply before the body.
                System.Net.ServicePointManager.Expect100Continue = false;

                // Without a detected web connection, the offline branch at the else below decides
                // from the chk file alone.
                if (HelperClassStreamHelper.WebIsConnected())
                {
                    try
                    {
                        // A plain HTTP binding with no transport or message security, pointed at
                        // the serial service endpoint.
                        var httpBinding = new System.ServiceModel.BasicHttpBinding(System.ServiceModel.BasicHttpSecurityMode.None);
                        var address = new System.ServiceModel.EndpointAddress("http://licensing.example/serials/Serials.svc");

                        var uri = new Uri("http://portal.example");

                        //Proxy ermitteln
                        System.Net.HttpWebRequest request = (System.Net.HttpWebRequest)System.Net.HttpWebRequest.Create("http://licensing.example");
                        // Asks the system proxy settings which proxy would serve a request to the
                        // licensing host. The binding is told to use the default web proxy only
                        // when that lookup yields a host.
                        System.Net.IWebProxy proxy = request.Proxy;
                        if (proxy != null)
                        {
                            Uri proxyURI = proxy.GetProxy(request.RequestUri);
                            if (!string.IsNullOrEmpty(proxyURI.Host))
                                httpBinding.UseDefaultWebProxy = true;
                        }
                        var c = new K3Serials.K3SerialsClient(httpBinding, address);

                        // The scope makes the client's channel the current operation context for
                        // the service call made inside it.
                        using (new System.ServiceModel.OperationContextScope(c.InnerChannel))
                        {
                            string kundenSerial = dtSerial.Rows[0]["sn"].ToString();
                            // An empty serial skips the call, and the method ends at the final
                            // return false.
                            if(!string.IsNullOrEmpty(kundenSerial))
                            {
                                    K3Serials.Serial deserializedSerial = c.ValidateKundenSerial(kundenSerial);
                                // A result without KundenSerial means the serial was not
                                // recognised. Control then leaves all blocks and reaches the final
                                // return false with no message.
                                if (deserializedSerial.KundenSerial != null)
                                {
                                    // validUntil must lie strictly after today. A serial valid
                                    // until today's date is already rejected with the
                                    // invalid-license message.
                                    if (deserializedSerial.validUntil > DateTime.Today)
                                    {
                                        string stringChkClient4 = Path.Combine(streamHelper.AssemblyDirectory, "xml");
                                        stringChkClient4 += @"\chk";


                                        FileInfo file4 = new FileInfo(stringChkClient4);
                                        // Without a chk file, the distribution channel is set to
                                        // crisos here. VertriebDurch on globaleWerte is assigned
                                        // crisos again just before returning.
                                        if (!file4.Exists)
                                            globaleWerte.Instance().VertriebDurch = globaleWerte.vertrieb.crisos;

                                        globaleWerte.Instance().hatKursleiterModul = deserializedSerial.hatKursleiterModul;
                                        globaleWerte.Instance().anzahlLizenzen = deserializedSerial.anzahlLizenzen;


                                        // These four fields are set first, and the region below
                                        // then overwrites them (including oldCustomerVersion and
                                        // VertriebDurch) with the service's values.
                                        SerialServiceData.SerialDataInternal.oldCustomerVersion = true;
                                        SerialServiceData.SerialDataInternal.VertriebDurch = deserializedSerial.VertriebDurch;
                                        SerialServiceData.SerialDataInternal.anzahlLizenzen = globaleWerte.Instance().anzahlLizenzen;
                                        SerialServiceData.SerialDataInternal.KundenSerial = kundenSerial;

                                        #region SerialServiceData adjustments
                                        SerialServiceData.SerialDataInternal.AbacusSerialKey = SerialServiceData.SerialDataInternal.AbacusSerialKey = deserializedSerial.AbacusSerialKey;
                                        SerialServiceData.SerialDataInternal.anzahlLizenzen = deserializedSerial.anzahlLizenzen;
                                        SerialServiceData.SerialDataInternal.CloudConnetionData = deserializedSerial.CloudConnetionData;
                                        SerialServiceData.SerialDataInternal.DatevSerialKey = deserializedSerial.DatevSerialKey;
                                        SerialServiceData.SerialDataInternal.hasAbacusInterface = deserializedSerial.hasAbacusInterface;
                                        SerialServiceData.SerialDataInternal.hasCashAccountBook = deserializedSerial.hasCashAccountBook;
                                        SerialServiceData.SerialDataInternal.hasClientExtension = deserializedSerial.hasClientExtension;
                                        SerialServiceData.SerialDataInternal.hasClientExtensionForDifferentCompanies = deserializedSerial.hasClientExtensionForDifferentCompanies;
                                        SerialServiceData.SerialDataInternal.hasCloudDB = deserializedSerial.hasCloudDB;
                                        SerialServiceData.SerialDataInternal.hasCourseleaderAccounting = deserializedSerial.hasCourseleaderAccounting;
                                        SerialServiceData.SerialDataInternal.hasCustomDataExtension = deserializedSerial.hasCustomDataExtension;
                                        SerialServiceData.SerialDataInternal.hasDatevInterface = deserializedSerial.hasDatevInterface;
                                        SerialServiceData.SerialDataInternal.hasEntranceControlInterface = deserializedSerial.hasEntranceControlInterface;
                                        SerialServiceData.SerialDataInternal.hasESRRights = deserializedSerial.hasESRRights;
                                        SerialServiceData.SerialDataInternal.hasEWVInterface = deserializedSerial.hasEWVInterface;
                                        SerialServiceData.SerialDataInternal.hasExtendedMembershipAccess = deserializedSerial.hasExtendedMembershipAccess;
                                        SerialServiceData.SerialDataInternal.hasLexwareInterface = deserializedSerial.hasLexwareInterface;
                                        SerialServiceData.SerialDataInternal.hasLightVersion = deserializedSerial.hasLightVersion;
                                        SerialServiceData.SerialDataInternal.hasMultilinugualInterface = deserializedSerial.hasMultilinugualInterface;
                                        SerialServiceData.SerialDataInternal.hasOneWorkspaceLicence = deserializedSerial.hasOneWorkspaceLicence;
                                        SerialServiceData.SerialDataInternal.hasSEPARights = deserializedSerial.hasSEPARights;
                                        SerialServiceData.SerialDataInternal.hasStatisticRights = deserializedSerial.hasStatisticRights;
                                        SerialServiceData.SerialDataInternal.hasSupportRights = deserializedSerial.hasSupportRights;
                                        SerialServiceData.SerialDataInternal.hasSurveyRights = deserializedSerial.hasSurveyRights;
                                        SerialServiceData.SerialDataInternal.hasUpdateRights = deserializedSerial.hasUpdateRights;
                                        SerialServiceData.SerialDataInternal.hasVoucherModule = deserializedSerial.hasVoucherModule;
                                        SerialServiceData.SerialDataInternal.hasWebshop = deserializedSerial.hasWebshop;
                                        SerialServiceData.SerialDataInternal.hatKursleiterModul = deserializedSerial.hatKursleiterModul;
                                        SerialServiceData.SerialDataInternal.Kundenname = deserializedSerial.Kundenname;
                                        SerialServiceData.SerialDataInternal.KundenSerial = deserializedSerial.KundenSerial;
                                        SerialServiceData.SerialDataInternal.LexwareSerialKey = deserializedSerial.LexwareSerialKey;
                                        SerialServiceData.SerialDataInternal.oldCustomerVersion = deserializedSerial.oldCustomerVersion;
                                        SerialServiceData.SerialDataInternal.specialUpdatePath = deserializedSerial.specialUpdatePath;
                                        SerialServiceData.SerialDataInternal.validUntil = deserializedSerial.validUntil;
                                        SerialServiceData.SerialDataInternal.VertriebDurch = deserializedSerial.VertriebDurch;
                                        #endregion
                                        // Every successful online validation ends with
                                        // VertriebDurch set to crisos on globaleWerte, while
                                        // SerialDataInternal keeps the service's VertriebDurch
                                        // value.
                                        globaleWerte.Instance().VertriebDurch = globaleWerte.vertrieb.crisos;

                                        return true;
                                    }
                                    else
                                    {
                                        XtraMessageBox.Show(TLS_UngueltigeLizenz);
                                        return false;
                                    }
                                }
                            }
                        }
                    }

                    catch (Exception f)
                    {
                        // Any failure in the service call, including proxy lookup or a
                        // deserialisation error, is only shown as a message. Execution then falls
                        // through to the final return false.
                        XtraMessageBox.Show(f.Message);
                    }
                }

                else
                {
                    string stringChkClient4 = Path.Combine(streamHelper.AssemblyDirectory, "xml");
                    stringChkClient4 += @"\chk";


                    // Offline, a chk file is mandatory; without it the license is reported
                    // invalid.
                    FileInfo file4 = new FileInfo(stringChkClient4);
                    if (!file4.Exists)
                    {
                        XtraMessageBox.Show(TLS_UngueltigeLizenz);
                        return false;
                    }

                    string line;
                    int i = 0;
                    using (System.IO.StreamReader f = new System.IO.StreamReader(stringChkClient4))
                    {
                        while ((line = f.ReadLine()) != null)
                        {

                            if (i == 1)
                            {

                                // The second line is matched against enum names. "k3" selects k3,
                                // and any other text selects DigiCircle. Then "partner" overrides
                                // that, so a line reading partner ends as partner rather than
                                // DigiCircle.
                                if (globaleWerte.vertrieb.k3.ToString() == line)
                                    globaleWerte.Instance().VertriebDurch = globaleWerte.vertrieb.k3;
                                else
                                    globaleWerte.Instance().VertriebDurch = globaleWerte.vertrieb.DigiCircle;

                                if (globaleWerte.vertrieb.partner.ToString() == line)
                                    globaleWerte.Instance().VertriebDurch = globaleWerte.vertrieb.partner;

                            }
                            if (i == 2)
                            {
                                try
                                {
                                    // Same 30-day grace rule and silent skip on an unparsable date
                                    // as on the bypass.key branch.
                                    DateTime validiGueltigkeit = DateTime.Parse(line);
                                    if (validiGueltigkeit.AddDays(30) < DateTime.Today)
                                    {
                                        XtraMessageBox.Show(TLS_UngueltigeLizenz);
                                        return false;
                                    }
                                }
                                catch { }
                            }
                            i++;
                        }
                    }

                    // The offline path grants 1000 licenses but leaves SerialDataInternal
                    // unchanged.
                    globaleWerte.Instance().anzahlLizenzen = 1000;
                    return true;

                }
                // Reached after a caught service exception, an empty serial, or a result without
                // KundenSerial.
                return false;
            }
        }

        /// <summary>
        /// The auto-property replaces the base form's BackgroundImage logic. Assigning it only
        /// stores the image here and does not pass it to the base implementation.
        /// </summary>
        public override Image BackgroundImage { get; set; }


        /// <summary>
        /// Saves the current skin and SVG palette to the logged-in user's tbl_login record whenever
        /// the global look and feel changes.
        /// </summary>
        private void Default_StyleChanged(object sender, EventArgs e)
        {
            // While InitLookAndFeelSetting is true, style changes are not written back. This keeps
            // the values being applied from storage from being saved again.
            if (InitLookAndFeelSetting) return;
            var skin = UserLookAndFeel.Default.SkinName;
            var palette = UserLookAndFeel.Default.ActiveSvgPaletteName;
            // A fresh unit of work per change. Save queues the modified user object, and only
            // CommitChanges writes it to the database, so both calls are needed.
            var uow = globaleWerte.Instance().dbConnect.GetNewUnitOfWork();
            tbl_login user = uow.GetObjectByKey<tbl_login>(selLoginUser.id_user);
            user.SkinName = skin;
            user.SVGPalette = palette;
            user.Save();
            uow.CommitChanges();
        }

        #endregion
    }
}
