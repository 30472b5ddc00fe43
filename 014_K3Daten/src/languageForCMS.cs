/*
 * Stores CMS page texts per language. CMSLanguages wraps a list of CMSLanguageItems, and each item
 * carries one language value with its heading, plain and formatted text, meta description,
 * keywords and a filter parameter. Both classes are marked Serializable so the whole set can be
 * serialized as one object graph.
 */
using System;
using System.Collections.Generic;
using DevExpress.Xpo;

namespace K3Daten
{
    [Serializable]
    public class CMSLanguages
    {
        List<CMSLanguageItems> _Data;
        /// <summary>
        /// The getter creates an empty list on first read, so it never returns null. Even after the
        /// setter is given null, the next read replaces it with a new empty list.
        /// </summary>
        public List<CMSLanguageItems> data
        {
            get
            {
                if (_Data == null)
                {
                    _Data = new List<CMSLanguageItems>();
                    return _Data;
                }
                else
                    return _Data;
            }

            set { _Data = value; }
        }


    }
    [Serializable]
    public class CMSLanguageItems : IDisposable
    {
      


        string _SpecialFilterParameter;
        public string specialFilterParameter
        {
            get { return _SpecialFilterParameter; }
            set { _SpecialFilterParameter = value; }
        }

        string _Keywords;
        public string Keywords
        {
            get { return _Keywords; }
            set { _Keywords = value; }
        }

        string _MetaDescription;
        public string MetaDescription
        {
            get { return _MetaDescription; }
            set { _MetaDescription = value; }
        }

        string _Ueberschrift;
        public string Ueberschrift
        {
            get { return _Ueberschrift; }
            set { _Ueberschrift = value; }
        }

        string _FormatierterText;
        public string FormatierterText
        {
            get { return _FormatierterText; }
            set { _FormatierterText = value; }
        }

        string _Text;
        public string Text
        {
            get { return _Text; }
            set { _Text = value; }
        }
      
        
        languageChoise.languages _Language;
        public languageChoise.languages language
        {
            get { return _Language; }
            set { _Language = value; }
        
        }

        /// <summary>
        /// Empty body, so disposing an item releases nothing.
        /// </summary>
        public void Dispose()
        {
            
        }
    }
}
