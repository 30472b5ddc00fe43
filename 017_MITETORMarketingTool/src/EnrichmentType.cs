namespace MITETOR.MarketingTool
{
    /// <summary>
    /// Where a row of a filter's result comes from: the booked course, an order with its product, or a product
    /// reached through the tariff's channel set.
    /// </summary>
    public enum EnrichmentType
    {
        Course,
        ProductAndOrder,
        ChannelSet
    }
}
