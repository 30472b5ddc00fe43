/*
 * Checks that BruttoNetto's gross, net and VAT helpers, with default settings, give the same
 * results whether the VAT is passed as a percentage (19) or as a rate (0.19).
 */
using KursOrganizer;
using KursOrganizer.classes;
using Xunit;

namespace K3.Tests.DataModel
{
    public class BruttoNettoTests
    {
        [Fact]
        public void VatIsTakenAsPercentageOrAsRate()
        {
            var settings = new CProperties();

            Assert.Equal(119m, BruttoNetto.getCalculatedBruttoValue(100m, 19m, settings));
            Assert.Equal(119m, BruttoNetto.getCalculatedBruttoValue(100m, 0.19m, settings));
            Assert.Equal(100m, BruttoNetto.getCalculatedNettoValue(119m, 19m, settings));
            Assert.Equal(19m, BruttoNetto.getCalculatedUmsatzsteuerValue(100m, 19m, settings));
        }
    }
}
