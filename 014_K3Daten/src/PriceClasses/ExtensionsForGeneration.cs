using DevExpress.Xpo;
using KursOrganizer;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace K3Daten.PriceClasses
{
    //wird jetzt auch für Gutschriften verwendet
    public static class CashExtensions
    {
        /// <summary>
        /// Open amount of the invoice group of this line: invoice lines with the same
        /// GroupForSummaryInt at Mahnstufe 0 that are not entwertet, plus lines whose
        /// UrsprungsrechungsID points at one of them.
        /// </summary>
        public static decimal GetOpenAmountOfSpecificInvoice(this tblCashTermine value)
        {
            // Queries run in a new UnitOfWork on the same data layer, so unsaved changes in the
            // caller's session are not seen.
            decimal amountbalance = 0;

            List<tblCashTermine> tblList = new List<tblCashTermine>();

            // Erstelle eine XPQuery für alle tblCashTermine-Objekte
            var allqueryCashTermine = new XPQuery<tblCashTermine>(new UnitOfWork(value.Session.DataLayer));

            // Filtern Sie die tblCashTermine-Objekte nach dem angegebenen Bedingungen.
            var filteredCashTermine = allqueryCashTermine.Where(c => c.GroupForSummaryInt == value.GroupForSummaryInt && c.Mahnstufe == 0 && c.entwertet == false);

            // Extrahieren Sie die AutoIDCashTermin-Werte für eine spätere LINQ-Abfrage.
            var relatedAutoIds = filteredCashTermine.Select(x => x.AutoIDCashTermin).ToList();

            // Finden Sie alle verwandten tblCashTermine-Objekte basierend auf den gespeicherten AutoIDCashTermin-Werten.
            var relatedCashTermine = allqueryCashTermine
                .Where(c => relatedAutoIds.Contains(c.UrsprungsrechungsID) && c.Mahnstufe == 0 && c.entwertet == false && !relatedAutoIds.Contains(c.AutoIDCashTermin));

            // Fügen Sie die gefundenen Objekte der tblList hinzu.
            tblList.AddRange(filteredCashTermine.ToList());
            // Related lines are filtered by Mahnstufe and entwertet, and lines already taken from
            // the group are not added again.
            tblList.AddRange(relatedCashTermine.ToList());


            // Computed but not used in the result.
            var returningAmount = tblList.Where(x => x.isProcessedCashTermine).Sum(x => x.getCashBetragPerType);
            var newOrOldAmountsToPay = tblList.Where(x => x.isProcessedCashTermine == false).Sum(x => x.getCashBetragPerType);
            var AmountToWriteOff = tblList.Where(x => x.GroupForGutschrift > 0).Sum(x => x.getCashBetragPerType);

            // Uses the printed TotalSum gross lines of the first grouped line; if no line in
            // tblList has GroupForSummaryInt > 0, the printed total counts as 0.
            decimal summary = tblList.Where(x => x.GroupForSummaryInt > 0).FirstOrDefault()?.getValuesfromInvoicePrintig().InvoiceValueCollection
                .Where(z => z.LineType == InvoiceTotalValuesOnDocument.lineType.TotalSum).Sum(y => y.BruttoValue) ?? 0m;

            // A zero printed total means no usable print values, so the plain sum of all line
            // amounts stands in; a nonzero printed total gets the credit-note amounts added
            // because they are not part of the printed figure.
            if (summary == 0)
            {
                summary = tblList.Sum(x => x.getCashBetragPerType);
            }
            else
            {
                summary += AmountToWriteOff;
            }

            decimal sumOfPayments = 0;
            foreach (var item in tblList)
            {
                // Processed lines are skipped here so a return is not counted twice, once as
                // amount and once as payment.
                if (!item.isProcessedCashTermine) { sumOfPayments += item.getPaymentAmountPaidValue; };
            }



            // Processed lines count as returns and lower the balance by their amount, while
            // payments count only on unprocessed lines. Example: summary 500, one return of 50,
            // payments 300 give an open amount of 150.
            amountbalance = summary - (returningAmount + sumOfPayments);
            return amountbalance;
        }
        //wird jetzt auch für Gutschriften verwendet
        public static decimal GetTotalAmountOfSpecificInvoice(this tblCashTermine value)
        {
            List<tblCashTermine> tblList = new List<tblCashTermine>();

            // Erstelle eine XPQuery für alle tblCashTermine-Objekte
            var allqueryCashTermine = new XPQuery<tblCashTermine>(new UnitOfWork(value.Session.DataLayer));

            // Filtern Sie die tblCashTermine-Objekte nach dem angegebenen Bedingungen.
            var filteredCashTermine = allqueryCashTermine.Where(c => c.GroupForSummaryInt == value.GroupForSummaryInt && c.Mahnstufe == 0 && c.entwertet == false);

            // Extrahieren Sie die AutoIDCashTermin-Werte für eine spätere LINQ-Abfrage.
            var relatedAutoIds = filteredCashTermine.Select(x => x.AutoIDCashTermin).ToList();

            // Finden Sie alle verwandten tblCashTermine-Objekte basierend auf den gespeicherten AutoIDCashTermin-Werten.
            var relatedCashTermine = allqueryCashTermine
                .Where(c => relatedAutoIds.Contains(c.UrsprungsrechungsID) && c.Mahnstufe == 0 && c.entwertet == false && !relatedAutoIds.Contains(c.AutoIDCashTermin));

            // Fügen Sie die gefundenen Objekte der tblList hinzu.
            tblList.AddRange(filteredCashTermine.ToList());
            tblList.AddRange(relatedCashTermine.ToList());


            var returningAmount = tblList.Where(x => x.isProcessedCashTermine).Sum(x => x.getCashBetragPerType);
            var newOrOldAmountsToPay = tblList.Where(x => x.isProcessedCashTermine == false).Sum(x => x.getCashBetragPerType);
            var AmountToWriteOff = tblList.Where(x => x.GroupForGutschrift > 0).Sum(x => x.getCashBetragPerType);

            // When no line in the group has GroupForSummaryInt > 0, the printed total counts as 0.
            decimal totalOfInvoice = tblList.Where(x => x.GroupForSummaryInt > 0).FirstOrDefault()?.getValuesfromInvoicePrintig().InvoiceValueCollection
                .Where(z => z.LineType == InvoiceTotalValuesOnDocument.lineType.TotalSum).Sum(y => y.BruttoValue) ?? 0m;

            if (totalOfInvoice == 0)
            {
                totalOfInvoice = tblList.Sum(x => x.getCashBetragPerType);
            }
            else
            {
                totalOfInvoice += AmountToWriteOff;
            }



            return totalOfInvoice;
        }

        /// <summary>
        /// Sets the named XPO member on every line of the group and saves each one in the caller's
        /// session; committing is left to the caller. Returns the IDs of the changed lines.
        /// </summary>
        public static List<int> ChangeFieldDataToAllInvoiceDataLines(this tblCashTermine value, string fieldName, object ValueToChange)
        {
            var DataList = GetAllInvoiceData(value);

            foreach (var item in DataList)
            {
                // fieldName must name a member of tblCashTermine and ValueToChange must fit its
                // type.
                item[fieldName] = ValueToChange;
                item.Save();
            }

            return DataList.Select(x => x.AutoIDCashTermin).ToList();
        }

        /// <summary>
        /// IDs only, read through a separate UnitOfWork, so pending changes in the caller's session
        /// are not reflected.
        /// </summary>
        public static List<int> GetAllInvoiceIDs(this tblCashTermine value)
        {
            List<tblCashTermine> tblList = new List<tblCashTermine>();

            var queryCashTermine = new XPQuery<tblCashTermine>(new UnitOfWork(value.Session.DataLayer));

            return queryCashTermine.Where(c => c.GroupForSummaryInt == value.GroupForSummaryInt && c.Mahnstufe == 0 && c.entwertet == false).Select(c => c.AutoIDCashTermin).ToList();
        }


        /// <summary>
        /// Runs in the caller's own session, so the returned objects can be changed and saved
        /// there.
        /// </summary>
        public static List<tblCashTermine> GetAllInvoiceData(this tblCashTermine value)
        {
            List<tblCashTermine> tblList = new List<tblCashTermine>();
            var queryCashTermine = new XPQuery<tblCashTermine>(value.Session);
            return queryCashTermine.Where(c => c.GroupForSummaryInt == value.GroupForSummaryInt && c.Mahnstufe == 0 && c.entwertet == false).ToList();
        }

        /// <summary>
        /// Like the group lookup of the amount methods but in the caller's session; a line matching
        /// both filters appears once.
        /// </summary>
        public static List<tblCashTermine> GetAllInvoiceDataAndReturnings(this tblCashTermine value)
        {
            List<tblCashTermine> tblList = new List<tblCashTermine>();

            // Erstelle eine XPQuery für alle tblCashTermine-Objekte
            var allqueryCashTermine = new XPQuery<tblCashTermine>(value.Session);

            // Filtern Sie die tblCashTermine-Objekte nach dem angegebenen Bedingungen.
            var filteredCashTermine = allqueryCashTermine.Where(c => c.GroupForSummaryInt == value.GroupForSummaryInt && c.Mahnstufe == 0 && c.entwertet == false);

            // Extrahieren Sie die AutoIDCashTermin-Werte für eine spätere LINQ-Abfrage.
            var relatedAutoIds = filteredCashTermine.Select(x => x.AutoIDCashTermin).ToList();

            // Finden Sie alle verwandten tblCashTermine-Objekte basierend auf den gespeicherten AutoIDCashTermin-Werten.
            var relatedCashTermine = allqueryCashTermine
                .Where(c => relatedAutoIds.Contains(c.UrsprungsrechungsID) && c.Mahnstufe == 0 && !relatedAutoIds.Contains(c.AutoIDCashTermin));

            // Fügen Sie die gefundenen Objekte der tblList hinzu.
            tblList.AddRange(filteredCashTermine.ToList());
            tblList.AddRange(relatedCashTermine.ToList());

            return tblList;
        }


    }

    public class InvoiceProductLinesAndExtras
    {
        public string TextToSet { get; set; }
        public decimal Quantity { get; set; }
        public decimal PriceToSetUnit { get; set; }
        public decimal Betrag { get; set; }
        public decimal VatToSet { get; set; }
    }

    public class InvoiceTaxLines
    {
        public string TextToSet { get; set; }
        public decimal TaxAmount { get; set; }
        public decimal AmountToTax { get; set; }
        public decimal VatToSet { get; set; }
    }


    public class InvoiceDiscountLines
    {
        public InvoiceDiscountLines(decimal actualAmount, decimal basisAmount, string reason, decimal taxPercent)
        {
            // Only the actual amount is rounded to cents, half away from zero, e.g. 12.345 becomes
            // 12.35 and -12.345 becomes -12.35; the basis stays unrounded.
            ActualAmount = Math.Round(actualAmount, 2, MidpointRounding.AwayFromZero);
            BasisAmount = basisAmount;
            Reason = reason;
            TaxPercent = taxPercent;
        }

        public decimal BasisAmount { get; }

        public decimal ActualAmount { get; }

        public string Reason { get; }

        public decimal TaxPercent { get; }
    }

    [Serializable]
    public class PricesPerLocations
    {
        private System.ComponentModel.BindingList<PricePerLocation> pricesPerLocationsList;
        public System.ComponentModel.BindingList<PricePerLocation> PricesPerLocationsList
        {
            // Created on first read so callers and binding never get null, also after
            // deserialisation left the field empty.
            get => pricesPerLocationsList ?? (pricesPerLocationsList = new System.ComponentModel.BindingList<PricePerLocation>());
            // Assigning null resets to an empty list instead of storing null.
            set => pricesPerLocationsList = value ?? new System.ComponentModel.BindingList<PricePerLocation>();
        }

    }
    [Serializable]
    public class PricePerLocation : IDisposable
    {
        private string repGuidLocationRoom;
        private decimal reducedPrice;
        private decimal normalPrice;

        public void Dispose()
        {

        }

        public decimal NormalPrice { get => normalPrice; set => normalPrice = value; }
        public decimal ReducedPrice { get => reducedPrice; set => reducedPrice = value; }
        public string RepGuidLocationRoom { get => repGuidLocationRoom; set => repGuidLocationRoom = value; }
    }


    public class ProductLineAllgemein
    {
        public DateTime StartDate { get; set; }
        public DateTime? EndDate { get; set; }
        public string Text { get; set; }
        public int Menge { get; set; }
        public decimal Preis { get; set; }
        public decimal Betrag { get; set; }
        public decimal Discount { get; set; }
        public decimal UmsatsteuerHauptbetrag { get; set; }

        public List<InvoiceProductLinesAndExtras> ProductLines { get; set; } = new List<InvoiceProductLinesAndExtras>();

    }


}
