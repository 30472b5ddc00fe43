/*
 * Declares option enums nested in the partial centralTempDataStore class. They choose how
 * instructor billing, financial-data loading, drag-and-drop targets and tariff kinds are handled.
 */
using System;
using System.Data.OleDb;
using System.Windows.Forms;
using DevExpress.Xpo;
using DevExpress.XtraEditors;
using System.ServiceModel;
using EasyHttp.Http;
using System.Data.SqlClient;
using Itenso.TimePeriod;

namespace K3Daten.Data
{
    public partial class centralTempDataStore : IDisposable
    {
        /// <summary>
        /// Option for how instructor billing is done for a customer.
        /// </summary>
        public enum KundenKursleiterAbrechnung
        {
            Normal,
            NachTatsaechlichenTagenUndTeilnehmern
        }

        /// <summary>
        /// Chooses whether Entwertungen are loaded together with all data or only on demand.
        /// </summary>
        public enum finanzdatenEntwertungenLaden
        {
            AlleDatenLaden,
            EntwertungenPerBedarfLaden
        }

        public enum finanzdatenLadenMitJahresverhalten
        {
            AlleDatenLaden,
            AlsJahresDatenLaden
        }

        public enum projectSelectedDragDropForm
        {
            Documents,
            eMails,
            projectForm
        }

        /// <summary>
        /// Values are numbered 0 to 5 in declaration order, so reordering them changes any stored
        /// integer value.
        /// </summary>
        public enum tarifArt { Tarif, AbrechnungDurchKursdaten, RabattkartenEigenschaften, RueckwirkendeVertragsabrechnung, StornoTarif, Personalabrechnung };

    }
}
