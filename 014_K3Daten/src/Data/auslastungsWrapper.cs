/*
 * Describes how full one scheduled course date is: booked participants, waiting list, make-up
 * participants, minimum and maximum size, and where and when it takes place. Everything is plain
 * storage except FreePlaces and freiPlaetzeVorhanden. Those two are recomputed on every read from
 * MaxTeilnehmer and Teilnehmer, so they follow any later change to those values without extra
 * calls.
 */
using System;

namespace K3Daten.Data
{
    public class auslastungsWrapper
    {
         int nachholer;
        public int Nachholer
        {
            get { return nachholer; }
            set { nachholer = value; }
        }
        
        Guid _Guid;
        public Guid guid
        {
            get { return _Guid; }
            set { _Guid = value; }
        }
        int _AutoIDKursdates;
        public int AutoIDKursdates
        {
            get { return _AutoIDKursdates; }
            set { _AutoIDKursdates = value; }
        }
        int _Teilnehmer;
        public int Teilnehmer
        {
            get { return _Teilnehmer; }
            set { _Teilnehmer = value; }
        }
        int _Warteliste;
        public int Warteliste
        {
            get { return _Warteliste; }
            set { _Warteliste = value; }
        }
        /// <summary>
        /// Datum, StartMitZeit and DatumOhneZeit are stored independently; nothing strips the time
        /// from DatumOhneZeit or keeps the three in step.
        /// </summary>
        DateTime _Datum;
        public DateTime Datum
        {
            get { return _Datum; }
            set { _Datum = value; }
        }
        int _MaxTeilnehmer;
        public int MaxTeilnehmer
        {
            get { return _MaxTeilnehmer; }
            set { _MaxTeilnehmer = value; }
        }
        int freePlaces;
        /// <summary>
        /// Can go negative when more participants are booked than allowed: MaxTeilnehmer 10 and
        /// Teilnehmer 12 give -2. Warteliste and Nachholer are not subtracted.
        /// </summary>
        public int FreePlaces
        {
            get
            {
                return MaxTeilnehmer - Teilnehmer;
            }

        }
        /// <summary>
        /// True only when at least one place is left. With MaxTeilnehmer 10 and Teilnehmer 10 it is
        /// false, matching a FreePlaces of 0.
        /// </summary>
        public bool freiPlaetzeVorhanden
        {
            get { if (MaxTeilnehmer > Teilnehmer) return true; else return false; }
        }
        string _Stadt;
        public string Stadt
        {
            get { return _Stadt; }
            set { _Stadt = value; }
        }

        string _Standort;
        public string Standort
        {
            get { return _Standort; }
            set { _Standort = value; }
        }
        string _KursnameLang;
        public string KursnameLang
        {
            get { return _KursnameLang; }
            set { _KursnameLang = value; }
        }
        DateTime _StartMitZeit;
        public DateTime StartMitZeit
        {
            get { return _StartMitZeit; }
            set { _StartMitZeit = value; }
        }
        DateTime _DatumOhneZeit;
        public DateTime DatumOhneZeit
        {
            get { return _DatumOhneZeit; }
            set { _DatumOhneZeit = value; }
        }
        int _MindestTeilnehmer;
        public int MindestTeilnehmer
        {
            get { return _MindestTeilnehmer; }
            set { _MindestTeilnehmer = value; }
        }
    }
}
