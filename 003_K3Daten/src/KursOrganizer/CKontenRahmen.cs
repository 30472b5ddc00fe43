using System;

namespace KursOrganizer
{
    /// <summary>
    /// The chart of accounts of the program (central storage "Kontenrahmen").
    /// </summary>
    [Serializable]
    public class CKontenRahmen
    {
    }
}
