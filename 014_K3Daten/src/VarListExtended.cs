namespace K3Daten
{
    public partial class VarListExtended
    {
        private static VarListExtended _instance;

        /// <summary>
        /// Creates the instance on first call; later calls return that same object.
        /// </summary>
        public static VarListExtended Instance()
        {
            // No lock here, so concurrent first calls may each create one.
            if (_instance == null)
            {
                _instance = new VarListExtended();
            }
            return _instance;
        }
    }
}
