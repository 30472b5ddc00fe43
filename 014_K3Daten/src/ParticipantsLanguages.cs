/*
 * Serializable containers for per-language participant texts. ParticipantsLanguages wraps a list
 * of ParticipantsLanguageItems, and each item holds qualification and note strings for one
 * language value.
 */
using MITETOR;
using System;
using System.Collections.Generic;

namespace K3Daten
{
    [Serializable()]
    public class ParticipantsLanguages
    {
        private List<ParticipantsLanguageItems> _Data;
        public List<ParticipantsLanguageItems> data
        {
            get
            {
                // Creates the list on first read, so data is never null when read; assigning null
                // makes the next read start a new empty list.
                if (_Data == null)
                {
                    _Data = new List<ParticipantsLanguageItems>();
                    return _Data;
                }
                else
                    return _Data;
            }
            set
            {
                _Data = value;
            }
        }
    }

    [Serializable()]
    public class ParticipantsLanguageItems : IDisposable
    {
        private string _NotizExtension;
        private string _QualifikationenZusatz;
        private string _Qualifikationen;
        private string _NotizSonstiges;
        private languageChoise.languages _Language;

        public string Qualifikationen
        {
            get { return _Qualifikationen; }
            set { _Qualifikationen = value; }
        }
        public string QualifikationenZusatz
        {
            get { return _QualifikationenZusatz; }
            set { _QualifikationenZusatz = value; }
        }
        public string NotizSonstiges
        {
            get { return _NotizSonstiges; }
            set { _NotizSonstiges = value; }
        }
        public string NotizExtension
        {
            get { return _NotizExtension; }
            set { _NotizExtension = value; }
        }

        public languageChoise.languages language
        {
            get { return _Language; }
            set { _Language = value; }
        }
        public void Dispose()
        {
        }
    }

}
