using System;

namespace K3Daten
{
    /// <summary>
    /// The NACE economic activity codes chosen for a person (tblTeilnehmer).
    /// </summary>
    [Serializable]
    public class naceList
    {
    }
}
