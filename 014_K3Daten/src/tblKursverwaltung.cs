/*
 * Holds per-language description texts. basisGruppenLanguages wraps a list of
 * basisGruppenLanguageItem, and each item pairs one language value with plain and formatted
 * descriptions, a meta description, keywords, additional information and a video headline. Both
 * are Serializable plain classes rather than XPO objects, so they carry no persistence logic of
 * their own.
 */
using System;
using System.Collections.Generic;
using DevExpress.Xpo;
using DevExpress.Xpo.DB;


namespace K3Daten
{
    [Serializable]
    public class basisGruppenLanguages
    {
        List<basisGruppenLanguageItem> _Data;
        /// <summary>
        /// The first read creates an empty list, so the getter never returns null, even after null
        /// was assigned through the setter.
        /// </summary>
        public List<basisGruppenLanguageItem> data
        {
            get
            {
                if (_Data == null)
                {
                    _Data = new List<basisGruppenLanguageItem>();
                    return _Data;
                }
                else
                    return _Data;
            }

            set { _Data = value; }
        }


    }
    [Serializable]
    public class basisGruppenLanguageItem : IDisposable
    {
        languageChoise.languages _Language;
        public languageChoise.languages language
        {
            get { return _Language; }
            set { _Language = value; }
        }


        string _BeschreibungsTextFormatiert;
        public string BeschreibungsTextFormatiert
        {
            get { return _BeschreibungsTextFormatiert; }
            set { _BeschreibungsTextFormatiert = value; }
        }


        string _Beschreibung;
        public string Beschreibung
        {
            get { return _Beschreibung; }
            set { _Beschreibung = value; }
        }

     


        string _MetaDescription;
        public string MetaDescription
        {
            get { return _MetaDescription; }
            set { _MetaDescription = value; }
        }
        string _Keywords;
        public string Keywords
        {
            get { return _Keywords; }
            set { _Keywords = value; }
        }

        string _AdditionalInformation;
        public string additionalInformation
        {
            get { return _AdditionalInformation; }
            set { _AdditionalInformation = value; }
        }
        string _VideoHeadline;
        public string videoHeadline
        {
            get { return _VideoHeadline; }
            set { _VideoHeadline = value; }
        }

        /// <summary>
        /// Empty body: an item holds only strings and an enum, so there is nothing to release.
        /// </summary>
        public void Dispose()
        {
          
        }
    }
}
