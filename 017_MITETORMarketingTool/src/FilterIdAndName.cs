namespace MITETOR.MarketingTool
{
    /// <summary>
    /// Id and name of a stored filter, taken out of the XPO collection before it is sorted.
    /// </summary>
    public class FilterIdAndName<TK, TV>
    {
        public FilterIdAndName(TK idFilter, TV filterName)
        {
            IDFilter = idFilter;
            FilterName = filterName;
        }

        public TK IDFilter { get; }
        public TV FilterName { get; }
    }
}
