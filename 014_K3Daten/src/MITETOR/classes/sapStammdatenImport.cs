/*
 * Reads a semicolon-separated employee export into a static list of StammdatenMitVorgesetztem
 * rows. It then creates or updates one tblTeilnehmer per row under a given parent participant,
 * with two addresses and six contact-detail records each. A second pass over the same list runs
 * only after every row has been saved, so that a superior listed later in the file can still be
 * found and linked. The remaining types are XML-serializable shapes for a legacy data schema, and
 * the import code does not use them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using K3Daten;
using DevExpress.Xpo;
using GenericParsing;

namespace MITETOR.classes
{
    /// <summary>
    /// Stateless apart from the static row list, so every call to import works on the same list
    /// object.
    /// </summary>
    public class SAPStammdatenImport
    {
        /// <summary>
        /// Holds the rows parsed by the current import call, and both passes of import walk it. It
        /// keeps the last file's rows after the call returns, until the next call clears it.
        /// </summary>
        private static List<StammdatenMitVorgesetztem> list = new List<StammdatenMitVorgesetztem>();

        /// <summary>
        /// parenTeilnehmer supplies the TNID written into GroupIndex and Reference of every
        /// imported participant. Each object is saved as soon as it is built, so an exception
        /// part-way through, such as a bad number or date, does not undo earlier Save calls made by
        /// this method.
        /// </summary>
        public static void import(K3Daten.tblTeilnehmer parenTeilnehmer, string pathToFile)
        {
            // Drops rows from any previous call so they are not imported a second time.
            list.Clear();
            // Declared outside the parser block because both database passes below reuse it.
            XPQuery<K3Daten.tblTeilnehmer> query;
            using (GenericParsing.GenericParser p = new GenericParser())
            {
                string line = System.IO.File.ReadAllText(pathToFile, System.Text.Encoding.GetEncoding(28591));
                // Code page 28591 is ISO-8859-1, so German and French accented characters in the
                // export are decoded as single bytes.
                p.SetDataSource(pathToFile, System.Text.Encoding.GetEncoding(28591));

                // Columns are split on semicolons, and because the first row is a header it is
                // skipped, so p[0] on the first Read is the first employee.
                p.ColumnDelimiter = Convert.ToChar(";");
                p.FirstRowHasHeader = true;
                p.MaxBufferSize = 4096;
                // The parser stops after 5000 rows, so any rows beyond that are not imported at
                // all.
                p.MaxRows = 5000;
                // Quoted fields may contain semicolons without being split.
                p.TextQualifier = '\"';

                // Each Read moves to the next data row. Columns are taken purely by position 0 to
                // 20, so the export must keep this exact column order, and the header names are
                // never checked.
                while (p.Read())
                {
                    // Columns 11 to 14 (StrasseP, Land, PLZP, OrtP) later form the private
                    // address, and columns 15 to 18 (StrassG, LandP, PLZ, OrtG) form the work
                    // address, whatever the P and G suffixes suggest.
                    StammdatenMitVorgesetztem m = new StammdatenMitVorgesetztem();
                    m.Anrede = p[2];
                    m.Arbeitsort = p[6];
                    m.EMailG = p[9];
                    m.Funktion = p[10];
                    m.Geburtsdatum = p[5];
                    m.Kostenstelle = p[20];
                    m.Land = p[12];
                    m.LandP = p[16];
                    m.Mobile = p[8];
                    m.Nachname = p[3];
                    m.OrtG = p[18];
                    m.OrtP = p[14];
                    // Column 0 is the key used to match existing participants, and column 19 holds
                    // the superior's number in the same format.
                    m.PersonalNummer = p[0];
                    m.PLZ = p[17];
                    m.PLZP = p[13];
                    m.Sprache = p[1];
                    m.StrasseP = p[11];
                    m.StrassG = p[15];
                    m.TelefonG = p[7];
                    m.Vorgesetzter = p[19];
                    m.Vorname = p[4];

                    // All rows are collected before any database write happens.
                    list.Add(m);
                } // end while p.Read
            }

                // import 
                query = new XPQuery<K3Daten.tblTeilnehmer>(XpoDefault.Session);

                // The lookup key is the personal number run through int and back to string, so
                // "00123" in the file matches a stored Versichertennummer of "123". An existing
                // participant is updated in place; otherwise a new one is created.
                foreach (StammdatenMitVorgesetztem item in list)
                {
                    K3Daten.tblTeilnehmer m = null;
                    // One query per row against the default session.
                    K3Daten.tblTeilnehmer teil = query.Where(c => c.Versichertennummer == item.PersonalNummerInt.ToString()).FirstOrDefault();
                    if (teil == null) m = new K3Daten.tblTeilnehmer();
                    else m = teil;                        
                    
                        // The work-location column fills Abteilung and is also stored below as an
                        // "Arbeitsort" contact detail.
                        m.Abteilung = item.Arbeitsort;
                        m.Anrede= item.Anrede;
                        // A case-insensitive substring test: "Herr" or "HERR" gives male and the
                        // male letter salutation, and any value that does not contain "herr" gives
                        // female.
                        if (m.Anrede.ToLower().Contains("herr"))
                        {
                            m.Gender = "männlich";
                            m.BriefAnrede = "Sehr geehrter Herr";
                        }
                        else
                        {
                            m.Gender = "weiblich";
                            m.BriefAnrede = "Sehr geehrte Frau";
                        }
                        // These fields are overwritten on every run, so an existing participant
                        // gets a new createDate and Creator each time it is re-imported.
                        m.CourseLeader = false;
                        m.createDate = System.DateTime.Now;
                        m.Creator = "import SAP";
                        // Only the three lower-cased language names are recognised. Any other
                        // value leaves CustomerLanguage as it was, which for a new participant is
                        // its default.
                        switch (item.Sprache.ToLower())
                        {
                            case "deutsch": m.CustomerLanguage = K3Daten.languageChoise.languages.deutsch; break;
                            case "französisch": m.CustomerLanguage = K3Daten.languageChoise.languages.francaise; break;
                            case "italienisch": m.CustomerLanguage = K3Daten.languageChoise.languages.italiano; break;
                        }
           
                    m.Payer = false;
                    // GroupIndex and Reference both point at the parent's TNID, which ties every
                    // imported participant to that one parent.
                    m.GroupIndex = parenTeilnehmer.TNID;
                        if (m.repGuid == Guid.Empty.ToString()) m.repGuid = K3Daten.streamHelper.getGuid();

                        m.Reference = parenTeilnehmer.TNID;
                        m.Nachname = item.Nachname;
                        m.Vorname = item.Vorname;
                        // ZusatzID and Versichertennummer get the same normalised number.
                        // Versichertennummer is what the next import and the superior pass below
                        // look up.
                        m.ZusatzID = item.PersonalNummerInt.ToString();
                        m.Versichertennummer = item.PersonalNummerInt.ToString();
                        // Marks every imported participant with the relation "MA" to the parent.
                        m.RelationToParent = "MA";
                        // Parsed with the current culture. An empty or unparsable birth date
                        // throws and stops the import at this row.
                        m.Birthday = DateTime.Parse(item.Geburtsdatum);
                    // Saved before the address and contact records that reference it are attached.
                    m.Save();

                    K3Daten.tblAdresse ad;
                        // create first adresse
                    if (m.TeilnehmerAdresse.Count==0) ad = new K3Daten.tblAdresse();
                    else ad = m.TeilnehmerAdresse.FirstOrDefault();
                        // The first existing address, or a new one, is overwritten as the work
                        // address from columns 15 to 18.
                        ad.Adressart = "Arbeitsort";
                        ad.Landeskennzeichen = item.LandP;
                        ad.PLZ = item.PLZ;
                        ad.Ort = item.OrtG;
                        ad.Strasse = item.StrassG;
                        // Setting this reference is what attaches the address to the participant.
                        ad.RefToTblTeilnehmerAd = m;
                    ad.Save();
                    // When the collection holds exactly one address a new record is created for
                    // the private address; otherwise the entry at index 1 is reused and
                    // overwritten.
                    if (m.TeilnehmerAdresse.Count == 1) ad = new K3Daten.tblAdresse();
                    else ad = m.TeilnehmerAdresse[1];
                        // The private address comes from columns 11 to 14.
                        ad.Adressart = "Privatadresse";
                        ad.Landeskennzeichen = item.Land;
                        ad.PLZ = item.PLZP;
                        ad.Ort = item.OrtP;
                        ad.Strasse = item.StrasseP;
                        ad.RefToTblTeilnehmerAd = m;
                    ad.Save();

                    // Each contact type is upserted by methodName. An existing record is reused
                    // only when exactly one matches, so with zero or with two "Telefon
                    // geschäftlich" entries a further new record is created.
                    K3Daten.tblContactDetails contD;
                    if (m.TeilnehmerKontaktDetails.Where(x=>x.methodName== "Telefon geschäftlich").Count()==1) contD = m.TeilnehmerKontaktDetails.Where(x => x.methodName == "Telefon geschäftlich").FirstOrDefault();
                    else contD = new K3Daten.tblContactDetails();

                    // An empty cell is written as an empty string, which clears a value left by a
                    // previous import instead of keeping it.
                    if (string.IsNullOrEmpty(item.TelefonG)) contD.itemContent = string.Empty;
                    else contD.itemContent = item.TelefonG;
                    contD.methodName= "Telefon geschäftlich";
                    contD.RefTotblTeilnehmerCD = m;
                    contD.Save();

                    // Same upsert rule, keyed on "eMail".
                    if (m.TeilnehmerKontaktDetails.Where(x => x.methodName == "eMail").Count() == 1) contD = m.TeilnehmerKontaktDetails.Where(x => x.methodName == "eMail").FirstOrDefault();
                    else contD = new K3Daten.tblContactDetails();

                    if (string.IsNullOrEmpty(item.EMailG)) contD.itemContent = string.Empty;
                    else contD.itemContent = item.EMailG;
                    contD.methodName = "eMail";
                    contD.RefTotblTeilnehmerCD = m;
                    contD.Save();

                    // Same upsert rule, keyed on "Mobil".
                    if (m.TeilnehmerKontaktDetails.Where(x => x.methodName == "Mobil").Count() == 1) contD = m.TeilnehmerKontaktDetails.Where(x => x.methodName == "Mobil").FirstOrDefault();
                    else contD = new K3Daten.tblContactDetails();

                    if (string.IsNullOrEmpty(item.Mobile)) contD.itemContent = string.Empty;
                    else contD.itemContent = item.Mobile;
                    contD.methodName = "Mobil";
                    contD.RefTotblTeilnehmerCD = m;
                    contD.Save();

                    // The job title is kept as a contact detail named "Funktion", using the same
                    // upsert rule.
                    if (m.TeilnehmerKontaktDetails.Where(x => x.methodName == "Funktion").Count() == 1) contD = m.TeilnehmerKontaktDetails.Where(x => x.methodName == "Funktion").FirstOrDefault();
                    else contD = new K3Daten.tblContactDetails();

                    if (string.IsNullOrEmpty(item.Funktion)) contD.itemContent = string.Empty;
                    else contD.itemContent = item.Funktion;
                    contD.methodName = "Funktion";
                    contD.RefTotblTeilnehmerCD = m;
                    contD.Save();

                    // The work location is stored again here as a contact detail, besides
                    // Abteilung.
                    if (m.TeilnehmerKontaktDetails.Where(x => x.methodName == "Arbeitsort").Count() == 1) contD = m.TeilnehmerKontaktDetails.Where(x => x.methodName == "Arbeitsort").FirstOrDefault();
                    else contD = new K3Daten.tblContactDetails();

                    if (string.IsNullOrEmpty(item.Arbeitsort)) contD.itemContent = string.Empty;
                    else contD.itemContent = item.Arbeitsort;
                    contD.methodName = "Arbeitsort";
                    contD.RefTotblTeilnehmerCD = m;
                    contD.Save();

                    // Same upsert rule, keyed on "Kostenstelle".
                    if (m.TeilnehmerKontaktDetails.Where(x => x.methodName == "Kostenstelle").Count() == 1) contD = m.TeilnehmerKontaktDetails.Where(x => x.methodName == "Kostenstelle").FirstOrDefault();
                    else contD = new K3Daten.tblContactDetails();

                    // A non-empty cost centre is stored through KostenstelleInt, so "0042" becomes
                    // "42", and a non-numeric value throws.
                    if (string.IsNullOrEmpty(item.Kostenstelle)) contD.itemContent = string.Empty;
                    else contD.itemContent = item.KostenstelleInt.ToString();
                    contD.methodName = "Kostenstelle";
                    contD.RefTotblTeilnehmerCD = m;
                    contD.Save();


                    // Called only after all six contact records for this participant have been
                    // saved.
                    m.SetContactDetailsOrderFromConfig();
                }

            // now look up ane create vorgesetzerverhältinisse
            foreach (var item in list)
            {
                // arbeitnehmer anlegen , falls Vorgesetzter vorhanden
                if (!string.IsNullOrEmpty(item.Vorgesetzter))
                {
                    // Reloads the participant by the same normalised key used in the first pass.
                    K3Daten.tblTeilnehmer m = null;
                    K3Daten.tblTeilnehmer teil = query.Where(c => c.Versichertennummer == item.PersonalNummerInt.ToString()).FirstOrDefault();
                    if (teil == null) m = new K3Daten.tblTeilnehmer();
                    else m = teil;

                    K3Daten.tblTeilnehmer ob = null;
                    // The superior is found by its normalised number, for example "0007" matches
                    // Versichertennummer "7". It can be any stored participant, not only one from
                    // this file. If none matches, ob stays null.
                    K3Daten.tblTeilnehmer findVor = query.Where(c => c.Versichertennummer == item.VorgesetzterInt.ToString()).FirstOrDefault();
                    if (findVor != null) ob = findVor;

                    // Assigned even when ob is null, so a superior that can no longer be found
                    // clears the existing organisation parent.
                    m.ParentInOrganisation = ob;
                    // Reads the participant's extended relations through its mapping before they
                    // are changed and written back.
                    K3Daten.extendedRelationsList eri = m.getExtendedRelationships(m.extendedRelationshipMapping);
                    // When relations exist, the first entry is repointed to the superior rather
                    // than a new one being added.
                    if (eri != null && eri.Data.Count > 0 && ob!=null)
                    {
                        K3Daten.extendedRelations ex = eri.Data.FirstOrDefault();
                        ex.RelationDescription = "Vorgesetzter";
                        ex.TNID_Relation = ob.TNID;

                        m.setExtendedRelationsships(eri);
                    }
                    else
                    {
                        // With no superior found, the extended relations are left unchanged.
                        if (ob != null)
                        {
                            // No relation entries yet, so a new "Vorgesetzter" entry is appended
                            // and written back.
                            K3Daten.extendedRelations ex = new K3Daten.extendedRelations();
                            ex.RelationDescription = "Vorgesetzter";
                            ex.TNID_Relation = ob.TNID;
                            eri.Data.Add(ex);
                            m.setExtendedRelationsships(eri);
                        }
                    }
                    // Saves the parent link and the relation changes together for this
                    // participant.
                    m.Save();

                }
            }

            

        }
    }

    /// <summary>
    /// Holds one export row as raw strings exactly as parsed. The Int properties convert on demand
    /// and are only read during import.
    /// </summary>
    public class StammdatenMitVorgesetztem : IDisposable
    {
        string personalNummer;
        /// <summary>
        /// Convert.ToInt32 drops leading zeros ("000815" gives 815), returns 0 for null, throws
        /// FormatException for empty or non-digit text and OverflowException beyond the int range.
        /// </summary>
        public int PersonalNummerInt
        {
            get
            {
                return Convert.ToInt32(PersonalNummer);
            }
        }
        
        public string PersonalNummer
        {
            get { return personalNummer; }
            set { personalNummer = value; }
        }

        string sprache;

        public string Sprache
        {
            get { return sprache; }
            set { sprache = value; }
        }


        string anrede;

        public string Anrede
        {
            get { return anrede; }
            set { anrede = value; }
        }



        string nachname;

        public string Nachname
        {
            get { return nachname; }
            set { nachname = value; }
        }

        string vorname;

        public string Vorname
        {
            get { return vorname; }
            set { vorname = value; }
        }

        /// <summary>
        /// Kept as text. Only import turns it into a DateTime.
        /// </summary>
        string geburtsdatum;

        public string Geburtsdatum
        {
            get { return geburtsdatum; }
            set { geburtsdatum = value; }
        }

        string arbeitsort;

        public string Arbeitsort
        {
            get { return arbeitsort; }
            set { arbeitsort = value; }
        }

        string telefonG;

        public string TelefonG
        {
            get { return telefonG; }
            set { telefonG = value; }
        }

        string mobile;

        public string Mobile
        {
            get { return mobile; }
            set { mobile = value; }
        }

        string eMailG;

        public string EMailG
        {
            get { return eMailG; }
            set { eMailG = value; }
        }

        string funktion;

        public string Funktion
        {
            get { return funktion; }
            set { funktion = value; }
        }

        string strasseP;

        public string StrasseP
        {
            get { return strasseP; }
            set { strasseP = value; }
        }

        /// <summary>
        /// Column 12, used as the country code of the private address.
        /// </summary>
        string land;

        public string Land
        {
            get { return land; }
            set { land = value; }
        }

        /// <summary>
        /// Column 17, used for the work address.
        /// </summary>
        string pLZ;

        public string PLZ
        {
            get { return pLZ; }
            set { pLZ = value; }
        }

        string ortP;

        public string OrtP
        {
            get { return ortP; }
            set { ortP = value; }
        }

        string strassG;

        public string StrassG
        {
            get { return strassG; }
            set { strassG = value; }
        }

        /// <summary>
        /// Column 16, used as the country code of the work address.
        /// </summary>
        string landP;

        public string LandP
        {
            get { return landP; }
            set { landP = value; }
        }

        /// <summary>
        /// Column 13, used for the private address.
        /// </summary>
        string pLZP;

        public string PLZP
        {
            get { return pLZP; }
            set { pLZP = value; }
        }

        string ortG;

        public string OrtG
        {
            get { return ortG; }
            set { ortG = value; }
        }
        /// <summary>
        /// Same conversion rules as PersonalNummerInt. Import reads it only when Vorgesetzter is
        /// non-empty.
        /// </summary>
        public int VorgesetzterInt
        {
            get
            {
                return Convert.ToInt32(Vorgesetzter);
            }
        }

        string vorgesetzter;

        public string Vorgesetzter
        {
            get { return vorgesetzter; }
            set { vorgesetzter = value; }
        }

        /// <summary>
        /// Same conversion rules. Import reads it only when Kostenstelle is non-empty.
        /// </summary>
        public int KostenstelleInt
        {
            get
            {
                return Convert.ToInt32(Kostenstelle);
            }
        }

        string kostenstelle;

        public string Kostenstelle
        {
            get { return kostenstelle; }
            set { kostenstelle = value; }
        }


        /// <summary>
        /// Releases nothing, because the class holds only strings.
        /// </summary>
        public void Dispose()
        {
            
        }
    }

    class XMLtoClass
    {
    }

    /// <summary>
    /// An anonymous schema type for salutation entries: a salutation text, its letter form and a
    /// gender, all as strings.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://tempuri.org/LegacyData.xsd")]
    public class LegacyDataAnrede
    {

        private string anredeField;

        private string anredeBriefField;

        private string genderField;

        public string Anrede
        {
            get
            {
                return this.anredeField;
            }
            set
            {
                this.anredeField = value;
            }
        }

        public string AnredeBrief
        {
            get
            {
                return this.anredeBriefField;
            }
            set
            {
                this.anredeBriefField = value;
            }
        }

        public string Gender
        {
            get
            {
                return this.genderField;
            }
            set
            {
                this.genderField = value;
            }
        }
    }


    /// <summary>
    /// The three discount fields are bytes, so only whole numbers from 0 to 255 can be deserialised
    /// into them. The related Relation type uses decimal instead.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://tempuri.org/LegacyData.xsd")]
    public class LegacyDataBerufsgruppen
    {

        private string berufsgruppenTextField;

        private byte rabattField;

        private byte rabattFixField;

        private byte rabattFixTarifeField;

        private LegacyDataBerufsgruppenRabattBeschreibung rabattBeschreibungField;

        public string BerufsgruppenText
        {
            get
            {
                return this.berufsgruppenTextField;
            }
            set
            {
                this.berufsgruppenTextField = value;
            }
        }

        public byte Rabatt
        {
            get
            {
                return this.rabattField;
            }
            set
            {
                this.rabattField = value;
            }
        }

        public byte RabattFix
        {
            get
            {
                return this.rabattFixField;
            }
            set
            {
                this.rabattFixField = value;
            }
        }

        public byte RabattFixTarife
        {
            get
            {
                return this.rabattFixTarifeField;
            }
            set
            {
                this.rabattFixTarifeField = value;
            }
        }

        public LegacyDataBerufsgruppenRabattBeschreibung RabattBeschreibung
        {
            get
            {
                return this.rabattBeschreibungField;
            }
            set
            {
                this.rabattBeschreibungField = value;
            }
        }
    }

    /// <summary>
    /// space is bound to the qualified xml:space attribute, and Value receives the element's text
    /// content.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://tempuri.org/LegacyData.xsd")]
    public class LegacyDataBerufsgruppenRabattBeschreibung
    {

        private string spaceField;

        private string valueField;

        /// <summary>
        /// Qualified form in the XML namespace makes the serializer read and write it as xml:space.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute(Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "http://www.w3.org/XML/1998/namespace")]
        public string space
        {
            get
            {
                return this.spaceField;
            }
            set
            {
                this.spaceField = value;
            }
        }

        [System.Xml.Serialization.XmlTextAttribute()]
        public string Value
        {
            get
            {
                return this.valueField;
            }
            set
            {
                this.valueField = value;
            }
        }
    }

    /// <summary>
    /// Same layout as LegacyDataBerufsgruppen, but the discounts are decimal, so fractional values
    /// are allowed.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://tempuri.org/LegacyData.xsd")]
    public class LegacyDataRelation
    {

        private string relationTextField;

        private decimal rabattField;

        private decimal rabattFixField;

        private decimal rabattFixTarifeField;

        private LegacyDataRelationRabattBeschreibung rabattBeschreibungField;

        public string RelationText
        {
            get
            {
                return this.relationTextField;
            }
            set
            {
                this.relationTextField = value;
            }
        }

        public decimal Rabatt
        {
            get
            {
                return this.rabattField;
            }
            set
            {
                this.rabattField = value;
            }
        }

        public decimal RabattFix
        {
            get
            {
                return this.rabattFixField;
            }
            set
            {
                this.rabattFixField = value;
            }
        }

        public decimal RabattFixTarife
        {
            get
            {
                return this.rabattFixTarifeField;
            }
            set
            {
                this.rabattFixTarifeField = value;
            }
        }

        public LegacyDataRelationRabattBeschreibung RabattBeschreibung
        {
            get
            {
                return this.rabattBeschreibungField;
            }
            set
            {
                this.rabattBeschreibungField = value;
            }
        }
    }

    /// <summary>
    /// Same mapping as the other description type: the xml:space attribute plus the element text.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://tempuri.org/LegacyData.xsd")]
    public class LegacyDataRelationRabattBeschreibung
    {

        private string spaceField;

        private string valueField;

        [System.Xml.Serialization.XmlAttributeAttribute(Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "http://www.w3.org/XML/1998/namespace")]
        public string space
        {
            get
            {
                return this.spaceField;
            }
            set
            {
                this.spaceField = value;
            }
        }

        [System.Xml.Serialization.XmlTextAttribute()]
        public string Value
        {
            get
            {
                return this.valueField;
            }
            set
            {
                this.valueField = value;
            }
        }
    }

    /// <summary>
    /// Postal-code entries. Plz is an unsigned int, while Vorwahl stays a string so that leading
    /// zeros are kept.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://tempuri.org/LegacyData.xsd")]
    public class LegacyDataPLZ
    {
        private ushort idField;
        private string ortField;
        private uint plzField;
        private string vorwahlField;
        private string bundeslandField;

        public ushort ID
        {
            get
            {
                return this.idField;
            }
            set
            {
                this.idField = value;
            }
        }

        public string Ort
        {
            get
            {
                return this.ortField;
            }
            set
            {
                this.ortField = value;
            }
        }

        public uint Plz
        {
            get
            {
                return this.plzField;
            }
            set
            {
                this.plzField = value;
            }
        }

        public string Vorwahl
        {
            get
            {
                return this.vorwahlField;
            }
            set
            {
                this.vorwahlField = value;
            }
        }

        public string Bundesland
        {
            get
            {
                return this.bundeslandField;
            }
            set
            {
                this.bundeslandField = value;
            }
        }
    }

    /// <summary>
    /// A single string naming an address type.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://tempuri.org/LegacyData.xsd")]
    public class LegacyDataAdressart
    {

        private string artDerAdresseField;

        public string ArtDerAdresse
        {
            get
            {
                return this.artDerAdresseField;
            }
            set
            {
                this.artDerAdresseField = value;
            }
        }
    }

    /// <summary>
    /// A single string naming a contact method.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://tempuri.org/LegacyData.xsd")]
    public class LegacyDataKontaktArt
    {

        private string methodeField;

        public string Methode
        {
            get
            {
                return this.methodeField;
            }
            set
            {
                this.methodeField = value;
            }
        }
    }

    /// <summary>
    /// id is an sbyte, so it holds values from -128 to 127. KontoRequired is a plain flag, and
    /// TerminGroup is free text.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://tempuri.org/LegacyData.xsd")]
    public class LegacyDataZahlungsmethoden
    {

        private string zahlungsmethodeField;

        private sbyte idField;

        private bool kontoRequiredField;

        private string terminGroupField;

        public string Zahlungsmethode
        {
            get
            {
                return this.zahlungsmethodeField;
            }
            set
            {
                this.zahlungsmethodeField = value;
            }
        }

        public sbyte id
        {
            get
            {
                return this.idField;
            }
            set
            {
                this.idField = value;
            }
        }

        public bool KontoRequired
        {
            get
            {
                return this.kontoRequiredField;
            }
            set
            {
                this.kontoRequiredField = value;
            }
        }

        public string TerminGroup
        {
            get
            {
                return this.terminGroupField;
            }
            set
            {
                this.terminGroupField = value;
            }
        }
    }

    /// <summary>
    /// Pairs a payment date text with a group name, both as strings.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://tempuri.org/LegacyData.xsd")]
    public class LegacyDataZahlungstermine
    {

        private string terminField;

        private string gruppeField;

        public string Termin
        {
            get
            {
                return this.terminField;
            }
            set
            {
                this.terminField = value;
            }
        }

        public string Gruppe
        {
            get
            {
                return this.gruppeField;
            }
            set
            {
                this.gruppeField = value;
            }
        }
    }

    /// <summary>
    /// A description paired with a decimal rate.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://tempuri.org/LegacyData.xsd")]
    public class LegacyDataSteuersatz
    {

        private string beschreibungField;

        private decimal satzField;

        public string Beschreibung
        {
            get
            {
                return this.beschreibungField;
            }
            set
            {
                this.beschreibungField = value;
            }
        }

        public decimal Satz
        {
            get
            {
                return this.satzField;
            }
            set
            {
                this.satzField = value;
            }
        }
    }

    /// <summary>
    /// A single string naming a registration type.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://tempuri.org/LegacyData.xsd")]
    public class LegacyDataAnmeldeart
    {

        private string meldeartField;

        public string Meldeart
        {
            get
            {
                return this.meldeartField;
            }
            set
            {
                this.meldeartField = value;
            }
        }
    }

    /// <summary>
    /// Here PLZ is a ushort, so values from 0 to 65535 fit, and a second place name is kept beside
    /// the first.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://tempuri.org/LegacyData.xsd")]
    public class LegacyDataPLZAustria
    {

        private string ortField;

        private ushort pLZField;

        private string ort2Field;

        public string Ort
        {
            get
            {
                return this.ortField;
            }
            set
            {
                this.ortField = value;
            }
        }

        public ushort PLZ
        {
            get
            {
                return this.pLZField;
            }
            set
            {
                this.pLZField = value;
            }
        }

        public string Ort2
        {
            get
            {
                return this.ort2Field;
            }
            set
            {
                this.ort2Field = value;
            }
        }
    }

    /// <summary>
    /// PLZ is a ushort and n2 is held as a byte.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://tempuri.org/LegacyData.xsd")]
    public class LegacyDataPLZSchweiz
    {

        private string ortField;

        private ushort pLZField;

        private byte n2Field;

        public string Ort
        {
            get
            {
                return this.ortField;
            }
            set
            {
                this.ortField = value;
            }
        }

        public ushort PLZ
        {
            get
            {
                return this.pLZField;
            }
            set
            {
                this.pLZField = value;
            }
        }

        public byte n2
        {
            get
            {
                return this.n2Field;
            }
            set
            {
                this.n2Field = value;
            }
        }
    }

    /// <summary>
    /// A single description string.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://tempuri.org/LegacyData.xsd")]
    public class LegacyDataKuendigungsgruende
    {

        private string beschreibungField;

        public string Beschreibung
        {
            get
            {
                return this.beschreibungField;
            }
            set
            {
                this.beschreibungField = value;
            }
        }
    }
}
