/*
 * Loads every tbl_login row into an XPCollection bound to the grid and shows the focused user's
 * rights in a property grid. New rows, deletions, passwords and rights all go into the one
 * UnitOfWork made in the constructor. They reach the database only when Speichern calls
 * CommitChanges. Rights are decoded once per user and cached in rechte. loadForm must run before
 * the buttons are used, since it creates the collection.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using DevExpress.Xpo;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Base;
using K3Daten;
using KursOrganizer;

namespace MITETOR
{
    /// <summary>
    /// Benutzerverwaltung (P3Admin): the users (tbl_login) in a grid, to add, edit and delete; the password of
    /// the selected user is set, and its rights (UserProperties, kept in tbl_login.PropertiesFile as the login
    /// reads them) are edited beside the grid. "Speichern" writes all changes.
    /// </summary>
    public partial class frmUserKonten : XtraForm
    {
        private static string TLS_Benutzerloeschen = "Soll der Benutzer gelöscht werden?";

        private readonly UnitOfWork uow;
        private XPCollection<tbl_login> xpCollectionBenutzer;
        /// <summary>
        /// Holds only users whose rights were shown; its objects are the ones the property grid
        /// edits, so edits survive focus changes until saved.
        /// </summary>
        private readonly Dictionary<tbl_login, UserProperties> rechte = new Dictionary<tbl_login, UserProperties>();

        public frmUserKonten()
        {
            InitializeComponent();
            uow = globaleWerte.Instance().dbConnect.GetNewUnitOfWork();
        }

        public void loadForm()
        {
            xpCollectionBenutzer = new XPCollection<tbl_login>(uow);
            gridControlBenutzer.DataSource = xpCollectionBenutzer;
            ShowRechte();
        }

        private void gridViewBenutzer_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            ShowRechte();
        }

        private void ShowRechte()
        {
            tbl_login benutzer = gridViewBenutzer.GetFocusedRow() as tbl_login;
            // No focused row, as in an empty grid, clears the property grid.
            propertyGridRechte.SelectedObject = benutzer == null ? null : Rechte(benutzer);
        }

        /// <summary>
        /// The rights of a user as they are edited here, read once from tbl_login.PropertiesFile; a user
        /// without readable rights starts with none.
        /// </summary>
        private UserProperties Rechte(tbl_login benutzer)
        {
            UserProperties props;
            if (rechte.TryGetValue(benutzer, out props))
                return props;
            if (benutzer.PropertiesFile != null && benutzer.PropertiesFile.Length > 0)
            {
                try
                {
                    // The as cast gives null when the stored object is no UserProperties, which
                    // then falls through to a fresh default.
                    using (MemoryStream stream = new MemoryStream(benutzer.PropertiesFile))
                        props = new BinaryFormatter().Deserialize(stream) as UserProperties;
                }
                catch (Exception)
                {
                    props = null;
                }
            }
            // The default is cached too, so Speichern writes it over empty or unreadable bytes.
            rechte[benutzer] = props = props ?? new UserProperties();
            return props;
        }

        private void btnNeu_Click(object sender, EventArgs e)
        {
            xpCollectionBenutzer.Add(new tbl_login(uow));
        }

        private void btnLoeschen_Click(object sender, EventArgs e)
        {
            tbl_login benutzer = gridViewBenutzer.GetFocusedRow() as tbl_login;
            if (benutzer == null)
                return;
            if (XtraMessageBox.Show(this, TLS_Benutzerloeschen, Text, MessageBoxButtons.YesNo) != DialogResult.Yes)
                return;
            // Dropped from the cache first so Speichern writes no rights into a deleted object;
            // Delete marks it in the UnitOfWork until the commit.
            rechte.Remove(benutzer);
            xpCollectionBenutzer.Remove(benutzer);
            benutzer.Delete();
            ShowRechte();
        }

        private void btnPasswort_Click(object sender, EventArgs e)
        {
            tbl_login benutzer = gridViewBenutzer.GetFocusedRow() as tbl_login;
            if (benutzer == null)
                return;
            // An empty box sets an empty password; it is stored with the next commit.
            benutzer.Passwort = textEditPasswort.Text;
            textEditPasswort.Text = string.Empty;
        }

        private void btnSpeichern_Click(object sender, EventArgs e)
        {
            foreach (KeyValuePair<tbl_login, UserProperties> benutzer in rechte)
            {
                using (MemoryStream stream = new MemoryStream())
                {
                    new BinaryFormatter().Serialize(stream, benutzer.Value);
                    benutzer.Key.PropertiesFile = stream.ToArray();
                }
                // Users never shown are not in rechte and keep their stored rights.
                benutzer.Key.SetUserPropertiesJson(benutzer.Value);
            }
            uow.CommitChanges();
        }
    }
}
