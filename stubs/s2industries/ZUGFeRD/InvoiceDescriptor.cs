// Stand-in for s2industries.ZUGFeRD (outside e-invoice library, served by no registry): InvoiceDescriptor, the data of one invoice as 014 ZUGFeRDDocument hands it over.
using System;
using System.Collections.Generic;

namespace s2industries.ZUGFeRD
{
    public class Party
    {
        public string Name, Postcode, City, Street, ID, GlobalID, ContactName;
        public CountryCodes Country;
    }

    public class TradeLineItem
    {
        public string Name;
        public QuantityCodes UnitCode;
        public decimal NetUnitPrice, BilledQuantity;
        public Tax Tax;
    }

    public class TradeAllowanceCharge
    {
        public bool ChargeIndicator;
        public decimal BasisAmount, ActualAmount;
        public CurrencyCodes Currency;
        public string Reason;
        public Tax Tax;
    }

    public class Tax
    {
        public decimal BasisAmount { get; set; }
        public decimal Percent { get; set; }
        public TaxTypes TypeCode { get; set; }
        public TaxCategoryCodes CategoryCode { get; set; }
        public string ExemptionReason { get; set; }
        public TaxExemptionReasonCodes? ExemptionReasonCode { get; set; }
    }

    public class BankAccount { public string IBAN, BIC, ID, Bankleitzahl, BankName, Name; }

    public class InvoiceDescriptor
    {
        public DateTime InvoiceDate { get; set; }
        public string InvoiceNo { get; set; }
        public CurrencyCodes Currency { get; set; }
        public List<string> Notes { get; } = new List<string>();
        public Party Seller { get; private set; }
        public Party Buyer { get; private set; }
        public List<Tuple<string, TaxRegistrationSchemeID>> SellerTaxRegistration { get; } = new List<Tuple<string, TaxRegistrationSchemeID>>();
        public List<Tuple<string, TaxRegistrationSchemeID>> BuyerTaxRegistration { get; } = new List<Tuple<string, TaxRegistrationSchemeID>>();
        public List<BankAccount> CreditorBankAccounts { get; } = new List<BankAccount>();
        public List<BankAccount> DebitorBankAccounts { get; } = new List<BankAccount>();
        public List<TradeLineItem> TradeLineItems { get; } = new List<TradeLineItem>();
        public List<TradeAllowanceCharge> TradeAllowanceCharges { get; } = new List<TradeAllowanceCharge>();
        /// <summary>The tax breakdown, as the caller gives it.</summary>
        public List<Tax> Taxes { get; } = new List<Tax>();
        public List<string> PaymentTerms { get; } = new List<string>();
        /// <summary>LineTotal, ChargeTotal, AllowanceTotal, TaxBasis, TaxTotal, GrandTotal, TotalPrepaid, DuePayable.</summary>
        public decimal[] Totals { get; private set; }
        public PaymentMeansTypeCodes PaymentMeansTypeCode { get; private set; }
        public string PaymentMeansInformation, SEPACreditorIdentifier, SEPAMandateReference;

        public void AddNote(string note) => Notes.Add(note);

        public void SetSeller(string name, string postcode, string city, string street, CountryCodes country, string id)
            => Seller = new Party { Name = name, Postcode = postcode, City = city, Street = street, Country = country, ID = id };

        public void SetBuyer(string name, string postcode, string city, string street, CountryCodes country, string id, string globalID = null, string receiver = "")
            => Buyer = new Party { Name = name, Postcode = postcode, City = city, Street = street, Country = country, ID = id, GlobalID = globalID, ContactName = receiver };

        public void AddSellerTaxRegistration(string no, TaxRegistrationSchemeID schemeID) => SellerTaxRegistration.Add(Tuple.Create(no, schemeID));
        public void AddBuyerTaxRegistration(string no, TaxRegistrationSchemeID schemeID) => BuyerTaxRegistration.Add(Tuple.Create(no, schemeID));

        public void AddCreditorFinancialAccount(string iban, string bic, string id = null, string bankleitzahl = null, string bankName = null, string name = null)
            => CreditorBankAccounts.Add(new BankAccount { IBAN = iban, BIC = bic, ID = id, Bankleitzahl = bankleitzahl, BankName = bankName, Name = name });

        public void AddDebitorFinancialAccount(string iban, string bic) => DebitorBankAccounts.Add(new BankAccount { IBAN = iban, BIC = bic });

        public TradeLineItem AddTradeLineItem(string name, QuantityCodes unit, decimal netUnitPrice, decimal billedQuantity, TaxTypes taxType, TaxCategoryCodes categoryCode, decimal taxPercent)
        {
            var item = new TradeLineItem
            {
                Name = name, UnitCode = unit, NetUnitPrice = netUnitPrice, BilledQuantity = billedQuantity,
                Tax = new Tax { BasisAmount = netUnitPrice * billedQuantity, Percent = taxPercent, TypeCode = taxType, CategoryCode = categoryCode }
            };
            TradeLineItems.Add(item);
            return item;
        }

        public void AddTradeAllowanceCharge(bool isDiscount, decimal basisAmount, CurrencyCodes currency, decimal actualAmount, string reason, TaxTypes taxTypeCode, TaxCategoryCodes taxCategoryCode, decimal taxPercent)
            => TradeAllowanceCharges.Add(new TradeAllowanceCharge
            {
                ChargeIndicator = !isDiscount, BasisAmount = basisAmount, Currency = currency, ActualAmount = actualAmount, Reason = reason,
                Tax = new Tax { BasisAmount = basisAmount, Percent = taxPercent, TypeCode = taxTypeCode, CategoryCode = taxCategoryCode }
            });

        /// <summary>
        /// The stub keeps the eight totals in one array, in the order of these arguments; the
        /// library keeps each in a property of its own, such as GrandTotalAmount.
        /// </summary>
        public void SetTotals(decimal lineTotalAmount, decimal chargeTotalAmount, decimal allowanceTotalAmount, decimal taxBasisAmount, decimal taxTotalAmount, decimal grandTotalAmount, decimal totalPrepaidAmount, decimal duePayableAmount)
            => Totals = new[] { lineTotalAmount, chargeTotalAmount, allowanceTotalAmount, taxBasisAmount, taxTotalAmount, grandTotalAmount, totalPrepaidAmount, duePayableAmount };

        public void AddTradePaymentTerms(string description) => PaymentTerms.Add(description);

        public void SetPaymentMeans(PaymentMeansTypeCodes paymentCode, string information = "", string identifikationsnummer = null, string mandatsnummer = null)
        {
            PaymentMeansTypeCode = paymentCode;
            PaymentMeansInformation = information;
            SEPACreditorIdentifier = identifikationsnummer;
            SEPAMandateReference = mandatsnummer;
        }
    }
}
