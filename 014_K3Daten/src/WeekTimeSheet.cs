/*
 * Serializable data holders for time and payment records, with no logic beyond property access and
 * two derived values. WeekTimeSheet keeps four clock times as "HH:mm" text; its DateTime
 * properties read from and write to that text. CPaymentAmountStatusList holds a lazily created
 * BindingList of paymentAmountStatus entries and sums their amounts on each read.
 * KostenstellenSummenPersonalabrechnung is an independent holder for a decimal value and two text
 * fields. No state is shared between instances.
 */
using System;
using System.ComponentModel;
using DevExpress.Xpo;
namespace K3Daten
{
    #region "Stundenzettel"



    /// <summary>
    /// The four string properties are the stored state; each DateTime property is a parsed view
    /// over one of them, so setting either side updates the same text.
    /// </summary>
    [Serializable()]
    public class WeekTimeSheet : IDisposable
    {



        string _Day;
        public string day
        {
            get
            {
                return _Day;
            }
            set
            {
                _Day = value;

            }
        }

        /// <summary>
        /// Holds a time as text, in "HH:mm" form when written through the matching DateTime setter,
        /// but any text can be assigned directly and is only checked when the DateTime getter
        /// parses it.
        /// </summary>
        string _StartTimeDayString;
        public string startTimeDayString
        {
            get
            {
                return _StartTimeDayString;
            }
            set
            {
                _StartTimeDayString = value;

            }
        }

        string _EndTimeDayString;
        public string endTimeDayString
        {
            get
            {
                return _EndTimeDayString;
            }
            set
            {
                _EndTimeDayString = value;

            }
        }

        string _StartTimeAfternoonString;
        public string startTimeAfternoonString
        {
            get
            {
                return _StartTimeAfternoonString;
            }
            set
            {
                _StartTimeAfternoonString = value;

            }
        }

        string _EndTimeAfternoonString;
        public string endTimeAfternoonString
        {
            get
            {
                return _EndTimeAfternoonString;
            }
            set
            {
                _EndTimeAfternoonString = value;

            }
        }

        DateTime _StartTimeDay;
        public DateTime startTimeDay
        {
            get
            {
                // Builds today's short date plus the stored text and parses it with the current
                // culture, which also produced the date text. For example "08:30" yields today at
                // 08:30. Text that cannot be parsed makes DateTime.Parse throw a FormatException.
                DateTime temp = DateTime.Parse(string.Format("{0} {1}", DateTime.Today.ToShortDateString(), startTimeDayString));
                // The backing field is overwritten on every read, so any date stored by the setter
                // is replaced by today.
                _StartTimeDay = temp;
                return temp;

            }
            set
            {
                _StartTimeDay = value;
                // Only the 24-hour time of day survives. Setting 2020-05-03 14:45:59 stores
                // "14:45", and the getter later returns today at 14:45, dropping both the date and
                // the seconds.
                startTimeDayString = _StartTimeDay.ToString("HH:mm");
            }
        }

        DateTime _EndTimeDay;
        public DateTime endTimeDay
        {
            get
            {
                // Same derivation as startTimeDay, applied to the end-of-morning text.
                DateTime temp = DateTime.Parse(string.Format("{0} {1}", DateTime.Today.ToShortDateString(), endTimeDayString));
                _EndTimeDay = temp;
                return temp;
            }
            set
            {

                _EndTimeDay = value;
                endTimeDayString = _EndTimeDay.ToString("HH:mm");

            }
        }


        DateTime _StartTimeAfternoon;
        public DateTime startTimeAfternoon
        {
            get
            {
                // Same derivation as startTimeDay, applied to the afternoon start text.
                DateTime temp = DateTime.Parse(string.Format("{0} {1}", DateTime.Today.ToShortDateString(), startTimeAfternoonString));
                _StartTimeAfternoon = temp;

                return temp;

            }
            set
            {
                _StartTimeAfternoon = value;
                startTimeAfternoonString = _StartTimeAfternoon.ToString("HH:mm");
            }
        }

