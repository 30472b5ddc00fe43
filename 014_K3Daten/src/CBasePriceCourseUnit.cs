using System;
using System.ComponentModel;

namespace K3Daten
{
    /// <summary>
    /// The price lines of a course date (tblKursTimeline.PriceInformation), kept with BinaryFormatter.
    /// </summary>
    [Serializable]
    public class CBasePriceCourseUnit
    {
        private BindingList<BasePriceCourseUnitItem> intern;

        public BindingList<BasePriceCourseUnitItem> Data
        {
            get
            {
                if (intern == null)
                    intern = new BindingList<BasePriceCourseUnitItem>();
                return intern;
            }
            set { intern = value; }
        }
    }

    /// <summary>
    /// One price line of a course unit.
    /// </summary>
    [Serializable]
    public class BasePriceCourseUnitItem
    {
        public decimal basePriceBrutto { get; set; }
    }
}
