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

        /// <summary>
        /// Takes over the complete placeholder catalogue of VarList (filled from the legacy data set
        /// on first call) and lists every placeholder for the document editor, under the general
        /// category. A second call returns without changes.
        /// </summary>
        public void addCompleteList(System.Data.DataSet _dsLeagacy)
        {
            if (varlist.Count > 0) return;
            VarList.Instance().addCompleteList(_dsLeagacy);
            foreach (var item in VarList.Instance().varlist)
            {
                varlist.Add(item.Key, item.Value);
                varListForDocuments.Add(new VarsForDocuments() { Category = allgemeinePlatzhalter, Variable = item.Key, Description = item.Value });
            }
        }
    }
}
