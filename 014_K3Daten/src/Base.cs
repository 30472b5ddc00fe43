using DevExpress.Xpo;

namespace K3Daten
{
    /// <summary>
    /// Gemeinsame Basisklasse persistenter Stammdaten (z.B. Categories); sie hat keine eigene Tabelle,
    /// jede abgeleitete Klasse bringt ihren Schlüssel mit.
    /// </summary>
    [NonPersistent]
    public class Base : XPCustomObject
    {
        public Base(Session session) : base(session) { }
        public Base() : base(Session.DefaultSession) { }
    }
}
