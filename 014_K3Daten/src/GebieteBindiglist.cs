using System;

namespace K3Daten
{
    /// <summary>
    /// The regions (Gebiete), kept with BinaryFormatter in the central storage (DocName "GebietsSettings").
    /// </summary>
    [Serializable]
    public class GebieteBindiglist
    {
    }

    /// <summary>
    /// The regions a course is assigned to.
    /// </summary>
    [Serializable]
    public class GebietKursZuordnung
    {
    }

    /// <summary>
    /// The regions a location belongs to (tblKursstandorte region information).
    /// </summary>
    [Serializable]
    public class GebietsLocationsList
    {
    }
}
