using System;
using System.Data;
using System.Linq;
using System.Net.NetworkInformation;
using System.Windows.Forms;
using DevExpress.Xpo;

namespace K3Daten
{
    /// <summary>
    /// Helpers for imports and the start of the programs: network state, new contact details and
    /// addresses of a person. Members that exist in streamHelper or Helpers hand on to them.
    /// </summary>
    public static class HelperClassStreamHelper
    {
        /// <summary>
        /// True when a network interface other than loopback is up and has a gateway, so that
        /// hosts outside this machine can be reached. Offline, the user is told so unless
        /// mitMeldung is false.
        /// </summary>
        public static bool WebIsConnected(bool mitMeldung = true)
        {
            bool connected = false;
            try
            {
                if (NetworkInterface.GetIsNetworkAvailable())
                {
                    connected = NetworkInterface.GetAllNetworkInterfaces().Any(ni =>
                        ni.OperationalStatus == OperationalStatus.Up
                        && ni.NetworkInterfaceType != NetworkInterfaceType.Loopback
                        && ni.NetworkInterfaceType != NetworkInterfaceType.Tunnel
                        && ni.GetIPProperties().GatewayAddresses.Count > 0);
                }
            }
            catch (NetworkInformationException)
            {
                connected = false;
            }

            if (!connected && mitMeldung)
                MessageBox.Show("Keine Verbindung zum Internet.");
            return connected;
        }

        /// <summary>
        /// The MAC address of the first active network interface (12 hex digits), or empty.
        /// </summary>
        public static string GetMac()
        {
            var nic = NetworkInterface.GetAllNetworkInterfaces()
                .Where(ni => ni.OperationalStatus == OperationalStatus.Up && ni.NetworkInterfaceType != NetworkInterfaceType.Loopback)
                .FirstOrDefault(ni => ni.GetPhysicalAddress().GetAddressBytes().Length > 0);
            return nic?.GetPhysicalAddress().ToString() ?? string.Empty;
        }

        public static void writeEventsToFile(string time, string doing)
        {
            streamHelper.writeEventsToFile(time, doing);
        }

        public static int CashNummernCheck(int Year = 0, int VeranstalterID = 0, Session ses = null)
        {
            return Helpers.CashNummernCheck(Year, VeranstalterID, ses);
        }

        public static DataTable createdtUmsatzsteuer()
        {
            return Helpers.createdtUmsatzsteuer();
        }

        /// <summary>
        /// The display text of an invoice made of order lines: one line "quantity * product:
        /// gross amount +" per order line, then "Gesamtbetrag: total =" (one colon a line, as
        /// streamHelperCalculations reads such a text).
        /// </summary>
        public static string createOrderAnzeigeString(System.Collections.Generic.List<tblOrders> orders)
        {
            string anzeige = string.Empty;
            foreach (tblOrders order in orders.OrderBy(x => x.OrderItem))
                anzeige += string.Format("{0:0.##} * {1}: {2} +", order.Quantity, (order.DescriptionProduct ?? string.Empty).Replace(":", " "), streamHelper.getCurVal(order.TotalPriceBrutto)) + Environment.NewLine;
            anzeige += string.Format("Gesamtbetrag: {0} =", streamHelper.getCurVal(orders.Sum(x => x.TotalPriceBrutto)));
            return anzeige;
        }

        /// <summary>The layout of a tree list (columns, order, widths) as stored in centralStorageEngine.doc.</summary>
        public static byte[] GetBuffer(DevExpress.XtraTreeList.TreeList tree)
        {
            using (System.IO.MemoryStream ms = new System.IO.MemoryStream())
            {
                tree.SaveLayoutToStream(ms);
                return ms.ToArray();
            }
        }

        /// <summary>The layout of a grid view as stored in centralStorageEngine.doc.</summary>
        public static byte[] GetBuffer(DevExpress.XtraGrid.Views.Base.BaseView view)
        {
            using (System.IO.MemoryStream ms = new System.IO.MemoryStream())
            {
                view.SaveLayoutToStream(ms);
                return ms.ToArray();
            }
        }

        /// <summary>Where a group's header button is shown, in the coordinates of the layout control.</summary>
        public static System.Drawing.Rectangle GetButtonBounds(DevExpress.XtraEditors.ButtonPanel.BaseButton button)
        {
            return button == null ? System.Drawing.Rectangle.Empty : button.Bounds;
        }

