/*
 * Models an inhouse course offer made up of priced persons, extra cost lines, general discount
 * items, description texts, and references to the course, invoice receiver and contact person. The
 * totals are recomputed on every read from the three BindingLists, either from selected items only
 * or from all of them. CalculationMethod switches between that sum and a manually entered fixed
 * total. Course and person records are resolved lazily from their Guid strings through dbLookUp
 * and cached in non-serialized fields, so a serialized offer carries only the Guids and re-fetches
 * on first access. The collection getters create empty lists on demand.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Net.Mail;
using System.Data.SqlClient;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Card;
using DevExpress.XtraGrid.Views.WinExplorer;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraPrinting;
using DevExpress.XtraTab;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraBars;
using DevExpress.XtraLayout;
using DevExpress.XtraRichEdit;

namespace K3Daten
{
    /// <summary>
    /// Serialization stores the Guid strings, amounts, flags and lists. The three [NonSerialized]
    /// cache fields come back null and are rebuilt by their getters, so the item types held in the
    /// lists must themselves be serializable.
    /// </summary>
    [Serializable]
    public class InhouseOffer : IDisposable
    {
        private decimal _VATMain;

        private string _DocContent;

        private int _DokID;


        /// <summary>
        /// Enumeration of all possibilities to calculate the total price of an inhouse offer
        /// </summary>
        public enum calucluationBase
        {
            [LocalizedEnumDescription("calculate On Person Details")]

            calculateOnPersonDetails, //0

            [LocalizedEnumDescription("calculate As Total Price")]

            calculateAsTotalPrice // 1
        }

        private bool _IsConfirmedOffer;

        private decimal _TotalAmount;


        private decimal _FixedTotalAmount;


        private BindingList<ExtraKostenTabelle> _BaseExtraCosts;


        private BindingList<InhouseOfferPerson> _InhouseOfferPersonsList;

        /// <summary>
        /// Defaults to calculateOnPersonDetails (0) until set, so a new offer sums its lists rather
        /// than using fixedTotalAmount.
        /// </summary>
        private calucluationBase _CalculationMethod;

        /// <summary>
        /// Cache for ansprechpartnerTblTeilnehmer. It is not cleared when AnsprechpartnerrRepGuid
        /// changes, so after the first successful read a new Guid has no effect on the returned
        /// object.
        /// </summary>
        [NonSerialized]
        private tblTeilnehmer _internalAnsprechpartnerTblTeilnehmerObject;

        [NonSerialized]
        private tblTeilnehmer _internalTblTeilnehmerObject;

        /// <summary>
        /// Cache for courseObject. Setting courseGuidID after the first successful read does not
        /// reset it.
        /// </summary>
        [NonSerialized]
        private tblKursTimelineMainEntry _internalCourseObject;

        private string _InvoiceReceiverRepGuid;

        private string _ansprechpartnerRepGuid;

        // Properties for discount calculation
        private decimal _GeneralDiscountInFixedAmount;
        /// <summary>
        /// These discount settings are only stored and exposed. The totals in this class read
        /// generalDiscountItems, not these values.
        /// </summary>
        private bool _GeneralDiscountIsPercentage;
        private bool _UseGeneralDiscountForAllItems;
        private decimal _GeneralDiscountinPercentage;

        private BindingList<InhouseOfferDescriptionText> _InternalInhouseOfferDescriptionText;

        private string _CourseGuidID;
        public string courseGuidID
        {
            get
            {
                return _CourseGuidID;
            }
            set
            {
                _CourseGuidID = value;
            }
        }

        /// <summary>
        /// Looks up the course by courseGuidID on first read and keeps the result. If the lookup
        /// yields null, nothing is cached, so every later read queries again.
        /// </summary>
        public tblKursTimelineMainEntry courseObject
        {
            get
            {
                if (_internalCourseObject != null) return _internalCourseObject;
                else
                {
                    _internalCourseObject = dbLookUp.getMaintimelineByGuid(courseGuidID);
                    return _internalCourseObject;
                }
            }
        }
        public string InvoiceReceiverRepGuid
        {
            get
            {
                return _InvoiceReceiverRepGuid;
            }
            set
            {
                _InvoiceReceiverRepGuid = value;
            }
        }

        public string AnsprechpartnerrRepGuid
        {
            get
            {
                return _ansprechpartnerRepGuid;
            }
            set
            {
                _ansprechpartnerRepGuid = value;
            }
        }

        /// <summary>
        /// Resolves the invoice receiver in one of three ways. A cached object is returned as is.
        /// The all-zero Guid string yields a new placeholder person. Any other value, null
        /// included, goes to dbLookUp and is cached only when found. A failed lookup returns null
        /// without caching, so the next read tries again.
        /// </summary>
        public tblTeilnehmer InvoiceReceiverTblTeilnehmer
        {
            get
            {
                if (_internalTblTeilnehmerObject != null) return _internalTblTeilnehmerObject;

                tblTeilnehmer x = null;

                // get the customer by using the InvoiceReceiverRepGuid
                // if it is the empty guid create and return an unspecified one

                if (InvoiceReceiverRepGuid != Guid.Empty.ToString())
                {
                    x = dbLookUp.getTeilnehmerByRepID(InvoiceReceiverRepGuid, DevExpress.Xpo.XpoDefault.Session);
                    if (x != null)
                    {
                        _internalTblTeilnehmerObject = x;
                        return _internalTblTeilnehmerObject;
                    }

                }
                else
                {
                    // The placeholder is created in a fresh unit of work from globaleWerte and
                    // then cached, so repeated reads return the same object rather than a new one
                    // each time.
                    var uow = globaleWerte.Instance().dbConnect.GetNewUnitOfWork();
                    x = new tblTeilnehmer(uow);
                    x.Vorname = "Nicht näher bezeichnet";
                    x.Nachname = "Person";
                    x.Gender = "männlich";
                    x.Birthday = DateTime.Parse("01.01.1901");
                    _internalTblTeilnehmerObject = x;
                    return _internalTblTeilnehmerObject;

                }

                return null;

            }
        }

        /// <summary>
        /// Works like InvoiceReceiverTblTeilnehmer, except that a null or empty Guid string also
        /// produces the placeholder instead of a lookup. A lookup that finds nothing returns null
        /// and leaves the cache empty.
        /// </summary>
        public tblTeilnehmer ansprechpartnerTblTeilnehmer
        {
            get
            {

                if (_internalAnsprechpartnerTblTeilnehmerObject != null) return _internalAnsprechpartnerTblTeilnehmerObject;

                tblTeilnehmer x = null;

                // get the contact person by using the AnsprechpartnerrRepGuid
                // if it is empty create and return an unspecified one

                if (!string.IsNullOrEmpty(AnsprechpartnerrRepGuid) && AnsprechpartnerrRepGuid != Guid.Empty.ToString())
                {
                    x = dbLookUp.getTeilnehmerByRepID(AnsprechpartnerrRepGuid, DevExpress.Xpo.XpoDefault.Session);
                    if (x != null)
                    {
                        _internalAnsprechpartnerTblTeilnehmerObject = x;
                        return _internalAnsprechpartnerTblTeilnehmerObject;
                    }


                }
                else
                {
                    var uow = globaleWerte.Instance().dbConnect.GetNewUnitOfWork();
                    x = new tblTeilnehmer(uow);
                    x.Vorname = "Nicht näher bezeichnet";
                    x.Nachname = "Person";
                    x.Gender = "männlich";
                    x.Birthday = DateTime.Parse("01.01.1901");
                    _internalAnsprechpartnerTblTeilnehmerObject = x;
                    return _internalAnsprechpartnerTblTeilnehmerObject;

                }

                return null;
            }
        }


        public BindingList<InhouseOfferDescriptionText> InternalInhouseOfferDescriptionText
        {
            get
            {
                // Replaces null with a new empty list. Setting the property to null therefore only
                // resets it to an empty list on the next read.
                if (_InternalInhouseOfferDescriptionText == null)
                    _InternalInhouseOfferDescriptionText = new BindingList<InhouseOfferDescriptionText>();

                return _InternalInhouseOfferDescriptionText;
            }
            set { _InternalInhouseOfferDescriptionText = value; }
        }

        // Properties for discount calculation
        public bool useGeneralDiscountForAllItems
        {
            get { return _UseGeneralDiscountForAllItems; }
            set { _UseGeneralDiscountForAllItems = value; }
        }

        public bool generalDiscountIsPercentage
        {
            get { return _GeneralDiscountIsPercentage; }
            set { _GeneralDiscountIsPercentage = value; }
        }

        public decimal generalDiscountinPercentage
        {
            get { return _GeneralDiscountinPercentage; }
            set { _GeneralDiscountinPercentage = value; }
        }

        public decimal generalDiscountInFixedAmount
        {
            get { return _GeneralDiscountInFixedAmount; }
            set { _GeneralDiscountInFixedAmount = value; }
        }

        public bool isConfirmedOffer
        {
            get
            {
                return _IsConfirmedOffer;
            }
            set
            {
                _IsConfirmedOffer = value;
            }
        }
   


        /// <summary>
        /// The totals use this only when CalculationMethod is calculateAsTotalPrice. In the other
        /// mode the value is kept but ignored.
        /// </summary>
        public decimal fixedTotalAmount
        {
            get
            {
                return _FixedTotalAmount; 
            }
            set
            {
                _FixedTotalAmount = value;
            }
        }

        /// <summary>
        /// In calculateAsTotalPrice mode this is just fixedTotalAmount, with no extra costs or
        /// discounts. Otherwise it adds selected extra costs to every person's AmountReturnValue
        /// and subtracts selected discounts. For example, selected costs of 100, persons totalling
        /// 300 and a selected discount of 20 give 380.
        /// </summary>
        public decimal totalAmount
        {
            get
            {
                if (CalculationMethod == calucluationBase.calculateAsTotalPrice) return fixedTotalAmount;

                else
                {
                    decimal x = baseExtraCosts.Where(c => c.Selected).Sum(x => x.Gesamtkosten);
                    decimal d = 
                                 generalDiscountItems.Where(c => c.Selected ).Sum(x => x.discountAmount);

                    // Persons have no Selected filter, so every entry in the list counts.
                    decimal y = inhouseOfferPersonsList.Select(c => c).Sum(x => x.AmountReturnValue);

                    return x + y - d;

                }

            }
        }

        /// <summary>
        /// Same shape as totalAmount, but Selected is ignored on costs and discounts. In fixed mode
        /// it adds all extra costs minus all discounts to fixedTotalAmount. For example, a fixed
        /// total of 500 with costs of 150 and a discount of 20 gives 630, while totalAmount returns
        /// 500.
        /// </summary>
        public decimal totalTotalAmount
        {
            get
            {
                if (CalculationMethod == calucluationBase.calculateAsTotalPrice) return fixedTotalAmount + totalAmountExtraCostsMinusDiscounts;

                else
                {
                    decimal x = baseExtraCosts.Select(c => c).Sum(x => x.Gesamtkosten);
                    decimal d =
                                 generalDiscountItems.Select(c => c).Sum(x => x.discountAmount);

                    decimal y = inhouseOfferPersonsList.Select(c => c).Sum(x => x.AmountReturnValue);

                    return x + y - d;

                }

            }
        }
        

        /// <summary>
        /// Sum of Gesamtkosten over all extra costs, selected or not. The discount sum computed
        /// alongside is not part of the result.
        /// </summary>
        public decimal totalAmountOnlyExtraCosts
        {
            get
            {
                decimal x = baseExtraCosts.Select(c => c).Sum(x => x.Gesamtkosten);
                decimal d = 
                             generalDiscountItems.Select(c => c).Sum(x => x.discountAmount);
                return x;
            }
        }

        /// <summary>
        /// Sum of discountAmount over all discount items regardless of Selected. The cost sum
        /// computed beside it does not enter the result.
        /// </summary>
        public decimal totalAmountOnlyDiscountItems
        {
            get
            {
                decimal x = baseExtraCosts.Select(c => c).Sum(x => x.Gesamtkosten);
                decimal d =
                             generalDiscountItems.Select(c => c).Sum(x => x.discountAmount);
                return d;
            }
        }

        /// <summary>
        /// All extra costs minus all discounts, with Selected ignored; for example, 150 − 20 = 130.
        /// totalTotalAmount adds this to the fixed total in calculateAsTotalPrice mode.
        /// </summary>
        public decimal totalAmountExtraCostsMinusDiscounts
        {
            get
            {
                decimal x = baseExtraCosts.Select(c => c).Sum(x => x.Gesamtkosten); ;
                decimal d =
                             generalDiscountItems.Select(c => c).Sum(x => x.discountAmount);
                return x - d;
            }
        }
 

        public calucluationBase CalculationMethod
        {
            get
            {
                return _CalculationMethod;
            }
            set
            {
                _CalculationMethod = value;
            }
        }

        public BindingList<ExtraKostenTabelle> baseExtraCosts
        {
            get
            {
                if (_BaseExtraCosts == null) _BaseExtraCosts = new BindingList<ExtraKostenTabelle>();

                return _BaseExtraCosts;
            }
            set
            {
                _BaseExtraCosts = value;
            }
        }

        public BindingList<InhouseOfferPerson> inhouseOfferPersonsList
        {
            get
            {
                if (_InhouseOfferPersonsList == null) _InhouseOfferPersonsList = new BindingList<InhouseOfferPerson>();

                return _InhouseOfferPersonsList;
            }
            set
            {
                _InhouseOfferPersonsList = value;
            }
        }

        private BindingList<DiscountItems> _generalDiscountItems;
        public BindingList<DiscountItems> generalDiscountItems
        {
            get
            {
                if (_generalDiscountItems == null)
                    _generalDiscountItems = new BindingList<DiscountItems>();

                return _generalDiscountItems;
            }

            set { _generalDiscountItems = value; }
        }

        public int DokID
        {
            get
            {
                return _DokID;
            }

            set
            {
                _DokID = value;
            }
        }


        /// <summary>
        /// Only stored here. None of the totals in this class apply this rate, so every amount they
        /// return is computed without it.
        /// </summary>
        public decimal VATMain
        {
            get
            {
                return _VATMain;
            }

            set
            {
                _VATMain = value;
            }
        }


        #region IDisposable Member

        /// <summary>
        /// The body is empty, so nothing the offer holds, including the cached records and the unit
        /// of work behind a placeholder person, is released here.
        /// </summary>
        public void Dispose()
        {

        }

        #endregion
    }
}
