/*
 * Holds one price line built from a net base amount, a VAT rate, a unit count and a description,
 * and works out its totals again on every read. When isCourseUnitBased is set, both the net and
 * the gross figures scale by courseUnits; otherwise the base amount is used alone. Gross values
 * come from BruttoNetto.getCalculatedBruttoValue, called with the VAT and the shared
 * publicProperties settings. DescriptionOutput appends that gross figure to the description.
 */
using System;
using MITETOR;
using MITETOR.classes;
using KursOrganizer.classes;


namespace K3Daten
{
    public class priceDetails : IDisposable
    {
    string _Description;
    decimal _CourseUnits;
    decimal _VAT;
    decimal _BaseAmountNetto;
    bool _IsCourseUnitBased;
    string _OptionalPriceSelector;
    public string optionalPriceSelector { get { return _OptionalPriceSelector; } set { _OptionalPriceSelector = value; } }
    public bool isCourseUnitBased { get { return _IsCourseUnitBased; } set { _IsCourseUnitBased = value; } }
    public decimal baseAmountNetto { get { return _BaseAmountNetto; } set { _BaseAmountNetto = value; } }
    /// <summary>
    /// A base of 25 with 8 units gives 200 when isCourseUnitBased is set, and 25 when it is not.
    /// </summary>
    public decimal AmountNetto
    {
        get
        {
            if (isCourseUnitBased)
            {
                return baseAmountNetto * courseUnits;
            }
            else
            {
                return baseAmountNetto;
            }
        }
    }
    /// <summary>
    /// Despite its "base" prefix, this multiplies by courseUnits when unit-based, so it is the
    /// gross of AmountNetto and not of the single base amount.
    /// </summary>
    public decimal baseAmountBrutto
    {
        get
        {
            if (isCourseUnitBased)
            {
                return BruttoNetto.getCalculatedBruttoValue(baseAmountNetto * courseUnits,this.VAT,publicProperties.Instance().PropertiesClass);
            }
            else
            {
                return BruttoNetto.getCalculatedBruttoValue(baseAmountNetto,this.VAT,publicProperties.Instance().PropertiesClass);
            }
        }
    }
    public decimal VAT { get { return _VAT; } set { _VAT = value; } }
    public decimal courseUnits { get { return _CourseUnits; } set { _CourseUnits = value; } }
    public string Description { get { return _Description; } set { _Description = value; } }
    public string DescriptionOutput
    {
        get
        {
            return Description + " (" + streamHelper.getCurVal(baseAmountBrutto) + ")";
        }
    }

    public void Dispose()
    {
        
    }
}
}
