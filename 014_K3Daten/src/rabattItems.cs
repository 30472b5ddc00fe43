/*
 * Describes one discount option against a course price and works out its money value from
 * discountType. DiscountOutput picks one of three rules: a share of the course price by the units
 * used, a fixed amount, or a percentage; notUseable and any other value give 0. Outputstring
 * formats that value together with the description, and Selected lets a caller mark the chosen
 * items. All inputs are plain properties, so basePriceCourse, courseUnits and the discount fields
 * must be set before DiscountOutput is read.
 */
using System;

namespace K3Daten
{
    public class rabattItems:IDisposable
    {
    public void Dispose()
    {
    }
    int _GenutzteFortschreibungspunkteFallsAbweichend;
    /// <summary>
    /// Genutzte Fortschreibungspunke, falls abweichend von Rabattkarte vorgegeben
    /// </summary>
    public int genutzteFortschreibungspunkteFallsAbweichend { get { return _GenutzteFortschreibungspunkteFallsAbweichend; } set { _GenutzteFortschreibungspunkteFallsAbweichend = value; } }
    string _OptionalPriceSelector;
    tblTarifeTeilnehmer _DicsountItem;
    public tblTarifeTeilnehmer discountItem { get { return _DicsountItem; } set { _DicsountItem = value; } }
    bool _Selected;
    public bool Selected { get { return _Selected; } set { _Selected = value; } }
    string _Description;
    decimal _BasePriceCourse;
    decimal _FixedDiscount;
    decimal _CourseUnits;
    decimal _CourseUnitsForDiscount;
    decimal _PercentDiscount;
    public string Description { get { return _Description; } set { _Description = value; } }
    /// <summary>
    /// Der voller Preis des Kurses
    /// </summary>
    public decimal basePriceCourse { get { return _BasePriceCourse; } set { _BasePriceCourse = value; } }
    /// <summary>
    /// Der Wert des festen Rabatts bzw. Gutschriftsbetrag
    /// </summary>
    public decimal fixedDiscount { get { return _FixedDiscount; } set { _FixedDiscount = value; } }
    /// <summary>
    /// die Gesamtsumme aller Unterrichtseinheiten im Kurs
    /// </summary>
    public decimal courseUnits { get { return _CourseUnits; } set { _CourseUnits = value; } }
    /// <summary>
    /// Die benutzten Unterrichtseinheiten für die der Rabatt verwendet wird
    /// </summary>
    public decimal courseUnitsForDiscount { get { return _CourseUnitsForDiscount; } set { _CourseUnitsForDiscount = value; } }
    /// <summary>
    /// der Prozentsatz für den prozentualen Rabatt in % , nicht Dezimal, sondern z.B. 5 für 5%
    /// </summary>
    public decimal percentDiscount { get { return _PercentDiscount; } set { _PercentDiscount = value; } }
    discountCalculationBase _DiscountType;
    bool _RabattFixed;
    bool _IsLessonBased;
    decimal _Discount;
    public discountCalculationBase discountType { get { return _DiscountType; } set { _DiscountType = value; } }
    /// <summary>
    /// This is the price of one lesson: 600 over 20 units gives 30. If courseUnits is 0, the
    /// decimal division throws DivideByZeroException, so courseUnits must be positive before a
    /// unit-based discount is read.
    /// </summary>
    private decimal BasePricePerLesson
    {
        get
        {
            return this.basePriceCourse / this.courseUnits;
        }
    }
    decimal _BasePricePerLesson;
    decimal _DiscountOutput;
    public decimal DiscountOutput
    {
        get
        {
            switch (this.discountType)
            {
                case discountCalculationBase.discountIsCourseUnitBased:
                    // Only this case reads BasePricePerLesson. With the figures above and 4 units
                    // used, the discount is 30 * 4 = 120.
                    return this.BasePricePerLesson * this.courseUnitsForDiscount; 

                case discountCalculationBase.discountIsFixedValue:
                    return this.fixedDiscount; 

                case discountCalculationBase.discountIsPercentageBased:
                    // Both notations are accepted. Values up to 1 count as a fraction, so 0.05 on
                    // 600 gives 30; larger values count as percent, so 5 gives 600 * 0.05 = 30. A
                    // value of exactly 1 therefore means the full course price.
                    if (percentDiscount <= 1) return this.basePriceCourse * this.percentDiscount;
                    return this.basePriceCourse * (this.percentDiscount/100); 

                case discountCalculationBase.notUseable:
                default: 
                    return 0; 
            }
        }
    }
    public enum discountCalculationBase
    {
        /// <summary>
        /// ist prozentual bedingt
        /// </summary>
        discountIsPercentageBased,
        discountIsFixedValue,
        /// <summary>
        /// ist monatlich/Unterrichtsbedingt
        /// </summary>
        discountIsCourseUnitBased,
        notUseable
    }
    public string Outputstring
    {
        get
        {
            string strLessons = string.Empty;
            // The unit count is shown in brackets only when it is positive, so entries with no
            // used units print without one.
            if (this.courseUnitsForDiscount > 0) strLessons = " (" + this.courseUnitsForDiscount  + ")";

            return streamHelper.getCurVal(this.DiscountOutput) + "\t " + this.Description + strLessons;
        }
    }
}
}
