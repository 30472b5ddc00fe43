// Stand-in for Galvira.Sepa (outside SEPA library, served by no registry): its enums, as far as SepaPad uses them.
namespace Galvira.Sepa
{
    public enum SepaMessageType
    {
        pain001,
        pain008
    }

    public enum SepaWellKnownMessageInfos
    {
        CreditTransferPaymentInitiationV2,
        CreditTransferPaymentInitiationV3,
        DirectDebitPaymentInitiationV1,
        DirectDebitPaymentInitiationV2
    }

    /// <summary>Batch booking: Default writes no BtchBookg element.</summary>
    public enum SepaTriState
    {
        Default,
        None = Default,
        False,
        True
    }
}
