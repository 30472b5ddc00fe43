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
        private BindingList<basePriceCourseUnit> intern;

        public BindingList<basePriceCourseUnit> Data
        {
            get
            {
                if (intern == null)
                    intern = new BindingList<basePriceCourseUnit>();
                return intern;
            }
            set { intern = value; }
        }
    }

    /// <summary>
    /// One price line of a course unit.
    /// </summary>
    [Serializable]
    public class basePriceCourseUnit
    {
        public string BasePriceDescription { get; set; }
        public decimal basePriceNetto { get; set; }
        public decimal basePriceBrutto { get; set; }
    }
}
