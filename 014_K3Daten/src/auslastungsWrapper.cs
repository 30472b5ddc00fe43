/*
 * Plain data holder for the booking figures of one course date: date and start time, place, course
 * name, minimum and maximum participants, booked count, waiting list and ids. Every property
 * except freiPlaetzeVorhanden just reads and writes its backing field. freiPlaetzeVorhanden is
 * worked out again on each read from MaxTeilnehmer and Teilnehmer.
 */
using System;

namespace K3Daten
{
   public class auslastungsWrapper
   {
       int _MindestTeilnehmer;
       DateTime _DatumOhneZeit;
       DateTime _StartMitZeit;
       string _KursnameLang;
       string _Standort;
       string _Stadt;
       bool _FreiPlaetzeVorhanden;
       int _MaxTeilnehmer;
       DateTime _Datum;
       int _Warteliste;
       int _Teilnehmer;
       int _AutoIDKursdates;
       string _Guid;

       public string guid
       {
           get { return _Guid; }
           set { _Guid = value; }
       }

       public int AutoIDKursdates
       {
           get { return _AutoIDKursdates; }
           set { _AutoIDKursdates = value; }
       }
       public int Teilnehmer
       {
           get { return _Teilnehmer; }
           set { _Teilnehmer = value; }
       }
       public int Warteliste
       {
           get { return _Warteliste; }
           set { _Warteliste = value; }
       }
       public DateTime Datum
       {
           get { return _Datum; }
           set { _Datum = value; }
       }
       public int MaxTeilnehmer
       {
           get { return _MaxTeilnehmer; }
           set { _MaxTeilnehmer = value; }
       }
       /// <summary>
       /// True only when MaxTeilnehmer is strictly greater than Teilnehmer: a maximum of 12 with 11
       /// booked gives true, while 12 with 12 gives false. Warteliste plays no part, and the
       /// property has no setter.
       /// </summary>
       public bool freiPlaetzeVorhanden
       {
           get 
           {
	        if (MaxTeilnehmer > Teilnehmer)
	        return true ;
            else
               return false ; 
           }
           
       }
       public string Stadt
       {
           get { return _Stadt; }
           set { _Stadt = value; }
       }
       public string Standort
       {
           get { return _Standort; }
           set { _Standort = value; }
       }
       public string KursnameLang
       {
           get { return _KursnameLang; }
           set { _KursnameLang = value; }
       }
       public DateTime StartMitZeit
       {
           get { return _StartMitZeit; }
           set { _StartMitZeit = value; }
       }
       public DateTime DatumOhneZeit
       {
           get { return _DatumOhneZeit; }
           set { _DatumOhneZeit = value; }
       }
       public int MindestTeilnehmer
       {
           get { return _MindestTeilnehmer; }
           set { _MindestTeilnehmer = value; }
       }
   }
}
