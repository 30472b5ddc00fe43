/*
 * Persistent XPO record for a Stellenausschreibung: titles, organisational fields, a status,
 * working conditions, a language, long text blocks, a header image and a publication window. Every
 * setter goes through SetPropertyValue or SetDelayedPropertyValue, so the session tracks changes.
 * Unlike the Personalakte classes in this document, the class writes no audit or replication
 * entries of its own. A new object takes its key from streamHelper.getGuid in AfterConstruction,
 * and Personalakte points to it through ZuStellenausschreibung.
 */
using System;
using DevExpress.Xpo;

namespace K3Daten
{
    public class Stellenausschreibung : XPCustomObject
    {
        /// <summary>
        /// Name-based access to any persistent member through XPO metadata, the same pattern the
        /// other record classes here use, e.g. this["Titel"].
        /// </summary>
        public object this[string propertyName]
        {
            get
            {
                return ClassInfo.GetMember(propertyName).GetValue(this);
            }

            set
            {
                ClassInfo.GetMember(propertyName).SetValue(this, value);
            }
        }

        private Guid id;
        [Key(true)]
        public Guid Id
        {
            get { return id; }
            set { SetPropertyValue("Id", ref id, value); }
        }

        private string titel;
        /// <summary>
        /// Size(255) fixes the column length for this and the other short text fields.
        /// </summary>
        [Size(255)]
        public string Titel 
        {
            get
            {
                return titel;
            }
            set
            {
                SetPropertyValue("Titel", ref titel, value);
            }
        }
        private string unterTitel;

        [Size(255)]
        public string UnterTitel
        {
            get
            {
                return unterTitel;
            }
            set
            {
                SetPropertyValue("UnterTitel", ref unterTitel, value);
            }
        }
        private string organisationseinheit;

        [Size(255)]
        public string Organisationseinheit
        {
            get
            {
                return organisationseinheit;
            }
            set
            {
                SetPropertyValue("Organisationseinheit", ref organisationseinheit, value);
            }
        }
        private string kategorie;

        [Size(255)]
        public string Kategorie
        {
            get
            {
                return kategorie;
            }
            set
            {
                SetPropertyValue("Kategorie", ref kategorie, value);
            }
        }
        private string einsatzort;

        [Size(255)]
        public string Einsatzort
        {
            get
            {
                return einsatzort;
            }
            set
            {
                SetPropertyValue("Einsatzort", ref einsatzort, value);
            }
        }
        private string abteilung;
        [Size(255)]
        public string Abteilung
        {
            get
            {
                return abteilung;
            }
            set
            {
                SetPropertyValue("Abteilung", ref abteilung, value);
            }
        }

        /// <summary>
        /// Aktiv is the zero member, so a new posting starts as Aktiv until Status is set.
        /// </summary>
        public enum state
        {
            [LocalizedEnumDescriptionAttribute("Aktiv")]
            Aktiv,
            [LocalizedEnumDescriptionAttribute("Inaktiv")]
            Inaktiv,
            [LocalizedEnumDescriptionAttribute("Geschlossen")]
            Geschlossen
        };

        
        private state status;
        public state Status
        {
            get
            {
                return status;
            }
            set
            {
                SetPropertyValue<state>("Status", ref status, value);
            }
        }

        private string kostenstelle;

        /// <summary>
        /// Size(100) gives a shorter column than the 255 used by most text fields here.
        /// </summary>
        [Size(100)]
        public string Kostenstelle
        {
            get
            {
                return kostenstelle;
            }
            set
            {
                SetPropertyValue("Kostenstelle", ref kostenstelle, value);
            }
        }


        private string zielgruppen;
        /// <summary>
        /// -1 is the value of SizeAttribute.Unlimited, so this and the other long text blocks map
        /// to columns without a length limit.
        /// </summary>
        [Size(-1)]
        public string Zielgruppen
        {
            get
            {
                return zielgruppen;
            }
            set
            {
                SetPropertyValue("Zielgruppen", ref zielgruppen, value);
            }
        }

        private string arbeitszeiten;
        [Size(255)]
        public string Arbeitszeiten
        {
            get
            {
                return arbeitszeiten;
            }
            set
            {
                SetPropertyValue("Arbeitszeiten", ref arbeitszeiten, value);
            }
        }

