namespace DbCleanupTool
{
    /// <summary>
    /// Die Bereinigungsschritte, in der Reihenfolge, in der Program.cs sie beim Neustart nummeriert
    /// (0 bis 3); jeder Wert trägt den Namen seiner Methode in PropertiesDbCleanup.
    /// </summary>
    public enum CleanUpMethods
    {
        CleanUpCashDocuments,
        CleanUpAnmeldungsDocuments,
        CleanUpDocumentsRemoveDocIfPDFAvailable,
        CleanUpAudits
    }
}
