/*
 * Collects seller, buyer, line, discount, tax, total and payment data for one invoice and turns it
 * into a ZUGFeRD InvoiceDescriptor from the s2industries library. Callers fill the properties,
 * including the eight total amounts, which are passed on as given and are not computed from the
 * lines here. They then call GenerateInvoiceDescriptor. Seller tax numbers, exemption texts, the
 * SEPA creditor id and the exemption switch come from the shared publicProperties settings. The
 * tax numbers are copied when the object is built, while the switch and texts are read during
 * generation.
 */
using MITETOR.classes;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace K3Daten.PriceClasses
{
    public class ZUGFeRDDocument
    {
        /// <summary>
        /// Subject: Bestellnummer
        /// </summary>
        public string ReferenceOrderNo { get; set; }

        public string SellerName { get; set; }
        public string SellerPostcode { get; set; }
        public string SellerCity { get; set; }
        public string SellerStreet { get; set; }
        public s2industries.ZUGFeRD.CountryCodes SellerCountryCode { get; set; }
        public s2industries.ZUGFeRD.CurrencyCodes InvoiceCurrencyCode { get; set; }
        public string SellerId { get; set; }
        public string BuyerVATID { get; set; }
        public string BuyerName { get; set; }
        public string BuyerPostcode { get; set; }
        public string BuyerCity { get; set; }
        public string BuyerStreet { get; set; }
        /// <summary>
        /// BuyerCountryCode, not SellerCountryCode, decides every zero-rate category choice in the
        /// three loops.
        /// </summary>
        public s2industries.ZUGFeRD.CountryCodes BuyerCountryCode { get; set; }
        public string BuyerId { get; set; }
        /// <summary>
        /// Zahlungsbedingungen in textlicher Form
        /// (z. B. „Zahlungsziel 30 Tage“)
        /// </summary>
        public string PaymentTerms { get; set; }
        /// <summary>
        /// Rechnungsdatum
        /// </summary>
        public DateTime InvoceDate { get; set; }
        /// <summary>
        /// Notes are added in list order; the list starts empty, and setting it to null makes
        /// generation throw when it is enumerated.
        /// </summary>
        public List<string> Notes { get; set; } = new List<string>();

        public List<ProductLineAllgemein> ProductLinesAllgemein { get; set; } = new List<ProductLineAllgemein>();

        public List<InvoiceProductLinesAndExtras> ProductLines { get; set; } = new List<InvoiceProductLinesAndExtras>();
        public List<InvoiceDiscountLines> DiscountLines { get; set; } = new List<InvoiceDiscountLines>();
        public List<InvoiceTaxLines> TaxLines { get; set; } = new List<InvoiceTaxLines>();
        private s2industries.ZUGFeRD.PaymentMeansTypeCodes typeCode;
        public const string SepaMandatsText = "Der Betrag wird per SEPA-Lastschrift eingezogen. Mandatsreferenz: {0}";
        /// <summary>
        /// Chooses the payment branch at the end of generation: SEPADirectDebit uses the Einzug
        /// fields below, while any other code uses PaymentTerms together with the code alone.
        /// </summary>
        public s2industries.ZUGFeRD.PaymentMeansTypeCodes TypeCode { get => typeCode; set => typeCode = value; }
        private string iBANSEPAEinzug;
        /// <summary>
        /// Die konkrete IBAN
        /// </summary>
        public string IBANSEPAEinzug { get => iBANSEPAEinzug; set => iBANSEPAEinzug = value; }

        private string iBANBICEinzug;
        /// <summary>
        /// Identifikator der Bank
        /// </summary>
        public string IBANBICEinzug { get => iBANBICEinzug; set => iBANBICEinzug = value; }

        private string mandatsReferenzEinzug;
        /// <summary>
        /// Identifikator, der Bestandteil einer SEPA-Basislastschrift ist, die der Zahlung zugrunde liegt
        /// </summary>
        public string MandatsReferenzEinzug { get => mandatsReferenzEinzug; set => mandatsReferenzEinzug = value; }

        private DateTime paymentDateIBAN;

        public DateTime PaymentDateIBAN { get => paymentDateIBAN; set => paymentDateIBAN = value; }

        /// <summary>
        /// Die konkrete IBAN
        /// </summary>
        public string IBAN { get; set; }
        /// <summary>
        /// Identifikator der Bank
        /// </summary>
        public string BIC { get; set; }
        /// <summary>
        /// Name des Kontoinhabers
        /// </summary>
        public string NameDesKontoinhabers { get; set; }
        /// <summary>
        /// Builds the descriptor in a fixed order: header and notes, seller, buyer, creditor
        /// account, lines, allowances, tax breakdown, totals and payment. A zero tax rate picks its
        /// category from the buyer country: E for DE when the exemption setting is on, Z for DE
        /// when it is off, G for CH, K for every other country.
        /// </summary>
        public s2industries.ZUGFeRD.InvoiceDescriptor GenerateInvoiceDescriptor()
        {
            // A new descriptor is created on each call, so calling twice yields two independent
            // descriptors from the same data.
            s2industries.ZUGFeRD.InvoiceDescriptor desc = new s2industries.ZUGFeRD.InvoiceDescriptor();
            // The invoice number is taken from ReferenceOrderNo; no separate invoice number
            // property exists.
            desc.InvoiceDate = InvoceDate;
            desc.InvoiceNo = ReferenceOrderNo;
            desc.Currency = InvoiceCurrencyCode;
            foreach (var text in Notes)
            {
                desc.AddNote(text);
            }

            // setting seller information
            desc.SetSeller(SellerName, SellerPostcode, SellerCity, SellerStreet, SellerCountryCode, SellerId);
            // The checks read the settings, but the written values come from SellerTaxNumber and
            // SellerTaxNumberFinancial, which were copied from the same settings at construction.
            // A setting changed after construction is therefore checked by its new value but
            // written with the copied one. The first number is registered under scheme VA and the
            // second under FC.
            if (!string.IsNullOrEmpty(publicProperties.Instance().PropertiesClass.zugferdSteuernummer)) desc.AddSellerTaxRegistration(SellerTaxNumber.TaxNumber, SellerTaxNumber.TaxRegistrationSchemeId);
            if (!string.IsNullOrEmpty(publicProperties.Instance().PropertiesClass.zugferdSteuernummerFinanzamt)) desc.AddSellerTaxRegistration(SellerTaxNumberFinancial.TaxNumber, SellerTaxNumberFinancial.TaxRegistrationSchemeId);

            // setting buyer information
            desc.SetBuyer(BuyerName, BuyerPostcode, BuyerCity, BuyerStreet, BuyerCountryCode,
            BuyerId, null, "");

            if (!string.IsNullOrEmpty(BuyerVATID)) desc.AddBuyerTaxRegistration(BuyerVATID, s2industries.ZUGFeRD.TaxRegistrationSchemeID.VA);

            // A creditor account is added only when an IBAN is present; BIC and holder name go
            // with it, and the three nulls pass no value for the remaining parameters.
            if (!string.IsNullOrEmpty(IBAN)) desc.AddCreditorFinancialAccount(IBAN, BIC, null, null, null, NameDesKontoinhabers);

            // we add a list of items to the invoice
            foreach (var item in ProductLines.Where(pl=>pl.Betrag >=0))
            {
                // VatToSet is compared with exactly 0; any other rate takes the standard category
                // S, and taxPercent is passed as stored.
                if (item.VatToSet == 0)
                {
                    // For a DE buyer at 0 % with the exemption setting off, the line gets category
                    // Z. The same holds for the discount and tax loops below.
                    if (publicProperties.Instance().PropertiesClass.zugferdSteuerUSTBefreit && BuyerCountryCode == s2industries.ZUGFeRD.CountryCodes.DE)
                    {
                        desc.AddTradeLineItem(name: item.TextToSet, unit: s2industries.ZUGFeRD.QuantityCodes.C62, netUnitPrice: item.PriceToSetUnit, billedQuantity: item.Quantity, taxType: s2industries.ZUGFeRD.TaxTypes.VAT, categoryCode: s2industries.ZUGFeRD.TaxCategoryCodes.E, taxPercent: item.VatToSet);
                    }
                    else
                    {
                        // Reached only when the exemption switch is off or the buyer is not DE.
                        // Example: switch on and buyer AT gives K, switch off and buyer DE gives
                        // Z, buyer CH gives G whatever the switch.
                        if (BuyerCountryCode == s2industries.ZUGFeRD.CountryCodes.CH) desc.AddTradeLineItem(name: item.TextToSet, unit: s2industries.ZUGFeRD.QuantityCodes.C62, netUnitPrice: item.PriceToSetUnit, billedQuantity: item.Quantity, taxType: s2industries.ZUGFeRD.TaxTypes.VAT, categoryCode: s2industries.ZUGFeRD.TaxCategoryCodes.G, taxPercent: item.VatToSet);
                        else if (BuyerCountryCode != s2industries.ZUGFeRD.CountryCodes.CH && BuyerCountryCode != s2industries.ZUGFeRD.CountryCodes.DE) desc.AddTradeLineItem(name: item.TextToSet, unit: s2industries.ZUGFeRD.QuantityCodes.C62, netUnitPrice: item.PriceToSetUnit, billedQuantity: item.Quantity, taxType: s2industries.ZUGFeRD.TaxTypes.VAT, categoryCode: s2industries.ZUGFeRD.TaxCategoryCodes.K, taxPercent: item.VatToSet);
                        else desc.AddTradeLineItem(name: item.TextToSet, unit: s2industries.ZUGFeRD.QuantityCodes.C62, netUnitPrice: item.PriceToSetUnit, billedQuantity: item.Quantity, taxType: s2industries.ZUGFeRD.TaxTypes.VAT, categoryCode: s2industries.ZUGFeRD.TaxCategoryCodes.Z, taxPercent: item.VatToSet);
                    }
                }
                else
                {
                    desc.AddTradeLineItem(name: item.TextToSet, unit: s2industries.ZUGFeRD.QuantityCodes.C62, netUnitPrice: item.PriceToSetUnit, billedQuantity: item.Quantity, taxType: s2industries.ZUGFeRD.TaxTypes.VAT, categoryCode: s2industries.ZUGFeRD.TaxCategoryCodes.S, taxPercent: item.VatToSet);
                }
            }

            // Every discount entry is added, with no filter on amount and with the leading flag
            // set to true; its category follows the same zero-rate choice as the product lines.
            foreach (var item in DiscountLines)
            {
                if (item.TaxPercent == 0)
                {
                    if (publicProperties.Instance().PropertiesClass.zugferdSteuerUSTBefreit && BuyerCountryCode == s2industries.ZUGFeRD.CountryCodes.DE)
                    {
                        desc.AddTradeAllowanceCharge(true, item.BasisAmount, InvoiceCurrencyCode, item.ActualAmount, item.Reason, s2industries.ZUGFeRD.TaxTypes.VAT, s2industries.ZUGFeRD.TaxCategoryCodes.E, item.TaxPercent);
                    }
                    else
                    {
                        if (BuyerCountryCode == s2industries.ZUGFeRD.CountryCodes.CH) desc.AddTradeAllowanceCharge(true, item.BasisAmount, InvoiceCurrencyCode, item.ActualAmount, item.Reason, s2industries.ZUGFeRD.TaxTypes.VAT, s2industries.ZUGFeRD.TaxCategoryCodes.G, item.TaxPercent);
                        else if (BuyerCountryCode != s2industries.ZUGFeRD.CountryCodes.CH && BuyerCountryCode != s2industries.ZUGFeRD.CountryCodes.DE) desc.AddTradeAllowanceCharge(true, item.BasisAmount, InvoiceCurrencyCode, item.ActualAmount, item.Reason, s2industries.ZUGFeRD.TaxTypes.VAT, s2industries.ZUGFeRD.TaxCategoryCodes.K, item.TaxPercent);
                        else desc.AddTradeAllowanceCharge(true, item.BasisAmount, InvoiceCurrencyCode, item.ActualAmount, item.Reason, s2industries.ZUGFeRD.TaxTypes.VAT, s2industries.ZUGFeRD.TaxCategoryCodes.Z, item.TaxPercent);
                    }
                }
                else
                {
                    desc.AddTradeAllowanceCharge(true, item.BasisAmount, InvoiceCurrencyCode, item.ActualAmount, item.Reason, s2industries.ZUGFeRD.TaxTypes.VAT, s2industries.ZUGFeRD.TaxCategoryCodes.S, item.TaxPercent);
                }
            }

            // Tax lines are added as given, one Tax per entry; nothing here groups them by rate or
            // checks them against the line items.
            foreach (var item in TaxLines)
            {
                if (item.VatToSet == 0)
                {
                    if (publicProperties.Instance().PropertiesClass.zugferdSteuerUSTBefreit && BuyerCountryCode == s2industries.ZUGFeRD.CountryCodes.DE)
                    {
                        // Category E carries the settings text zugferdSteuerBefreiungstext and its
                        // reason code; the CH branch and the other-country branch below each use
                        // their own settings text and code.
                        desc.Taxes.Add(new s2industries.ZUGFeRD.Tax
                        {
                            BasisAmount = item.AmountToTax,
                            Percent = item.VatToSet < 1 ? item.VatToSet * 100 : item.VatToSet,
                            TypeCode = s2industries.ZUGFeRD.TaxTypes.VAT,
                            CategoryCode = s2industries.ZUGFeRD.TaxCategoryCodes.E,
                            ExemptionReason = publicProperties.Instance().PropertiesClass.zugferdSteuerBefreiungstext,
                            ExemptionReasonCode = s2industries.ZUGFeRD.TaxExemptionReasonCodes.VATEX_EU_9,
                        });
                    }
                    else
                    {
                        if (BuyerCountryCode == s2industries.ZUGFeRD.CountryCodes.CH)
                        {
                            desc.Taxes.Add(new s2industries.ZUGFeRD.Tax
                            {
                                BasisAmount = item.AmountToTax,
                                Percent = item.VatToSet < 1 ? item.VatToSet * 100 : item.VatToSet,
                                TypeCode = s2industries.ZUGFeRD.TaxTypes.VAT,
                                CategoryCode = s2industries.ZUGFeRD.TaxCategoryCodes.G,
                                ExemptionReason = publicProperties.Instance().PropertiesClass.zugferdSteuerBefreiungstextDrittlandSchweiz,
                                ExemptionReasonCode = s2industries.ZUGFeRD.TaxExemptionReasonCodes.VATEX_EU_133,
                            });
                        }
                        else if (BuyerCountryCode != s2industries.ZUGFeRD.CountryCodes.CH && BuyerCountryCode != s2industries.ZUGFeRD.CountryCodes.DE)
                        {
                            desc.Taxes.Add(new s2industries.ZUGFeRD.Tax
                            {
                                BasisAmount = item.AmountToTax,
                                Percent = item.VatToSet < 1 ? item.VatToSet * 100 : item.VatToSet,
                                TypeCode = s2industries.ZUGFeRD.TaxTypes.VAT,
                                CategoryCode = s2industries.ZUGFeRD.TaxCategoryCodes.K,
                                ExemptionReason = publicProperties.Instance().PropertiesClass.zugferdSteuerBefreiungstextInnergemeinschaftlich,
                                ExemptionReasonCode = s2industries.ZUGFeRD.TaxExemptionReasonCodes.VATEX_EU_132,
                            });
                        }
                        else
                        {
                            // The Z branch, a DE buyer with the switch off, sets no exemption
                            // reason or code.
                            desc.Taxes.Add(new s2industries.ZUGFeRD.Tax
                            {
                                BasisAmount = item.AmountToTax,
                                Percent = item.VatToSet < 1 ? item.VatToSet * 100 : item.VatToSet,
                                TypeCode = s2industries.ZUGFeRD.TaxTypes.VAT,
                                CategoryCode = s2industries.ZUGFeRD.TaxCategoryCodes.Z,
                            });
                        }
                    }
                }
                else
                {
                    // Percent reads rates below 1 as fractions: 0.19 becomes 19 and 0 stays 0,
                    // while 19 passes unchanged; a value of exactly 1 stays 1, but 0.5 becomes 50.
                    desc.Taxes.Add(new s2industries.ZUGFeRD.Tax
                    {
                        BasisAmount = item.AmountToTax,
                        Percent = item.VatToSet <1 ? item.VatToSet * 100 : item.VatToSet,
                        TypeCode = s2industries.ZUGFeRD.TaxTypes.VAT,
                        CategoryCode = s2industries.ZUGFeRD.TaxCategoryCodes.S
                    });
                }

            }

            // The totals are passed exactly as the eight properties hold them, each 0 unless set,
            // so the caller must make them match the lines and taxes added above.
            desc.SetTotals(LineTotalAmount, ChargeTotalAmount, AllowanceTotalAmount, TaxBasisAmount, TaxTotalAmount, GrandTotalAmount, TotalPrepaidAmount, DuePayableAmount);

            /// more optional information
            /// 

            if (TypeCode == s2industries.ZUGFeRD.PaymentMeansTypeCodes.SEPADirectDebit)
            {
                // For direct debit, PaymentTerms goes to SetPaymentMeans together with the
                // creditor id from settings and the mandate reference. The buyer's account comes
                // from IBANSEPAEinzug and IBANBICEinzug. AddTradePaymentTerms is not called in
                // this branch.
                desc.SetPaymentMeans(TypeCode, PaymentTerms, publicProperties.Instance().PropertiesClass.SEPAGlaeubigerID, MandatsReferenzEinzug);
                desc.AddDebitorFinancialAccount(IBANSEPAEinzug, IBANBICEinzug);
            }
            else
            {
                // Any other payment code records PaymentTerms as trade payment terms and sets only
                // the type code, so the Einzug fields play no part.
                desc.AddTradePaymentTerms(PaymentTerms);
                desc.SetPaymentMeans(TypeCode);
            }
            
            return desc;
        }

        /// <summary>
        /// DuePayableAmount and the seven totals below are plain values handed to SetTotals in a
        /// fixed order: line, charge, allowance, tax basis, tax, grand, prepaid, due.
        /// </summary>
        public decimal DuePayableAmount { get; set; }

        public decimal TotalPrepaidAmount { get; set; }

        public decimal GrandTotalAmount { get; set; }

        public decimal TaxTotalAmount { get; set; }

        public decimal TaxBasisAmount { get; set; }

        public decimal AllowanceTotalAmount { get; set; }

        public decimal ChargeTotalAmount { get; set; }

        public decimal LineTotalAmount { get; set; }
        /// <summary>
        /// Steuernummer des Verkäufers
        /// </summary>
        public ZUGFeRDTaxNumber SellerTaxNumber { get; set; } = new ZUGFeRDTaxNumber { TaxNumber = publicProperties.Instance().PropertiesClass.zugferdSteuernummer, TaxRegistrationSchemeId = s2industries.ZUGFeRD.TaxRegistrationSchemeID.VA };
        /// <summary>
        /// Steuernummer des Finanzamt des Verkäufer
        /// </summary>
        public ZUGFeRDTaxNumber SellerTaxNumberFinancial { get; set; } = new ZUGFeRDTaxNumber { TaxNumber = publicProperties.Instance().PropertiesClass.zugferdSteuernummerFinanzamt, TaxRegistrationSchemeId = s2industries.ZUGFeRD.TaxRegistrationSchemeID.FC };

        /// <summary>
        /// Pairs a tax number with the registration scheme under which the descriptor files it.
        /// </summary>
        public class ZUGFeRDTaxNumber
        {
            public string TaxNumber { get; set; }
            public s2industries.ZUGFeRD.TaxRegistrationSchemeID TaxRegistrationSchemeId { get; set; }
        }
    }
}
