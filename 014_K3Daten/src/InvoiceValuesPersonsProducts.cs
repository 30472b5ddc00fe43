/*
 * Plain data holders for invoice figures. InvoiceValuesPersonsProducts pairs a product string with
 * a person string, and InvoiceTotalValuesOnDocument holds one summary line with its kind, net,
 * gross and tax amounts and a text. InvoiceTotalValuesOnDocumentCollection groups such lines in a
 * list. None of these types persist or compute anything; callers fill every value.
 */
using System;
using System.Collections.Generic;
using DevExpress.Xpo;

namespace K3Daten
{
    public class InvoiceValuesPersonsProducts
    {
        string product;
        public string Product { get => product; set => product = value; }
        string person;
        public string Person { get => person; set => person = value; }
    }

    [Serializable]
    public class InvoiceTotalValuesOnDocumentCollection : IDisposable
    {
        List<InvoiceTotalValuesOnDocument> invoiceValueCollection;

        /// <summary>
        /// The list is created lazily, so a read never returns null. If a caller assigns null
        /// through the setter, the next read replaces it with a fresh empty list.
        /// </summary>
        public List<InvoiceTotalValuesOnDocument> InvoiceValueCollection
        {
            get
            {
                if (invoiceValueCollection == null)
                    invoiceValueCollection = new List<InvoiceTotalValuesOnDocument>();

                return invoiceValueCollection;
            }
            set
            {
                invoiceValueCollection = value;
            }
        }
        public void Dispose()
        {

        }
    }

    [Serializable]
    public class InvoiceTotalValuesOnDocument : IDisposable
    {
        /// <summary>
        /// NettoSum is the zero member, so it is the LineType of a freshly created line until one
        /// is set.
        /// </summary>
        public enum lineType
        {
            [LocalizedEnumDescriptionAttribute("Netto Sum")]
            NettoSum,
            [LocalizedEnumDescriptionAttribute("VatLine")]
            VatLine,
            [LocalizedEnumDescriptionAttribute("Total Sum")]
            TotalSum
        };
        lineType _lineType;
        decimal nettoValue;
        decimal bruttoValue;
        decimal uST;
        string description;

        public lineType LineType { get => _lineType; set => _lineType = value; }
        public decimal NettoValue { get => nettoValue; set => nettoValue = value; }
        public decimal BruttoValue { get => bruttoValue; set => bruttoValue = value; }
        public decimal UST { get => uST; set => uST = value; }
        public string Description { get => description; set => description = value; }

        public void Dispose()
        {

        }
    }
}
