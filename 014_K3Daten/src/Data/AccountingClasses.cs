using System;

namespace K3Daten.Data
{
    /// <summary>
    /// The accounting settings kept with BinaryFormatter in the central storage (DocName "Accounting").
    /// </summary>
    [Serializable]
    public class AccountingClasses
    {
    }
}
