/*
 * Shows the given persons in a checked list, all checked at the start, and on OK replaces the text
 * editor's shared receiver list with one entry per checked person. The list box is filled in the
 * same order as persons, so check index i always belongs to persons[i].
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using K3Daten;

namespace MITETOR.Modules
{
    /// <summary>
    /// Dialog that lets the user check which of the given persons receive the mail; after OK the checked
    /// persons are the receivers of the text editor (globaleWerteTextEditor.mailingReceiversFromCentralList).
    /// </summary>
    public class eMailSelector : XtraForm
    {
        private readonly List<tblTeilnehmer> persons;
        private readonly CheckedListBox listPersons = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true };
        private readonly SimpleButton btnOK = new SimpleButton { Text = "OK" };

        public eMailSelector(List<tblTeilnehmer> persons)
        {
            this.persons = persons;
            Text = "E-Mail Empfänger";
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new System.Drawing.Size(360, 260);
            // Items are added in list order and each starts checked; btnOK_Click relies on this
            // order to map check index i back to persons[i].
            foreach (tblTeilnehmer person in persons)
                listPersons.Items.Add(person.DisplayName, true);
            btnOK.Click += btnOK_Click;
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 36 };
            buttons.Controls.Add(btnOK);
            Controls.Add(listPersons);
            Controls.Add(buttons);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            var receivers = globaleWerteTextEditor.Instance().mailingReceiversFromCentralList;
            // The shared list is cleared first, so receivers from an earlier selection do not
            // remain next to the new ones.
            receivers.Clear();
            for (int i = 0; i < persons.Count; i++)
                if (listPersons.GetItemChecked(i))
                    receivers.Add(new mailingReceiversWithCourseData(null, persons[i], null));
            // Setting DialogResult on a modal form closes it and returns OK to the caller.
            DialogResult = DialogResult.OK;
        }
    }
}
