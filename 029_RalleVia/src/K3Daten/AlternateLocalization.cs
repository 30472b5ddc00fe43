using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;

namespace K3Daten
{
    public static class AlternateLocalization
    {
        public static string AssemblyDirectory
        {
            get
            {
                // CodeBase is a URI, so escaped characters such as %20 are decoded before taking
                // the directory.
                string codeBase = Assembly.GetExecutingAssembly().CodeBase;
                UriBuilder uri = new UriBuilder(codeBase);
                string path = Uri.UnescapeDataString(uri.Path);
                return Path.GetDirectoryName(path);
            }

        }



        private static Obravio.MyLanguage adjustedcountrycode = Obravio.MyLanguage._Original;

        public static Obravio.MyLanguage AdjustedCountryCode
        {
            get { return adjustedcountrycode; }
            set
            {

                adjustedcountrycode = value;
            }
        }

        private static string assemblyFilePath = AssemblyDirectory;

        public static string AssemblyFilePath
        {
            get { return assemblyFilePath; }
            set
            {
                
                assemblyFilePath = value;
            }
        }

        /// <summary>
        /// Built once at type initialization from the path above, which must be declared first;
        /// later changes to AssemblyFilePath do not update it.
        /// </summary>
        private static string directoryforserialization = AssemblyFilePath + @"\ObravioFiles\";

        public static string DirectoryForSerialization
        {
            get { return directoryforserialization; }
            set
            {

                directoryforserialization = value;
            }
        }

        public static bool DeserializeRuns = false;
        private static bool isdirty = false;

        public static bool IsDirty
        {
            get
            {
                return isdirty;
            }
            set { isdirty = value; }
        }

       
        
        private static Dictionary<object, object> ObjectsDict = new Dictionary<object, object>();
        private static List<object> UnknownObjects = new List<object>();
        public static List<MyLexiconEntry> myLexiconEntrieslist = new List<MyLexiconEntry>();

        public static List<MyLexiconEntry> MyLexiconEntrieslist
        {
            get { return myLexiconEntrieslist; }
            set { myLexiconEntrieslist = value; }
        }


        public static String MyJsonString = null;

        public static String GetTranslationsFromDB()
        {
            if (!DBconnectionEstablished)
            {
                return null;
            }

            using (var theUnitOfWork = new DevExpress.Xpo.UnitOfWork())
            {
                // The lexicon lives in a single record found by this fixed DocName and is created
                // with empty text if absent.
                var theexisting = theUnitOfWork.FindObject<MyLexiconEntriesInDB>(new DevExpress.Data.Filtering.BinaryOperator("DocName", "TranslationLexiconEntries"));
                if (theexisting == null)
                {
                    theexisting = new MyLexiconEntriesInDB();
                    theexisting.DocName = "TranslationLexiconEntries";
                    theexisting.VersionsID = 0;               
                    theexisting.RtfText = "";
                    theexisting.Save();
                }

                return theexisting.RtfText;
            }
        }


        public static bool DBconnectionEstablished = false;

        public static string TranslateSingleTextDisplayAttribute(this string text)
        {
            if (string.IsNullOrEmpty(text)) return text;

            Console.WriteLine(text + " content details");

            // The pattern is not anchored, so any text containing a date like 05.03.2021 (years
            // 1900–2099) is returned whole.
            string dateformatpattern = @"(0[1-9]|[12][0-9]|3[01])\.(0[1-9]|1[012])\.(19|20)\d\d";

            if (Regex.IsMatch(text, dateformatpattern))
            {
                //stop translating if it is a date easily recognizable
                return text;
            }

            // Only whole strings of digits match; "-5" or "1.5" are still translated.
            string processstartpattern = @"^\d+$";

            if (Regex.IsMatch(text, processstartpattern))
            {
                //stop translating if it is a number
                return text;
            }

            // Accepts a GUID with or without surrounding braces.
            string pattern = @"^[{]?[0-9a-fA-F]{8}-([0-9a-fA-F]{4}-){3}[0-9a-fA-F]{12}[}]?$";
            if (Regex.IsMatch(text, pattern))
            {
                //stop translating if it is a guid
                return text;
            }

            // With German selected, no lookup happens at all.
            if (AdjustedCountryCode == Obravio.MyLanguage.German) return text;

            // While the lexicon stays empty, every call reads the database record again, so an
            // empty lexicon costs one query per text.
            if (MyLexiconEntrieslist == null || MyLexiconEntrieslist.Count() == 0)
            {
                
                MyJsonString = GetTranslationsFromDB();
                try
                {
                    // A new record holds an empty text, which leaves the list empty.
                    if (!string.IsNullOrWhiteSpace(MyJsonString))
                    {
                        MyLexiconEntrieslist = Newtonsoft.Json.JsonConvert.DeserializeObject<List<MyLexiconEntry>>(MyJsonString);
                    }
                }
                catch (Exception)
                {
                }
            }


            // Deserializing the JSON literal "null" yields null, so the list is replaced with an
            // empty one before lookups run.
            if (MyLexiconEntrieslist == null)
            {
                MyLexiconEntrieslist = new List<MyLexiconEntry>();
            }

            
            var myentry = MyLexiconEntrieslist.Where(x => x.OriginalString.Equals(text)).FirstOrDefault();
            int index = MyLexiconEntrieslist.IndexOf(myentry);

            MyAvailableTranslation translation = null;
            if (myentry == null)
            {
                myentry = new MyLexiconEntry();
            }

            translation = myentry.MyAvailableTranslations.Where(x => x.Symbol.Equals(AlternateLocalization.AdjustedCountryCode)).FirstOrDefault();

           

            // A blank translation counts as missing, and the original text is returned.
            if (translation != null && !string.IsNullOrWhiteSpace(translation.Translation))
            {
                return translation.Translation;
            }
            else
            {
                return text;
            }

        }
    }
}
