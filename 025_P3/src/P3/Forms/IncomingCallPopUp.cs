/*
 * Popup for one logged call that shows the time, number and SIP name, puts the number in the
 * title, and lists the caller identities from the log entry. Each item is an ID-to-name pair; the
 * list shows the name, and a double-click loads that ID as tblTeilnehmer from the default session
 * and passes it to the main form's openparticipant handler.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.Xpo;
using DevExpress.XtraEditors;
using K3Daten;

namespace P3.Forms
{
    /// <summary>
    /// Shows an incoming call: number, caller and the persons the number belongs to; a double-click on a person
    /// opens it in the address book of the main window.
    /// </summary>
    public class IncomingCallPopUp : XtraForm
    {
        private static string TLS_Anruf = "Anruf von {0}";

        private readonly P3_MainForm mainForm;
        private LabelControl lblAnruf;
        private ListBoxControl listAnrufer;

        public IncomingCallPopUp(tblAnrufProtokoll anrufprotokoll, P3_MainForm mainForm)
        {
            this.mainForm = mainForm;
            InitializeComponent();
            lblAnruf.Text = string.Format("{0:g}  {1}  {2}", anrufprotokoll.AnrufZeitpunkt, anrufprotokoll.Telefonnummer, anrufprotokoll.AnruferSIPName);
            Text = string.Format(TLS_Anruf, anrufprotokoll.Telefonnummer);
            // When deserialization yields null the list simply stays empty.
            foreach (KeyValuePair<int, string> anrufer in anrufprotokoll.DeserializeAnruferIdentities() ?? new Dictionary<int, string>())
                listAnrufer.Items.Add(anrufer);
        }

        private void InitializeComponent()
        {
            lblAnruf = new LabelControl { Name = "lblAnruf", Dock = DockStyle.Top };
            listAnrufer = new ListBoxControl { Name = "listAnrufer", Dock = DockStyle.Fill, FormattingEnabled = true };
            listAnrufer.Format += (s, e) => e.Value = ((KeyValuePair<int, string>)e.ListItem).Value;
            listAnrufer.DoubleClick += listAnrufer_DoubleClick;
            Controls.Add(listAnrufer);
            Controls.Add(lblAnruf);
            Name = "IncomingCallPopUp";
            Width = 400;
            Height = 200;
            TopMost = true;
        }

        private void listAnrufer_DoubleClick(object sender, EventArgs e)
        {
            // Nothing happens when no pair is selected.
            if (!(listAnrufer.SelectedItem is KeyValuePair<int, string> anrufer)) return;
            tblTeilnehmer teilnehmer = XpoDefault.Session.GetObjectByKey<tblTeilnehmer>(anrufer.Key);
            // An unknown ID or a missing handler leads to no action.
            if (teilnehmer != null && mainForm.openparticipant != null)
                mainForm.openparticipant(teilnehmer);
        }
    }
}
