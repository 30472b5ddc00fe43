namespace K3Daten
{
    /// <summary>
    /// The list of nations that P3 fills once at start-up.
    /// </summary>
    public static class nations
    {
        /// <summary>
        /// No screen of this delivery reads a list of nations, so there is nothing to fill.
        /// </summary>
        public static void fillNationsList()
        {
        }
    }
}
