using System;
using System.ComponentModel;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;

namespace DbCleanupTool
{
    /// <summary>
    /// Die Einstellungen des DbCleanupTools (xml\dbcleanup.pop neben dem Programm, mit BinaryFormatter
    /// geschrieben wie die Programmeinstellungen der anderen Programme), damit ein Neustart nach einem
    /// Absturz mit denselben Werten weiterarbeitet. skipMarker wird nicht gespeichert: Program.cs gibt ihn
    /// beim Neustart als Argument mit.
    /// </summary>
    [Serializable]
    public class CDbCleanupProperties
    {
        private static string FileName => Path.Combine(Application.StartupPath, "xml", "dbcleanup.pop");

        [NonSerialized]
        private int _skipMarker;

        /// <summary>
        /// Schlüssel des Objekts, ab dem der laufende Schritt arbeitet; jeder Schritt setzt ihn vor jedem
        /// Objekt und am Ende wieder auf 0.
        /// </summary>
        [Category("Neustart"), DisplayName("Start ab Objekt (skipMarker)")]
        public int skipMarker
        {
            get { return _skipMarker; }
            set { _skipMarker = value; }
        }

        [Category("Neustart"), DisplayName("Neustartversuche")]
        public int Neustartversuche { get; set; } = 3;

        [Category("Protokoll"), DisplayName("Protokolldatei")]
        public string LogPath { get; set; } = Path.Combine(Application.StartupPath, "DbCleanupTool.log");

        /// <summary>
        /// Audits, die älter als so viele Tage sind, entfernt CleanUpAudits.
        /// </summary>
        [Category("Audits"), DisplayName("Audits aufbewahren (Tage)")]
        public int AuditsAufbewahrenTage { get; set; } = 365;

        public static CDbCleanupProperties Load()
        {
            if (!File.Exists(FileName))
                return new CDbCleanupProperties();
            try
            {
                using (Stream stream = File.OpenRead(FileName))
                {
                    return (CDbCleanupProperties)new BinaryFormatter().Deserialize(stream);
                }
            }
            catch (Exception)
            {
                return new CDbCleanupProperties();
            }
        }

        public void Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(FileName));
            using (Stream stream = File.Create(FileName))
            {
                new BinaryFormatter().Serialize(stream, this);
            }
        }
    }
}
