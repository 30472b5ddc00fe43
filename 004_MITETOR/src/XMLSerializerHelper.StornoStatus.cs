/*
 * Declares the five stornoStatus values inside the partial XMLSerializerHelper class.
 */
namespace MITETOR
{
    public partial class XMLSerializerHelper
    {
        public enum stornoStatus
        {
            NoContractFound, ContractExpired, Canceled, CourseAlreadyStarted, NotPossibleUnknownReason
        }
    }
}
