namespace MITETOR.classes
{
    /// <summary>
    /// The database profile that the logged-in user works with (set at login, read by setdbConnect).
    /// </summary>
    public static class PersistentClassStorage
    {
        public static CBenutzerkonto Datenbankprofil1;
    }
}