        DateTime _EndTimeAfternoon;
        public DateTime endTimeAfternoon
        {
            get
            {
                // Same derivation as startTimeDay, applied to the afternoon end text.
                DateTime temp = DateTime.Parse(string.Format("{0} {1}", DateTime.Today.ToShortDateString(), endTimeAfternoonString));
                _EndTimeAfternoon = temp;

                return temp;
            }
            set
            {
                _EndTimeAfternoon = value;
                endTimeAfternoonString = _EndTimeAfternoon.ToString("HH:mm");
            }
        }




        /// <summary>
        /// Empty body: the object holds no resources, so disposing it has no effect.
        /// </summary>
        public void Dispose() { }



    }
    #endregion

    #region "Zahlungsverlauf"
    [Serializable()]
    public class CPaymentAmountStatusList
    {


        /// <summary>
        /// Created on first read of Data. Assigning null through the setter makes the next read
        /// start a new empty list.
        /// </summary>
        BindingList<paymentAmountStatus> intern;
        public BindingList<paymentAmountStatus> Data
        {
            get
            {
                if (intern == null)
                    intern = new BindingList<paymentAmountStatus>();
                return intern;
            }
            set
            {
                intern = value;
            }
        }

        /// <summary>
        /// Recomputed on every read by walking Data, so there is no cached total to keep in sync.
        /// An empty list gives 0, and entries of 10.50 and 4.50 give 15.00. Decimal addition throws
        /// OverflowException if the sum exceeds the decimal range.
        /// </summary>
        public decimal totalPayedAmount
        {
            get
            {
                decimal summary = 0;
                foreach (paymentAmountStatus item in Data)
                    summary += item.payedAmount;
                return summary;
            }
        }
    }

    /// <summary>
    /// One payment entry. The amount, account, date, user note and transfer flag are independent
    /// fields with no validation, and only payedAmount feeds the list total.
    /// </summary>
    [Serializable()]
    public class paymentAmountStatus : IDisposable
    {



        string _AdditionalDescription;
        public string additionalDescription
        {
            get
            {
                return _AdditionalDescription;
            }
            set
            {
                _AdditionalDescription = value;

            }
        }


        decimal _PayedAmount;
        public decimal payedAmount
        {
            get
            {
                return _PayedAmount;
            }
            set
            {
                _PayedAmount = value;

            }
        }

        string _UsedAccount;
        public string usedAccount
        {
            get
            {
                return _UsedAccount;
            }
            set
            {
                _UsedAccount = value;

            }
        }

        DateTime _DateOfPayment;
        public DateTime dateOfPayment
        {
            get
            {
                return _DateOfPayment;
            }
            set
            {
                _DateOfPayment = value;

            }
        }

        string _DocumentationByUser;
        public string documentationByUser
        {
            get
            {
                return _DocumentationByUser;
            }
            set
            {
                _DocumentationByUser = value;

            }
        }

        bool _IsTransferedToAccounting;
        public bool isTransferedToAccounting
        {
            get
            {
                return _IsTransferedToAccounting;
            }
            set
            {
                _IsTransferedToAccounting = value;

            }
        }      


        /// <summary>
        /// Empty body, as in WeekTimeSheet.
        /// </summary>
        public void Dispose() { }
    }
    #endregion

    #region "Summenobjekte"
    /// <summary>
    /// Plain holder pairing a decimal value with two text fields. Unlike the other types here, it
    /// is not marked Serializable.
    /// </summary>
    public class KostenstellenSummenPersonalabrechnung
    {
        string _Kursart;
        decimal _Currency;
        string _Kostenstelle;
        public string Kursart
        {
            get
            {
                return _Kursart;
            }
            set
            {
                _Kursart = value;
            }
        }
        public string Kostenstelle
        {
            get
            {
                return _Kostenstelle;
            }
            set
            {
                _Kostenstelle = value;
            }
        }
        public decimal currency
        {
            get
            {
                return _Currency;
            }
            set
            {
                _Currency = value;
            }
        }

    }
    #endregion
}
