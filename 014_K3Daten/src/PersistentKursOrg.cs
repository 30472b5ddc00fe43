/*
 * Declares an XPO persistent class derived from XPObject, with a parameterless and a Session
 * constructor, and adds no fields or behaviour.
 */
namespace K3Daten
{
    public class PersistentKursOrg : DevExpress.Xpo.XPObject
    {
        #region Constructor
        public PersistentKursOrg() { }
        public PersistentKursOrg(DevExpress.Xpo.Session session) : base(session) { }
        #endregion

        #region Override
        public override void AfterConstruction()
        {
            base.AfterConstruction();
        }
        #endregion
    }
}
