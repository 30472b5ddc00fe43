/*
 * Defines XML-serializable record types for lookup lists in the LegacyData schema namespace; each
 * is an anonymous XML type with only string properties. LegacyDataZielgruppen keeps one
 * description per language and picks one at read time from the global languageChoise settings. Its
 * German text shares a field with the default description. LegacyDataQualifikationen also keeps
 * per-language descriptions but never switches between them. The remaining types each carry a
 * single string.
 */
namespace MITETOR.classes {
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/LegacyData.xsd")]
    public class LegacyDataZielgruppen {
        
        private string _Beschreibung_DE;
        private string _Beschreibung_IT;
        private string _Beschreibung_FR;
        private string _Beschreibung_EN;
        private string beschreibungField;

        /// <summary>
        /// Returns beschreibungField when multi-language support is off; when it is on, returns the
        /// field for ChoosenLanguageDefault. The setter always writes the German field. Example:
        /// with english selected, setting "X" and reading it back returns Beschreibung_EN, not "X".
        /// </summary>
        public string Beschreibung
        {
            get {
                if (K3Daten.languageChoise.useMultiLanguageSupport)
                {
                    switch (K3Daten.languageChoise.ChoosenLanguageDefault)
                    {
                        case K3Daten.languageChoise.languages.deutsch:
                            return beschreibungField;
                        case K3Daten.languageChoise.languages.english:
                            return Beschreibung_EN;
                        case K3Daten.languageChoise.languages.francaise:
                            return Beschreibung_FR;
                        case K3Daten.languageChoise.languages.italiano:
                            return Beschreibung_IT;
                        // A language value without its own case yields an empty string rather than
                        // the German text.
                        default:
                            return string.Empty;
                    }
                }
                else
                    return beschreibungField;
            }
            set
            {
                beschreibungField = value; 
            }
        }
        
        /// <summary>
        /// Reads and writes the same beschreibungField as Beschreibung. Because XmlSerializer
        /// handles every public read/write property, both the Beschreibung and Beschreibung_DE
        /// elements assign this field on reading, and whichever comes later in the document wins.
        /// </summary>
        public string Beschreibung_DE {
            get {
                return this.beschreibungField;
            }
            set {
                this.beschreibungField = value;
            }
        }
        
        /// <summary>
        /// These per-language texts are returned by Beschreibung when their language is selected;
        /// Beschreibung's setter never writes them.
        /// </summary>
        public string Beschreibung_EN {
            get {
                return this._Beschreibung_EN;
            }
            set {
                this._Beschreibung_EN = value;
            }
        }
        
        public string Beschreibung_FR {
            get {
                return this._Beschreibung_FR;
            }
            set {
                this._Beschreibung_FR = value;
            }
        }
        
        public string Beschreibung_IT {
            get {
                return this._Beschreibung_IT;
            }
            set {
                this._Beschreibung_IT = value;
            }
        }
    }
    
    /// <summary>
    /// Carries one Grund string with no language variants.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/LegacyData.xsd")]
    public class LegacyDataAbwesenheitsgruende {
        
        private string grundField;
        
        public string Grund {
            get {
                return this.grundField;
            }
            set {
                this.grundField = value;
            }
        }
    }
    
    /// <summary>
    /// Same shape as LegacyDataAbwesenheitsgruende: one Grund string.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/LegacyData.xsd")]
    public class LegacyDataKursstreichungsgrund {
        
        private string grundField;
        
        public string Grund {
            get {
                return this.grundField;
            }
            set {
                this.grundField = value;
            }
        }
    }
    
    /// <summary>
    /// One Name string per entry.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/LegacyData.xsd")]
    public class LegacyDataNewsletter {
        
        private string nameField;
        
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
    }
    
    /// <summary>
    /// Unlike LegacyDataZielgruppen, QualifikationsBeschreibung and QualifikationsBeschreibung_DE
    /// use separate fields, and no getter consults languageChoise. The language variants are
    /// returned only when they are read directly.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/LegacyData.xsd")]
    public class LegacyDataQualifikationen {
        private string _QualifikationsBeschreibung_IT;
        private string _QualifikationsBeschreibung_FR;
        private string _QualifikationsBeschreibung_EN;
        private string _QualifikationsBeschreibung_DE;
        private string qualifikationsBeschreibungField;

        public string QualifikationsBeschreibung {
            get {
                return this.qualifikationsBeschreibungField;
            }
            set {
                this.qualifikationsBeschreibungField = value;
            }
        }
        
        public string QualifikationsBeschreibung_IT {
            get {
                return _QualifikationsBeschreibung_IT;
            }
            set {
                this._QualifikationsBeschreibung_IT = value;
            }
        }
        
        public string QualifikationsBeschreibung_FR {
            get {
                return _QualifikationsBeschreibung_FR;
            }
            set {
                this._QualifikationsBeschreibung_FR = value;
            }
        }
        
        public string QualifikationsBeschreibung_EN {
            get {
                return _QualifikationsBeschreibung_EN;
            }
            set {
                this._QualifikationsBeschreibung_EN = value;
            }
        }
        
        public string QualifikationsBeschreibung_DE {
            get {
                return _QualifikationsBeschreibung_DE;
            }
            set {
                this._QualifikationsBeschreibung_DE = value;
            }
        }
    }
    
    /// <summary>
    /// Only an untranslated QualifikationsBeschreibung, with no language variants.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/LegacyData.xsd")]
    public class LegacyDataQualifikationenZusatz {
        
        private string qualifikationsBeschreibungField;
        
        public string QualifikationsBeschreibung {
            get {
                return this.qualifikationsBeschreibungField;
            }
            set {
                this.qualifikationsBeschreibungField = value;
            }
        }
    }
}
