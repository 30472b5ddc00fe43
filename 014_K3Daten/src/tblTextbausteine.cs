using System;
using DevExpress.Xpo;
using System.ComponentModel;
using System.Drawing;

namespace K3Daten
{
    /// <summary>
    /// K3 Datenbank-Klasse für die Textbausteine, die z.B. in Serienbriefe nutzbar ist.
    /// Diese sind da die Textbausteine sehr Grundlegend sind somit ist dies das oberste Baustein steuert ob diese sichtbar sind, derzeit noch getrennte Storage mit dem Teilnehmer.
    /// </summary>
    public class tblTextBausteine : XPCustomObject
    {
        public tblTextBausteine(Session session) : base(session) { }
        /// <summary>
        /// Without a session argument the object is bound to Session.DefaultSession.
        /// </summary>
        public tblTextBausteine() : base(Session.DefaultSession) { }
        protected tblTextBausteine(Session session, DevExpress.Xpo.Metadata.XPClassInfo classInfo) : base(session, classInfo) { }

        public override void AfterConstruction()
        {
            base.AfterConstruction();
        }
        /// <summary>
        /// Key(true): the id is generated when the object is first saved and is 0 before that.
        /// </summary>
        [Key(true)]
        public int id
        {
            get
            {
                return _Id;
            }
            set
            {
                SetPropertyValue("id", ref _Id, value);
            }
        }
        [Size(500)]
        public String Description
        {
            get
            {
                return _MenuName;
            }
            set
            {
                SetPropertyValue("menuName", ref _MenuName, value);
            }
        }

        /// <summary>
        /// Unlimited size maps to a large text column, so whole RTF documents fit.
        /// </summary>
        [Size(SizeAttribute.Unlimited)]
        public String RTFText
        {
            get
            {
                return _RTFText;
            }
            set
            {
                SetPropertyValue("RTFText", ref _RTFText, value);
            }
        }
        /// <summary>
        /// This class has no OnSaving override, so repGuid stays empty unless a caller sets it. Its
        /// column allows 100 characters.
        /// </summary>
        [Size(100)]
        public string repGuid
        {
            get
            {
                return _RepGuid;
            }
            set
            {
                SetPropertyValue("repGuid", ref _RepGuid, value);
            }
        }

        [Size(100)]
        public string category
        {
            get
            {
                return _Category;
            }
            set
            {
                SetPropertyValue("category", ref _Category, value);
            }
        }
        
        /// <summary>
        /// steuert ob der Baustein neben dem Teilnehmer für dem Serienbrief angezeigt wird
        /// </summary>
        public bool visible
        {
            get
            {
                return _Visible;
            }
            set
            {
                SetPropertyValue("visible", ref _Visible, value);
            }
        }

        bool _Visible;
        string _Category;
        string _RTFText;
        string _RepGuid;
        string _MenuName;
        int _Id;
    }
}
