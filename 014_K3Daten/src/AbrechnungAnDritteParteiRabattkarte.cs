/*
 * Holds a tblTarifeTeilnehmer record with a free description and a decimal amount as plain
 * settable properties, with no validation or derived values.
 */
namespace K3Daten
{
    public class AbrechnungAnDritteParteiRabattkarte
    {
        tblTarifeTeilnehmer _Datensatz;
        decimal _Amount;
        string _Description;
        public string Description { get { return _Description; } set { _Description = value; } }
        public decimal Amount { get { return _Amount; } set { _Amount = value; } }

        public tblTarifeTeilnehmer Datensatz { get { return _Datensatz; } set { _Datensatz = value; } }
    }
}
