using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace KursOrganizer
{
    /// <summary>
    /// The differing participant limits per location of every course type (by IDKursPool).
    /// </summary>
    public class tnListAbweichendeLocaitons
    {
        public List<abwweichendeTNJeLocation> poTNJeLocaitonList { get; set; } = new List<abwweichendeTNJeLocation>();
    }

    /// <summary>
    /// The differing participant limits per location of one course type.
    /// </summary>
    public class abwweichendeTNJeLocation
    {
        public int poID { get; set; }
        public abweichendeTeilnehmerAnzahlJeLocation classData { get; set; }
    }

    /// <summary>
    /// Participant limits of a course type that differ per location (tblKursPool.AbweichendeMaxTeilnehmer).
    /// </summary>
    [Serializable]
    public class abweichendeTeilnehmerAnzahlJeLocation
    {
        private BindingList<TeilnehmerAnzahlJeLocation> intern;

        public BindingList<TeilnehmerAnzahlJeLocation> ClientConfiguration
        {
            get
            {
                if (intern == null)
                    intern = new BindingList<TeilnehmerAnzahlJeLocation>();
                return intern;
            }
            set { intern = value; }
        }
    }

    /// <summary>
    /// Minimum and maximum number of participants at one location (tblKursortDetails.IDtblStandortDetails).
    /// </summary>
    [Serializable]
    public class TeilnehmerAnzahlJeLocation
    {
        public int locID { get; set; }
        public int anzahlTeilnehmer { get; set; }
        public int MinAnzahlTeilnehmer { get; set; }
    }

    /// <summary>
    /// Fees of trainer and assistant of a course type that differ per location (tblKursPool.AbweichendeHonorareJeLocation).
    /// </summary>
    [Serializable]
    public class abweichendeAbrechnungJeLocation
    {
        private BindingList<AbrechnungsbetragJeLocation> intern;

        public BindingList<AbrechnungsbetragJeLocation> ClientConfiguration
        {
            get
            {
                if (intern == null)
                    intern = new BindingList<AbrechnungsbetragJeLocation>();
                return intern;
            }
            set { intern = value; }
        }
    }

    /// <summary>
    /// Fee of trainer (Kursleiter) and assistant at one location.
    /// </summary>
    [Serializable]
    public class AbrechnungsbetragJeLocation
    {
        public int locID { get; set; }
        public decimal BetragKL { get; set; }
        public decimal BetragAssistent { get; set; }
    }
}