        /// <summary>
        /// Sets the address of the given kind (Adressart) of a person, adding one if the person
        /// has none of that kind, and saves it.
        /// </summary>
        public static tblAdresse setNewAdressDataSingleValue(string landeskennzeichen, string plz, string hausnummer, string adressart, string ort, string strasse, string zusatzInfo, tblTeilnehmer teil)
        {
            tblAdresse adresse = teil.TeilnehmerAdresse.FirstOrDefault(a => a.Adressart == adressart);
            if (adresse == null)
            {
                adresse = new tblAdresse(teil.Session);
                adresse.Adressart = adressart;
                adresse.RefToTblTeilnehmerAd = teil;
            }
            adresse.Landeskennzeichen = landeskennzeichen;
            adresse.PLZ = plz;
            adresse.Hausnummer = hausnummer;
            adresse.Ort = ort;
            adresse.Strasse = strasse;
            adresse.ZusatzInfo = zusatzInfo;
            adresse.Save();
            return adresse;
        }

        public static void setNewContactDetails(string telefon, string telefonGeschaeftlich, string mobil, string eMail, tblTeilnehmer teil, DataTable kontaktarten, bool vorhandeneUeberschreiben)
        {
            setNewContactDetails(telefon, telefonGeschaeftlich, mobil, eMail, teil, kontaktarten, string.Empty, vorhandeneUeberschreiben);
        }

        /// <summary>
        /// Stores phone, business phone, mobile and e-mail of a person as contact details; empty
        /// values are left out. Each value goes to the person's contact detail of that kind (the
        /// names of globaleWerte's comparison lists); where the person has none, one is added under
        /// the first contact type (first column of kontaktarten, else Legacy.xml "Kontaktart") of
        /// that kind, else under the first name of the list; e-mails under eMailMethode if given.
        /// An existing value is replaced only with vorhandeneUeberschreiben.
        /// </summary>
        public static void setNewContactDetails(string telefon, string telefonGeschaeftlich, string mobil, string eMail, tblTeilnehmer teil, DataTable kontaktarten, string eMailMethode, bool vorhandeneUeberschreiben)
        {
            globaleWerte werte = globaleWerte.Instance();
            SetContactDetail(teil, telefon, werte.vergleichsListenTelefon, null, kontaktarten, vorhandeneUeberschreiben);
            SetContactDetail(teil, telefonGeschaeftlich, werte.vergleichsListenTelefonBusiness, null, kontaktarten, vorhandeneUeberschreiben);
            SetContactDetail(teil, mobil, werte.vergleichsListenMobilTelefon, null, kontaktarten, vorhandeneUeberschreiben);
            SetContactDetail(teil, eMail, werte.vergleichsListeEmails, eMailMethode, kontaktarten, vorhandeneUeberschreiben);
        }

        private static void SetContactDetail(tblTeilnehmer teil, string value, System.Collections.Generic.List<string> methodNames, string methodName, DataTable kontaktarten, bool vorhandeneUeberschreiben)
        {
            if (string.IsNullOrWhiteSpace(value))
                return;

            tblContactDetails detail = teil.TeilnehmerKontaktDetails.FirstOrDefault(c =>
                string.IsNullOrEmpty(methodName) ? methodNames.Contains(c.methodName) : c.methodName == methodName);
            if (detail != null)
            {
                if (!vorhandeneUeberschreiben && !string.IsNullOrEmpty(detail.itemContent))
                    return;
            }
            else
            {
                detail = new tblContactDetails(teil.Session);
                detail.methodName = string.IsNullOrEmpty(methodName) ? KontaktartFor(methodNames, kontaktarten) : methodName;
                detail.RefTotblTeilnehmerCD = teil;
            }
            detail.itemContent = value.Trim();
            detail.Save();
        }

        private static string KontaktartFor(System.Collections.Generic.List<string> methodNames, DataTable kontaktarten)
        {
            DataTable table = kontaktarten;
            if (table == null && globaleWerte.Instance().dsLegacy != null)
                table = globaleWerte.Instance().dsLegacy.Tables["Kontaktart"];
            if (table != null && table.Columns.Count > 0)
            {
                foreach (DataRow row in table.Rows)
                {
                    string name = row[0]?.ToString();
                    if (methodNames.Contains(name))
                        return name;
                }
            }
            return methodNames.FirstOrDefault();
        }
    }
}
