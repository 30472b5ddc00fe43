using System.ComponentModel;
using DevExpress.Xpo;

namespace K3Daten
{
    //CMS = Content Management System

    public class tblCmsMenus : XPCustomObject
    {
        int _Id;
        string _RepGuid;

        string _MenuName;
        [Size(100)]
        public string menuName
        {
            get { return _MenuName; }
            set { SetPropertyValue("menuName", ref _MenuName, value); }
        }

        public tblCmsMenus(Session session) : base(session) { }
        public tblCmsMenus() : base(Session.DefaultSession) { }
        protected tblCmsMenus(Session session, DevExpress.Xpo.Metadata.XPClassInfo classInfo) : base(session, classInfo) { }
        /// <summary>
        /// Reads or writes any mapped member by its name through the class metadata, so callers can
        /// address properties by string instead of through typed accessors.
        /// </summary>
        public object this[string propertyName]
        {
            get { return ClassInfo.GetMember(propertyName).GetValue(this); }
            set { ClassInfo.GetMember(propertyName).SetValue(this, value); }
        }
        public override void AfterConstruction()
        {
            base.AfterConstruction();
        }
        [Key(true)]
        public int id
        {
            get { return _Id; }
            set { SetPropertyValue("id", ref _Id, value); }
        }


        tblTeilnehmer _VeranstalterAdresse;
        [DevExpress.Xpo.DisplayName("Veranstalter Adresse")]
        public tblTeilnehmer VeranstalterAdresse
        {
            get { return _VeranstalterAdresse; }
            set { SetPropertyValue("VeranstalterAdresse", ref _VeranstalterAdresse, value); }
        }


        /// <summary>
        /// The alias yields 0 when no VeranstalterAdresse is set and that record's TNID otherwise.
        /// Because it is a PersistentAlias, XPO can also use the same expression in criteria and
        /// queries.
        /// </summary>
        [DevExpress.Xpo.DisplayName("Veranstalter TNID")]
        [PersistentAlias("Iif (IsNullOrEmpty([VeranstalterAdresse]), 0, [VeranstalterAdresse].[TNID])")]
        public int VeranstalterTNID
        {
            get { return (int)EvaluateAlias("VeranstalterTNID"); }
        }


        [IndexedAttribute()]
        [Size(100)]
        public string repGuid
        {

            get { return _RepGuid; }
            set { SetPropertyValue("repGuid", ref _RepGuid, value); }
        }


    }
}
