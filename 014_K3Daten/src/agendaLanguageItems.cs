/*
 * Per-language agenda texts: each agendaLanguageItems holds Content, Prerequisits and Overview for
 * one language, and AgendaLanguages holds the list that AgendaEditorKurspool serializes into
 * languagesInformation and reads through getLanguages. Because that class's binder accepts only
 * these classes, their list and array, and the language enum, a member of a new class type added
 * here must also be added to the binder's list, or loading throws.
 */
using System;
using System.Collections.Generic;

namespace K3Daten
{
    [Serializable()]
    public class agendaLanguageItems : IDisposable
    {
        private languageChoise.languages _Language;

        private string content;

        public string Content
        {
            get { return content; }
            set { content = value; }
        }

        private string prerequisits;

        public string Prerequisits
        {
            get { return prerequisits; }
            set { prerequisits = value; }
        }

        private string overview;

        public string Overview
        {
            get { return overview; }
            set { overview = value; }
        }





        /// <summary>
        /// AgendaEditorKurspool matches entries by the name of this value and uses the first match,
        /// so a second entry for the same language is never read.
        /// </summary>
        public languageChoise.languages language
        {
            get { return _Language; }
            set { _Language = value; }
        }

        public void Dispose()
        {
        }
    }


    [Serializable()]
    public class AgendaLanguages

    {
        private List<agendaLanguageItems> _Data;

        public List<agendaLanguageItems> data
        {
            get
            {
                // Creates the list on first read and returns that same instance afterwards.
                if (_Data == null)
                {
                    _Data = new List<agendaLanguageItems>();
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


}
