/*
 * Finds likely duplicate person records by fuzzy string comparison. Each record's surname, first
 * name, birth date and non-empty detail values are joined into one string, and each pair of
 * records is scored with FuzzySharp's Fuzz.Ratio. A record with at least one later record scoring
 * from 85 up to but not including 100 becomes a Doubletten copy, and those matches go into its
 * FoundDoubles list. ExportToJson is the record shape on both sides of a comparison, and
 * DetailInfos holds label/value pairs.
 */
using FuzzySharp;
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;


namespace K3Daten
{
    public static class DoublettenCalculations
    {
        public static List<Doubletten> CalculateDoubletten(List<ExportToJson> ExportData)
        {
            double threshold = 85;
            List<Doubletten> finalDataList = new List<Doubletten>();
            bool foundDouble = false;

            var Data = ExportData.Select(p => new { Record = p, Combined = CombineFields(p) }).ToList();
            // Each pair is compared once because j starts after i, so a match appears only under
            // the earlier record; if A, B and C all match, A lists B and C, and B lists C.
            for (int i = 0; i < Data.Count; i++)
            {
                var mainItem = Data[i];

                Doubletten doubletten = new Doubletten();
                foundDouble = false;
                for (int j = i + 1; j < Data.Count; j++)
                {
                    var compareItem = Data[j];

                    var similarity = Fuzz.Ratio(mainItem.Combined, compareItem.Combined);

                    // A score of exactly 100 is left out, so identical combined strings are not
                    // reported as duplicates.
                    if (similarity >= threshold && similarity < 100)
                    {
                        if (foundDouble == false)
                        {
                            // The main record is copied only on its first match; later matches
                            // only add to FoundDoubles.
                            doubletten.CopyFrom(mainItem.Record);
                            foundDouble = true;
                        }
                        doubletten.FoundDoubles.Add(compareItem.Record);
                    }
                }

                if (foundDouble) finalDataList.Add(doubletten);
            }
            return finalDataList;
        }

        static string CombineFields(ExportToJson person)
        {
            var detailInfoValues = person.DetailierteInfos.Where(d => !string.IsNullOrEmpty(d.Wert)).Select(d => d.Wert);
            // Geburtsdatum is joined as stored text, and null names become empty through string
            // concatenation.
            return person.Nachname + " " + person.Vorname + " " + person.Geburtsdatum + " " + string.Join(" ", detailInfoValues);
        }
    }

   

    public class Doubletten : ExportToJson
    {
        public double Similarity1 { get; set; }
        public List<ExportToJson> FoundDoubles { get; set; } = new List<ExportToJson>();

        public override string ToString()
        {
            return $"{Nachname}, {Vorname} - ({TNID}) ";
        }

        public void CopyFrom(ExportToJson? source) 
        { 
            // Only properties declared on ExportToJson are copied, so FoundDoubles and Similarity1
            // keep their values; the list properties are assigned by reference, so the copy shares
            // DetailierteInfos and Buchungshistorie with source.
            var props = typeof(ExportToJson).GetProperties();
            foreach (var prop in props)
            {
                if (prop.CanRead && prop.CanWrite)
                {
                    prop.SetValue(this, prop.GetValue(source));
                }
            }
        }
    }

    public class ExportToJson
    { 
        private string groupParent; 
        private string groupIndex;
        private string tNID;
        private string personalnummer;
        private string geburtsdatum;
        private string vorname;
        private string nachname;


        public string GroupIndex
        {
            get { return groupIndex; }
            set { groupIndex = value; }
        }
        public string GroupParent
        {
            get { return groupParent; }
            set { groupParent = value; }
        }
        public double Similarity
        {
            get;
            set;
        }
        public string TNID
        {
            get { return tNID; }
            set { tNID = value; }
        }

        public string Nachname
        {
            get { return nachname; }
            set { nachname = value; }
        }
        public string Vorname
        {
            get { return vorname; }
            set { vorname = value; }
        }
        public string Geburtsdatum
        {
            get { return geburtsdatum; }
            set { geburtsdatum = value; }
        }
        public string Personalnummer
        {
            get { return personalnummer; }
            set { personalnummer = value; }
        }
      
        public List<DetailInfos> DetailierteInfos
        {
            get; set;
            
        }

        public List<BookingHistoryForWeb> Buchungshistorie
        {
            get; set;
        }

        /// <summary>
        /// Both lists start empty, so CombineFields can enumerate DetailierteInfos unless a caller
        /// has set it to null.
        /// </summary>
        public ExportToJson()
        {
            DetailierteInfos = new List<DetailInfos>();
            Buchungshistorie = new List<BookingHistoryForWeb>();
        }
    }

    public class DetailInfos
    {
        private string wert;
        private string bezeichung;

        public string Bezeichung
        {
            get {return bezeichung; }
            set { bezeichung = value; }
        }
        public string Wert
        {
            get { return wert;}
            set { wert = value; }
        }
    }
}
