/*
 * Describes one customer document entry. It holds an icon number, internal and key IDs, topic,
 * file extension, date and creator. For entries flagged as coming from IMAP, it can also carry the
 * MailBee message itself.
 */
using System;
using System.Windows.Forms;
using DevExpress.Xpo;
using MailBee.Mime;

namespace K3Daten.Data
{
    public class customerDocumentsRepresentation
    {
        private int _Icon;
        public int icon { get { return _Icon; } set { _Icon = value; } }
        
        private int _InternID;
        public int internID { get { return _InternID; } set { _InternID = value; } }

        private int _Id;
        /// <summary>
        /// XPO Key attribute with auto-generation switched on, which makes id the object's
        /// identity.
        /// </summary>
        [Key(true)]
        public int id
        { get { return _Id; } set { _Id = value;} }
        
        private string _Topic;
        public string topic
        { get { return _Topic; } set { _Topic = value; } }

        private string _DocExt;
        public string docExt
        { get { return _DocExt; } set { _DocExt = value; } }

        private DateTime _DocDate;
        public DateTime docDate
        { get { return _DocDate; } set { _DocDate = value; } }

        private string _Creator;
        public string Creator
        { get { return _Creator; } set { _Creator = value; } }

        private bool _IsFromIMAP;
        public bool isFromIMAP
        { get { return _IsFromIMAP; } set { _IsFromIMAP = value; } }

        /// <summary>
        /// Keeps a reference to the whole MailMessage, so the message stays in memory as long as
        /// this entry does.
        /// </summary>
        private MailMessage _OriginalEmail;
        public MailMessage originalEmail
        { get { return _OriginalEmail; } set { _OriginalEmail = value; } }

    }
}
