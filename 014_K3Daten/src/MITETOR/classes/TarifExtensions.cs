using System;
using System.Data;
using System.Linq;
using DevExpress.Xpo;
using K3Daten;
using KursOrganizer;

namespace MITETOR.classes
{
    /// <summary>
    /// Steps that follow the booking of a contract (tblTarifeTeilnehmer).
    /// </summary>
    public static class TarifExtensions
    {
        /// <summary>
        /// The online offer of a contract (tblOffersToConfirm with the contract's replication
        /// guid), or null when none was made.
        /// </summary>
        public static tblOffersToConfirm GetOnlineOffer(this tblTarifeTeilnehmer tarif)
        {
            string repGuid = tarif.repGuid;
            return new XPQuery<tblOffersToConfirm>(tarif.Session).Where(c => c.RepGuidTarifeTeilnehmer == repGuid).FirstOrDefault();
        }

        /// <summary>
        /// Creates the payment dates (tblCashTermine) of a booked contract under the given cash
        /// number, with the amounts that BookingMethods holds for this booking
        /// (SetAllDataForPriceCalculations), which include the selected price (baseAmountBrutto);
        /// the work is that of the mass booking. The caller asks for the dates explicitly, also for a
        /// booking flagged for later invoicing, so that flag does not hold them back here. Returns
        /// the first payment date.
        /// </summary>
        public static tblCashTermine ZahlungsstromBuchen(this tblTarifeTeilnehmer tarif, DataTable Teminliste, tblKursTimelineMainEntry main, paymentItem zahlart, decimal baseAmountBrutto, int cashNumber)
        {
            BookingMethods.MehrfachbuchungCashNummer = cashNumber;
            bool spaetereRechnungslegung = BookingMethods.BuchungMitSpätererRechnungslegung;
            BookingMethods.BuchungMitSpätererRechnungslegung = false;
            try
            {
                return MassBookingClass.ZahlungsstromBuchen(tarif, Teminliste, main, zahlart, null);
            }
            finally
            {
                BookingMethods.BuchungMitSpätererRechnungslegung = spaetereRechnungslegung;
            }
        }

        /// <summary>
        /// Orders the products that the course books with every booking
        /// (tblKursTimelineMainEntry.AutomaticProductBookings: product IDs as Helpers.convertToList
        /// reads them) for the contract. True if an order was added.
        /// </summary>
        public static bool CreateProductBookingOnAutomaticProductBookingWithCourse(this tblTarifeTeilnehmer tarif)
        {
            tblKursTimelineMainEntry main = tarif?.GuidIDFromCourse;
            if (main == null || string.IsNullOrWhiteSpace(main.AutomaticProductBookings))
                return false;

            bool created = false;
            int orderItem = new XPQuery<tblOrders>(tarif.Session).Count(o => o.TarifReference == tarif);
            foreach (string productID in Helpers.convertToList(main.AutomaticProductBookings))
            {
                Guid id;
                if (!Guid.TryParse(productID.Trim(), out id))
                    continue;
                tblProducts product = tarif.Session.GetObjectByKey<tblProducts>(id);
                if (product == null)
                    continue;

                tblOrders order = new tblOrders(tarif.Session);
                order.Quantity = decimal.One;
                order.TarifReference = tarif;
                order.ProductID = product.ID;
                order.UnitPrice = product.RetailPrice;
                order.VAT = product.VAT;
                order.AdditionalPricesPerProduct = product.AdditionalPricesPerProduct;
                order.DescriptionNote = product.ProductDescription ?? string.Empty;
                order.DescriptionProduct = product.ProductName;
                order.DiscountInCurrency = decimal.Zero;
                order.DiscountIsSetInCurrency = true;
                order.OrderItem = ++orderItem;
                order.IsOnlineResource = product.IsWebRessource;
                order.URLToProduct = product.LinkToRessource;
                order.Save();
                created = true;
            }
            return created;
        }

        /// <summary>
        /// Gives the invoice receiver of the contract (Besteller, else the participant) a debtor
        /// account if it has none: the number after the highest one in the range from
        /// untergrenze to obergrenze, or untergrenze for the first. Returns the contract.
        /// </summary>
        public static tblTarifeTeilnehmer AddDebitorenKontoToInvoiceReceiverIfNotExists(this tblTarifeTeilnehmer tarif, int obergrenze, int untergrenze)
        {
            tblTeilnehmer receiver = tarif?.Besteller ?? tarif?.RefToTeilnehmer;
            if (receiver == null || receiver.DebitorenKreditoren.Count > 0 || obergrenze < untergrenze || obergrenze <= 0)
                return tarif;

            var inRange = new XPQuery<tblDebitorenKreditorenManagement>(tarif.Session)
                .Where(d => d.DebitorennummerInt >= untergrenze && d.DebitorennummerInt <= obergrenze)
                .Select(d => d.DebitorennummerInt)
                .ToList();
            int newNumber = inRange.Count == 0 ? untergrenze : inRange.Max() + 1;
            if (newNumber > obergrenze)
                return tarif;

            tblDebitorenKreditorenManagement konto = new tblDebitorenKreditorenManagement(tarif.Session);
            konto.Debitorennummer1 = newNumber.ToString();
            konto.Debitorennummer2 = newNumber.ToString();
            konto.DebitorennummerInt = newNumber;
            konto.Debitor = true;
            konto.KindoFRelation = tblDebitorenKreditorenManagement.typeOfAccountingRelation.Debitor;
            konto.RefTotblTeilnehmerDeKr = receiver;
            konto.Save();
            return tarif;
        }
    }
}
