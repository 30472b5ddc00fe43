using System;

namespace KursOrganizer
{
    /// <summary>
    /// The versions of the settings files that this computer last took from the database (xml\version.pop):
    /// a file is fetched again when the database holds another version.
    /// </summary>
    [Serializable]
    public class VersionsProperties
    {
        public int legacyVersion;
        public int propertiesVersion;
    }
}