        private string vertragslaufzeit;
        [Size(100)]
        public string Vertragslaufzeit
        {
            get
            {
                return vertragslaufzeit;
            }
            set
            {
                SetPropertyValue("Vertragslaufzeit", ref vertragslaufzeit, value);
            }
        }
        /// <summary>
        /// An unset entry date stays DateTime.MinValue.
        /// </summary>
        private DateTime eintrittstermin;
        public DateTime Eintrittstermin
        {
            get
            {
                return eintrittstermin;
            }
            set
            {
                SetPropertyValue("Eintrittstermin", ref eintrittstermin, value);
            }
        }

        private string user;
        /// <summary>
        /// Size(500) allows a longer value than the other short text fields.
        /// </summary>
        [Size(500)]
        public string User
        {
            get
            {
                return user;
            }
            set
            {
                SetPropertyValue("User", ref user, value);
            }
        }

        private languageChoise.languages language;
        [Size(100)]
        public languageChoise.languages Language
        {
            get
            {
                return language;
            }
            set
            {
                SetPropertyValue<languageChoise.languages>("Language", ref language, value);
            }
        }

        private string kurszbeschreibung;
        [Size(255)]
        public string Kurzbeschreibung
        {
            get
            {
                return kurszbeschreibung;
            }
            set
            {
                SetPropertyValue("Kurzbeschreibung", ref kurszbeschreibung, value);
            }
        }


        private System.Drawing.Image headerImage;
        /// <summary>
        /// DelayedAttribute(true) loads the image only on first read and writes it back only when
        /// it has been modified. ImageValueConverter turns the Image into stored data.
        /// </summary>
        [ValueConverter(typeof(DevExpress.Xpo.Metadata.ImageValueConverter)), DelayedAttribute(true)]
        public System.Drawing.Image HeaderImage
        {
            get { return GetDelayedPropertyValue<System.Drawing.Image>("HeaderImage"); }
            set { SetDelayedPropertyValue<System.Drawing.Image>("HeaderImage", value); }
        }

        private string einleitung;

        [Size(-1)]
        public string Einleitung
        {
            get
            {
                return einleitung;
            }
            set
            {
                SetPropertyValue("Einleitung", ref einleitung, value);
            }
        }
        private string aufgaben;

        [Size(-1)]
        public string Aufgaben
        {
            get
            {
                return aufgaben;
            }
            set
            {
                SetPropertyValue("Aufgaben", ref aufgaben, value);
            }
        }
        private string anforderungen;

        [Size(-1)]
        public string Anforderungen
        {
            get
            {
                return anforderungen;
            }
            set
            {
                SetPropertyValue("Anforderungen", ref anforderungen, value);
            }
        }
        private string schlusstext;

        [Size(-1)]
        public string Schlusstext
        {
            get
            {
                return schlusstext;
            }
            set
            {
                SetPropertyValue("Schlusstext", ref schlusstext, value);
            }
        }

        /// <summary>
        /// VeröffentlichungAb and VeröffentlichungBis are stored independently, and both default to
        /// DateTime.MinValue.
        /// </summary>
        private DateTime veröffentlichungAb;
        public DateTime VeröffentlichungAb
        {
            get
            {
                return veröffentlichungAb;
            }
            set
            {
                SetPropertyValue("VeröffentlichungAb", ref veröffentlichungAb, value);
            }
        }

        private DateTime veröffentlichungBis;
        public DateTime VeröffentlichungBis
        {
            get
            {
                return veröffentlichungBis;
            }
            set
            {
                SetPropertyValue("VeröffentlichungBis", ref veröffentlichungBis, value);
            }
        }

        public Stellenausschreibung(Session session) : base(session) { }
        /// <summary>
        /// The parameterless constructor binds the object to Session.DefaultSession.
        /// </summary>
        public Stellenausschreibung() : base(Session.DefaultSession) { }
        protected Stellenausschreibung(Session session, DevExpress.Xpo.Metadata.XPClassInfo classInfo) : base(session, classInfo) { }

        /// <summary>
        /// Runs only for objects created in code, not for loaded ones. Guid.Parse throws a
        /// FormatException if getGuid returns text that is not a GUID.
        /// </summary>
        public override void AfterConstruction()
        {
            base.AfterConstruction();
            Id = Guid.Parse(streamHelper.getGuid());
        }

    }
}
