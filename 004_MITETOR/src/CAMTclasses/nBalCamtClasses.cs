/*
 * Maps the transaction-detail part of camt.052.001.02 account report XML onto plain classes shaped
 * for XmlSerializer, and keeps flat per-entry records along with shared static lists of them. The
 * XML classes nest by reference: a related-parties object holds debtor and creditor name and
 * account objects, an account holds an ID object with an IBAN string or an Othr object, and each
 * agent object holds a financial-institution ID with BIC, name and Othr. Each nested object stays
 * null when its element is absent, so readers must check every step of a path. camtToClassStorage
 * exposes five static lists, each created empty when first read while unset and then shared by
 * every caller. The three record classes are settable property bags, and camt54ToClassConverter
 * alone among them derives a value, cutting an invoice number out of its reference.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
namespace MITETOR.CAMTclasses
{
    /// <summary>
    /// Holds a proprietary reference as two raw strings, Tp and Ref. XmlSerializer maps each public
    /// read-write property to a child element with the same name, and an absent element leaves its
    /// property null. AnonymousType marks the type as defined inline inside its parent element
    /// rather than as a named schema type, and every XML class in this group carries the same
    /// attribute and namespace.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "urn:iso:std:iso:20022:tech:xsd:camt.052.001.02")]
    public class DocumentBkToCstmrAcctRptRptNtryNtryDtlsTxDtlsRefsPrtry
    {

        private string tpField;

        private string refField;

        public string Tp
        {
            get
            {
                return this.tpField;
            }
            set
            {
                this.tpField = value;
            }
        }

        public string Ref
        {
            get
            {
                return this.refField;
            }
            set
            {
                this.refField = value;
            }
        }
    }

    /// <summary>
    /// Wraps only the proprietary bank transaction code. Prtry is null when the element is missing,
    /// so reading Prtry.Cd needs a null check first.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "urn:iso:std:iso:20022:tech:xsd:camt.052.001.02")]
    public class DocumentBkToCstmrAcctRptRptNtryNtryDtlsTxDtlsBkTxCd
    {

        private DocumentBkToCstmrAcctRptRptNtryNtryDtlsTxDtlsBkTxCdPrtry prtryField;

        public DocumentBkToCstmrAcctRptRptNtryNtryDtlsTxDtlsBkTxCdPrtry Prtry
        {
            get
            {
                return this.prtryField;
            }
            set
            {
                this.prtryField = value;
            }
        }
    }

    /// <summary>
    /// Keeps the code and its issuer as unvalidated text; an empty element gives an empty string,
    /// and a missing one leaves null.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "urn:iso:std:iso:20022:tech:xsd:camt.052.001.02")]
    public class DocumentBkToCstmrAcctRptRptNtryNtryDtlsTxDtlsBkTxCdPrtry
    {

        private string cdField;

        private string issrField;

        public string Cd
        {
            get
            {
                return this.cdField;
            }
            set
            {
                this.cdField = value;
            }
        }

        public string Issr
        {
            get
            {
                return this.issrField;
            }
            set
            {
                this.issrField = value;
            }
        }
    }

    /// <summary>
    /// Groups five optional party parts, each a separate object. A path such as CdtrAcct.Id.IBAN
    /// can fail at any of three steps, because every level stays null when its element is absent.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "urn:iso:std:iso:20022:tech:xsd:camt.052.001.02")]
    public class DocumentBkToCstmrAcctRptRptNtryNtryDtlsTxDtlsRltdPties
    {

        private DocumentBkToCstmrAcctRptRptNtryNtryDtlsTxDtlsRltdPtiesDbtr dbtrField;

        private DocumentBkToCstmrAcctRptRptNtryNtryDtlsTxDtlsRltdPtiesDbtrAcct dbtrAcctField;

        private DocumentBkToCstmrAcctRptRptNtryNtryDtlsTxDtlsRltdPtiesCdtr cdtrField;

        private DocumentBkToCstmrAcctRptRptNtryNtryDtlsTxDtlsRltdPtiesCdtrAcct cdtrAcctField;

        private DocumentBkToCstmrAcctRptRptNtryNtryDtlsTxDtlsRltdPtiesUltmtCdtr ultmtCdtrField;

        public DocumentBkToCstmrAcctRptRptNtryNtryDtlsTxDtlsRltdPtiesDbtr Dbtr
        {
            get
            {
                return this.dbtrField;
            }
            set
            {
                this.dbtrField = value;
            }
        }

        public DocumentBkToCstmrAcctRptRptNtryNtryDtlsTxDtlsRltdPtiesDbtrAcct DbtrAcct
        {
            get
            {
                return this.dbtrAcctField;
            }
            set
            {
                this.dbtrAcctField = value;
            }
        }

        public DocumentBkToCstmrAcctRptRptNtryNtryDtlsTxDtlsRltdPtiesCdtr Cdtr
        {
            get
            {
                return this.cdtrField;
            }
            set
            {
                this.cdtrField = value;
            }
        }

        public DocumentBkToCstmrAcctRptRptNtryNtryDtlsTxDtlsRltdPtiesCdtrAcct CdtrAcct
        {
            get
            {
                return this.cdtrAcctField;
            }
            set
            {
                this.cdtrAcctField = value;
            }
        }

        public DocumentBkToCstmrAcctRptRptNtryNtryDtlsTxDtlsRltdPtiesUltmtCdtr UltmtCdtr
        {
            get
            {
                return this.ultmtCdtrField;
            }
            set
            {
                this.ultmtCdtrField = value;
            }
        }
    }

    /// <summary>
    /// Debtor name only; the text is stored as read, with no trimming.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "urn:iso:std:iso:20022:tech:xsd:camt.052.001.02")]
    public class DocumentBkToCstmrAcctRptRptNtryNtryDtlsTxDtlsRltdPtiesDbtr
    {

        private string nmField;

        public string Nm
        {
            get
            {
                return this.nmField;
            }
            set
            {
                this.nmField = value;
            }
        }
    }

    /// <summary>
    /// Wraps the debtor account identification in one more level, matching the element nesting, so
    /// Id is null when the account has no identification element.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "urn:iso:std:iso:20022:tech:xsd:camt.052.001.02")]
    public class DocumentBkToCstmrAcctRptRptNtryNtryDtlsTxDtlsRltdPtiesDbtrAcct
    {

        private DocumentBkToCstmrAcctRptRptNtryNtryDtlsTxDtlsRltdPtiesDbtrAcctID idField;

        public DocumentBkToCstmrAcctRptRptNtryNtryDtlsTxDtlsRltdPtiesDbtrAcctID Id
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
    }

    /// <summary>
    /// Carries either an IBAN string or an Othr object. Nothing here enforces that exactly one is
    /// set, so both, either or neither may be filled.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "urn:iso:std:iso:20022:tech:xsd:camt.052.001.02")]
    public class DocumentBkToCstmrAcctRptRptNtryNtryDtlsTxDtlsRltdPtiesDbtrAcctID
    {

        private string iBANField;

        private DocumentBkToCstmrAcctRptRptNtryNtryDtlsTxDtlsRltdPtiesDbtrAcctIDOthr othrField;

        public string IBAN
        {
            get
            {
                return this.iBANField;
            }
            set
            {
                this.iBANField = value;
            }
        }

        public DocumentBkToCstmrAcctRptRptNtryNtryDtlsTxDtlsRltdPtiesDbtrAcctIDOthr Othr
        {
            get
            {
                return this.othrField;
            }
            set
            {
                this.othrField = value;
            }
        }
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "urn:iso:std:iso:20022:tech:xsd:camt.052.001.02")]
    public class DocumentBkToCstmrAcctRptRptNtryNtryDtlsTxDtlsRltdPtiesDbtrAcctIDOthr
    {

        /// <summary>
        /// Unlike the creditor counterpart, this is a plain uint bound directly to the element. The
        /// text must parse as a number from 0 to 4294967295; other text makes deserialization fail
        /// instead of falling back to 0.
        /// </summary>
        private uint idField;

        public uint Id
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
    }

    /// <summary>
    /// Creditor name, kept as the raw element text.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "urn:iso:std:iso:20022:tech:xsd:camt.052.001.02")]
    public class DocumentBkToCstmrAcctRptRptNtryNtryDtlsTxDtlsRltdPtiesCdtr
    {

        private string nmField;

        public string Nm
        {
            get
            {
                return this.nmField;
            }
            set
            {
                this.nmField = value;
            }
        }
    }

    /// <summary>
    /// Same extra nesting level as the debtor account wrapper; Id stays null when absent.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "urn:iso:std:iso:20022:tech:xsd:camt.052.001.02")]
    public class DocumentBkToCstmrAcctRptRptNtryNtryDtlsTxDtlsRltdPtiesCdtrAcct
    {

        private DocumentBkToCstmrAcctRptRptNtryNtryDtlsTxDtlsRltdPtiesCdtrAcctID idField;

        public DocumentBkToCstmrAcctRptRptNtryNtryDtlsTxDtlsRltdPtiesCdtrAcctID Id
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
    }

    /// <summary>
    /// Same shape as the debtor account ID: an IBAN string and an Othr object, with no rule tying
    /// the two together.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "urn:iso:std:iso:20022:tech:xsd:camt.052.001.02")]
    public class DocumentBkToCstmrAcctRptRptNtryNtryDtlsTxDtlsRltdPtiesCdtrAcctID
    {

        private string iBANField;

        private DocumentBkToCstmrAcctRptRptNtryNtryDtlsTxDtlsRltdPtiesCdtrAcctIDOthr othrField;

        public string IBAN
        {
            get
            {
                return this.iBANField;
            }
            set
            {
                this.iBANField = value;
            }
        }

        public DocumentBkToCstmrAcctRptRptNtryNtryDtlsTxDtlsRltdPtiesCdtrAcctIDOthr Othr
        {
            get
            {
                return this.othrField;
            }
            set
            {
                this.othrField = value;
            }
        }
    }

    /// <summary>
    /// Splits the element into a numeric view, Id, and a text view, IdText, so that any element
    /// text can be read without failing and still be written back unchanged.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "urn:iso:std:iso:20022:tech:xsd:camt.052.001.02")]
    public class DocumentBkToCstmrAcctRptRptNtryNtryDtlsTxDtlsRltdPtiesCdtrAcctIDOthr
    {

        /// <summary>
        /// This is a byte, so it only holds the values 0 to 255. The element text is read through
        /// IdText, and Id stays 0 when that text is longer or non-numeric.
        /// </summary>
        private byte idField;

        /// <summary>
        /// Keeps the exact text that was read. For example, "0042" stays "0042" on output even
        /// though Id reads 42; null means the text should be built from Id instead.
        /// </summary>
        private string idTextField;

        /// <summary>
        /// Excluded from XML so that only IdText maps to the "Id" element; two members bound to the
        /// same element name would clash in XmlSerializer.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public byte Id
        {
            get
            {
                return this.idField;
            }
            set
            {
                this.idField = value;
                // Clearing the stored text makes IdText follow the new number: after Id = 7,
                // IdText returns "7" rather than the old text.
                this.idTextField = null;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("Id")]
        public string IdText
        {
            get
            {
                // Prefers the raw text. When none is stored, the byte is formatted with the
                // invariant culture, so a fresh object yields "0".
                return this.idTextField ?? this.idField.ToString(System.Globalization.CultureInfo.InvariantCulture);
            }
            set
            {
                byte parsed;
                // NumberStyles.Integer allows surrounding whitespace and a leading sign, so " 12 "
                // gives 12, while "-1" and "256" fail the byte range and give 0. A null value also
                // fails the parse, and because the stored text then becomes null, IdText later
                // reads "0".
                this.idField = byte.TryParse(value, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out parsed) ? parsed : (byte)0;
                // The raw value is stored even when the parse failed, so text like "300" still
                // round-trips while Id holds 0.
                this.idTextField = value;
            }
        }
    }

    /// <summary>
    /// Ultimate creditor name only, kept separate from Cdtr.Nm and not merged with it.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "urn:iso:std:iso:20022:tech:xsd:camt.052.001.02")]
    public class DocumentBkToCstmrAcctRptRptNtryNtryDtlsTxDtlsRltdPtiesUltmtCdtr
    {

        private string nmField;

        public string Nm
        {
            get
            {
                return this.nmField;
            }
            set
            {
                this.nmField = value;
            }
        }
    }

    /// <summary>
    /// Pairs the debtor agent and creditor agent; either may be null when its element is missing.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "urn:iso:std:iso:20022:tech:xsd:camt.052.001.02")]
    public class DocumentBkToCstmrAcctRptRptNtryNtryDtlsTxDtlsRltdAgts
    {

        private DocumentBkToCstmrAcctRptRptNtryNtryDtlsTxDtlsRltdAgtsDbtrAgt dbtrAgtField;

        private DocumentBkToCstmrAcctRptRptNtryNtryDtlsTxDtlsRltdAgtsCdtrAgt cdtrAgtField;

        public DocumentBkToCstmrAcctRptRptNtryNtryDtlsTxDtlsRltdAgtsDbtrAgt DbtrAgt
        {
            get
            {
                return this.dbtrAgtField;
            }
            set
            {
                this.dbtrAgtField = value;
            }
        }

        public DocumentBkToCstmrAcctRptRptNtryNtryDtlsTxDtlsRltdAgtsCdtrAgt CdtrAgt
        {
            get
            {
                return this.cdtrAgtField;
            }
            set
            {
                this.cdtrAgtField = value;
            }
        }
    }

    /// <summary>
    /// Wraps the debtor agent's financial-institution identification; FinInstnId is null when
    /// absent.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "urn:iso:std:iso:20022:tech:xsd:camt.052.001.02")]
    public class DocumentBkToCstmrAcctRptRptNtryNtryDtlsTxDtlsRltdAgtsDbtrAgt
    {

        private DocumentBkToCstmrAcctRptRptNtryNtryDtlsTxDtlsRltdAgtsDbtrAgtFinInstnId finInstnIdField;

        public DocumentBkToCstmrAcctRptRptNtryNtryDtlsTxDtlsRltdAgtsDbtrAgtFinInstnId FinInstnId
        {
            get
            {
                return this.finInstnIdField;
            }
            set
            {
                this.finInstnIdField = value;
            }
        }
    }

    /// <summary>
    /// Any subset of BIC, name and Othr may be present; each one is read independently, and nothing
    /// here checks BIC format.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "urn:iso:std:iso:20022:tech:xsd:camt.052.001.02")]
    public class DocumentBkToCstmrAcctRptRptNtryNtryDtlsTxDtlsRltdAgtsDbtrAgtFinInstnId
    {

        private string bICField;

        private string nmField;

        private DocumentBkToCstmrAcctRptRptNtryNtryDtlsTxDtlsRltdAgtsDbtrAgtFinInstnIdOthr othrField;

        public string BIC
        {
            get
            {
                return this.bICField;
            }
            set
            {
                this.bICField = value;
            }
        }

        public string Nm
        {
            get
            {
                return this.nmField;
            }
            set
            {
                this.nmField = value;
            }
        }

        public DocumentBkToCstmrAcctRptRptNtryNtryDtlsTxDtlsRltdAgtsDbtrAgtFinInstnIdOthr Othr
        {
            get
            {
                return this.othrField;
            }
            set
            {
                this.othrField = value;
            }
        }
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "urn:iso:std:iso:20022:tech:xsd:camt.052.001.02")]
    public class DocumentBkToCstmrAcctRptRptNtryNtryDtlsTxDtlsRltdAgtsDbtrAgtFinInstnIdOthr
    {

        /// <summary>
        /// Bound directly as uint, so the element text must be a number from 0 to 4294967295, or
        /// deserialization fails.
        /// </summary>
        private uint idField;

        public uint Id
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
    }

    /// <summary>
    /// Same structure as the debtor agent: one FinInstnId that is null when absent.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "urn:iso:std:iso:20022:tech:xsd:camt.052.001.02")]
    public class DocumentBkToCstmrAcctRptRptNtryNtryDtlsTxDtlsRltdAgtsCdtrAgt
    {

        private DocumentBkToCstmrAcctRptRptNtryNtryDtlsTxDtlsRltdAgtsCdtrAgtFinInstnId finInstnIdField;

        public DocumentBkToCstmrAcctRptRptNtryNtryDtlsTxDtlsRltdAgtsCdtrAgtFinInstnId FinInstnId
        {
            get
            {
                return this.finInstnIdField;
            }
            set
            {
                this.finInstnIdField = value;
            }
        }
    }

    /// <summary>
    /// Mirrors the debtor agent identification: BIC, name and Othr, none of them required.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "urn:iso:std:iso:20022:tech:xsd:camt.052.001.02")]
    public class DocumentBkToCstmrAcctRptRptNtryNtryDtlsTxDtlsRltdAgtsCdtrAgtFinInstnId
    {

        private string bICField;

        private string nmField;

        private DocumentBkToCstmrAcctRptRptNtryNtryDtlsTxDtlsRltdAgtsCdtrAgtFinInstnIdOthr othrField;

        public string BIC
        {
            get
            {
                return this.bICField;
            }
            set
            {
                this.bICField = value;
            }
        }

        public string Nm
        {
            get
            {
                return this.nmField;
            }
            set
            {
                this.nmField = value;
            }
        }

        public DocumentBkToCstmrAcctRptRptNtryNtryDtlsTxDtlsRltdAgtsCdtrAgtFinInstnIdOthr Othr
        {
            get
            {
                return this.othrField;
            }
            set
            {
                this.othrField = value;
            }
        }
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "urn:iso:std:iso:20022:tech:xsd:camt.052.001.02")]
    public class DocumentBkToCstmrAcctRptRptNtryNtryDtlsTxDtlsRltdAgtsCdtrAgtFinInstnIdOthr
    {

        /// <summary>
        /// Same uint rule as the other agent Othr: non-numeric or out-of-range text makes
        /// deserialization fail.
        /// </summary>
        private uint idField;

        public uint Id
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
    }

    /// <summary>
    /// Purpose code as raw text; no list of allowed codes is checked here.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "urn:iso:std:iso:20022:tech:xsd:camt.052.001.02")]
    public class DocumentBkToCstmrAcctRptRptNtryNtryDtlsTxDtlsPurp
    {

        private string cdField;

        public string Cd
        {
            get
            {
                return this.cdField;
            }
            set
            {
                this.cdField = value;
            }
        }
    }

    /// <summary>
    /// Unstructured remittance text held as one string, exactly as read.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "urn:iso:std:iso:20022:tech:xsd:camt.052.001.02")]
    public class DocumentBkToCstmrAcctRptRptNtryNtryDtlsTxDtlsRmtInf
    {

        private string ustrdField;

        public string Ustrd
        {
            get
            {
                return this.ustrdField;
            }
            set
            {
                this.ustrdField = value;
            }
        }

    }








    //==========================================================
    public class camtToClassStorage
    {


        /// <summary>
        /// Backing list shared by the whole process through a static field, so every caller that
        /// reads storage sees and changes the same list.
        /// </summary>
        private static List<camt52ToClassConverter> _Storage;

        public static List<camt52ToClassConverter> storage
        {
            get
            {
                // Lazy creation means a read never returns null, even before any assignment or
                // after null was assigned.
                if (_Storage == null)
                    _Storage = new List<camt52ToClassConverter>();
                return _Storage;
            }
            set
            {
                // Assigning replaces the list for all callers; assigning null makes the next read
                // create a fresh empty list.
                _Storage = value;
            }
        }
        //=================================================
        private static List<camt53ToClassConverter> _Storage53;

        /// <summary>
        /// Same lazy, process-wide pattern as storage, holding camt53ToClassConverter items.
        /// </summary>
        public static List<camt53ToClassConverter> storage53
        {
            get
            {
                if (_Storage53 == null)
                    _Storage53 = new List<camt53ToClassConverter>();
                return _Storage53;
            }
            set
            {
                _Storage53 = value;
            }
        }

        //=================================================
        private static List<camt53ToClassConverterNew> _Storage53New;

        /// <summary>
        /// Same lazy pattern, holding camt53ToClassConverterNew items, independent of storage53.
        /// </summary>
        public static List<camt53ToClassConverterNew> storage53New
        {
            get
            {
                if (_Storage53New == null)
                    _Storage53New = new List<camt53ToClassConverterNew>();
                return _Storage53New;
            }
            set
            {
                _Storage53New = value;
            }
        }

        //=================================================
        private static List<camtCSVClassConverter> _StorageCSV;

        /// <summary>
        /// Same lazy pattern for camtCSVClassConverter records; a null assignment again yields a
        /// new empty list on the next read.
        /// </summary>
        public static List<camtCSVClassConverter> storageCSV
        {
            get
            {
                if (_StorageCSV == null)
                    _StorageCSV = new List<camtCSVClassConverter>();
                return _StorageCSV;
            }
            set
            {
                _StorageCSV = value;
            }
        }
        //=================================================
        private static List<camt54ToClassConverter> _Storage54;

        /// <summary>
        /// Same lazy pattern for camt54ToClassConverter records.
        /// </summary>
        public static List<camt54ToClassConverter> storage54
        {
            get
            {
                if (_Storage54 == null)
                    _Storage54 = new List<camt54ToClassConverter>();
                return _Storage54;
            }
            set
            {
                _Storage54 = value;
            }
        }
        //=================================================
    }

    [System.Serializable()]
    public class camt52ToClassConverter
    {

        /// <summary>
        /// Null until a caller assigns it; runtime serialization of a record also covers this
        /// reference, so its type must be serializable whenever the field is non-null.
        /// </summary>
        private K3Daten.Data.cashTermineWrapper _DatensatzCashWrapper = null;

        public K3Daten.Data.cashTermineWrapper DatensatzCashWrapper
        {
            get
            {
                return _DatensatzCashWrapper;
            }
            set
            {
                _DatensatzCashWrapper = value;
            }
        }
        //=================================================
        private string _AssignedInvoiceNumber;

        /// <summary>
        /// Stored as given and not derived from referenz; null until assigned.
        /// </summary>
        public string assignedInvoiceNumber
        {
            get
            {
                return _AssignedInvoiceNumber;
            }
            set
            {
                _AssignedInvoiceNumber = value;
            }
        }
        //=================================================
        private string _AssignedCustomersName;

        /// <summary>
        /// Stored independently of DebitorName and CreditorName; nothing here keeps them in step.
        /// </summary>
        public string assignedCustomersName
        {
            get
            {
                return _AssignedCustomersName;
            }
            set
            {
                _AssignedCustomersName = value;
            }
        }




        //=================================================
        private string _Kind;

        public string kind
        {
            get
            {
                return _Kind;
            }
            set
            {
                _Kind = value;
            }
        }
        //=================================================
        private decimal _Amount;

        /// <summary>
        /// Decimal avoids binary rounding of money values and starts at 0; its sign is not checked
        /// or normalised.
        /// </summary>
        public decimal amount
        {
            get
            {
                return _Amount;
            }
            set
            {
                _Amount = value;
            }
        }
        //=================================================
        private string _State;

        /// <summary>
        /// Free text with no fixed set of values enforced here.
        /// </summary>
        public string state
        {
            get
            {
                return _State;
            }
            set
            {
                _State = value;
            }
        }
        //=================================================
        private string _EndToEnd;

        /// <summary>
        /// End-to-end identifier kept as plain text; null when never set.
        /// </summary>
        public string endToEnd
        {
            get
            {
                return _EndToEnd;
            }
            set
            {
                _EndToEnd = value;
            }
        }
        //=================================================
        private string _GlauebigerID;

        private string _MandatsID;
        //=================================================
        private string _CreditorIBAN;

        /// <summary>
        /// Plain text; no IBAN format or checksum test is applied.
        /// </summary>
        public string CreditorIBAN
        {
            get
            {
                return _CreditorIBAN;
            }
            set
            {
                _CreditorIBAN = value;
            }
        }
        //=================================================
        private string _CreditorName;

        public string CreditorName
        {
            get
            {
                return _CreditorName;
            }
            set
            {
                _CreditorName = value;
            }
        }
        //==========
        private string _DebitorName;

        public string DebitorName
        {
            get
            {
                return _DebitorName;
            }
            set
            {
                _DebitorName = value;
            }
        }
        //==========
        private string _IbanDebtor;

        /// <summary>
        /// Debtor IBAN as plain text, unchecked, and unrelated to CreditorIBAN.
        /// </summary>
        public string ibanDebtor
        {
            get
            {
                return _IbanDebtor;
            }
            set
            {
                _IbanDebtor = value;
            }
        }

        //=================================================
        private string _Referenz;

        /// <summary>
        /// Raw reference text; unlike camt54ToClassConverter, this class extracts nothing from it.
        /// </summary>
        public string referenz
        {
            get
            {
                return _Referenz;
            }
            set
            {
                _Referenz = value;
            }
        }



        private string _NotificationState;



        /// <summary>
        /// Free text, separate from state and not synchronised with it.
        /// </summary>
        public string notificationState
        {
            get
            {
                return _NotificationState;
            }
            set
            {
                _NotificationState = value;
            }
        }




        //=================================================
        // <BookgDt> -  Aus der CAMT.052
        private System.DateTime _ValutaDate;


        /// <summary>
        /// Until it is assigned, this holds DateTime.MinValue, the default for a DateTime field.
        /// </summary>
        public System.DateTime valutaDate
        {
            get
            {
                return _ValutaDate;
            }
            set
            {
                _ValutaDate = value;
            }
        }




    }
    //==========================================================

    [System.Serializable()]
    public class camtCSVClassConverter
    {


        /// <summary>
        /// Starts false, so a record counts as not found until a caller sets it.
        /// </summary>
        private bool foundInData = false;

        public bool FoundInData
        {
            get
            {
                return foundInData;
            }

            set
            {
                foundInData = value;
            }
        }





        /// <summary>
        /// Holds the complete payment text as given, independent of referenz.
        /// </summary>
        private string fullPaymentText;

        public string FullPaymentText
        {
            get
            {
                return fullPaymentText;
            }

            set
            {
                fullPaymentText = value;
            }
        }


        private string invoiceNumberExtractedFromReferenz;


        private K3Daten.Data.cashTermineWrapper _DatensatzCashWrapper = null;

        /// <summary>
        /// Null until assigned; as with the other records, runtime serialization also covers this
        /// reference.
        /// </summary>
        public K3Daten.Data.cashTermineWrapper DatensatzCashWrapper
        {
            get
            {
                return _DatensatzCashWrapper;
            }
            set
            {
                _DatensatzCashWrapper = value;
            }
        }
        //=================================================
        private string _AssignedInvoiceNumber;

        /// <summary>
        /// Stored as given and not derived from InvoiceNumberExtractedFromReferenz.
        /// </summary>
        public string assignedInvoiceNumber
        {
            get
            {
                return _AssignedInvoiceNumber;
            }
            set
            {
                _AssignedInvoiceNumber = value;
            }
        }
        //=================================================
        private string _AssignedCustomersName;

        /// <summary>
        /// Kept apart from OriginalCustomerName, so a matched name and the received name can
        /// differ.
        /// </summary>
        public string assignedCustomersName
        {
            get
            {
                return _AssignedCustomersName;
            }
            set
            {
                _AssignedCustomersName = value;
            }
        }




        //=================================================
        private string _Kind;

        /// <summary>
        /// Free text with no enforced set of values.
        /// </summary>
        public string kind
        {
            get
            {
                return _Kind;
            }
            set
            {
                _Kind = value;
            }
        }
        //=================================================
        private decimal amountOnInvoice = 0.0m;

        /// <summary>
        /// Starts at 0 and is set independently of amount.
        /// </summary>
        public decimal AmountOnInvoice
        {
            get
            {
                return amountOnInvoice;
            }

            set
            {
                amountOnInvoice = value;
            }
        }
        //=================================================
        private decimal amountDifference = 0.0m;

        /// <summary>
        /// Starts at 0. Nothing in this class computes it from amount and AmountOnInvoice, so a
        /// caller that changes either one must update it too.
        /// </summary>
        public decimal AmountDifference
        {
            get
            {
                return amountDifference;
            }

            set
            {
                amountDifference = value;
            }
        }
        //=================================================

        private bool alreadyPayed = false;

        /// <summary>
        /// Starts false and is not tied to AlreadyPayedOn; both must be set together by the caller.
        /// </summary>
        public bool AlreadyPayed
        {
            get
            {
                return alreadyPayed;
            }

            set
            {
                alreadyPayed = value;
            }
        }
        //=================================================
        private System.DateTime alreadyPayedOn = System.DateTime.MinValue;

        /// <summary>
        /// Starts at DateTime.MinValue, the same value an unset DateTime has.
        /// </summary>
        public System.DateTime AlreadyPayedOn
        {
            get
            {
                return alreadyPayedOn;
            }

            set
            {
                alreadyPayedOn = value;
            }
        }
        //=================================================
        private decimal _Amount;

        /// <summary>
        /// Decimal payment amount, starting at 0, with no sign rules applied.
        /// </summary>
        public decimal amount
        {
            get
            {
                return _Amount;
            }
            set
            {
                _Amount = value;
            }
        }

        //-----------

        private string originalCustomerName;
        /// <summary>
        /// Kept separate from DebitorName and assignedCustomersName; nothing links the three.
        /// </summary>
        public string OriginalCustomerName
        {
            get
            {
                return originalCustomerName;
            }

            set
            {
                originalCustomerName = value;
            }

        }
        //=================================================
        private System.DateTime valutaDateGeneral;
        /// <summary>
        /// Independent of valutaDate further down; the two are never synchronised.
        /// </summary>
        public System.DateTime ValutaDateGeneral
        {
            get
            {
                return valutaDateGeneral;
            }

            set
            {
                valutaDateGeneral = value;
            }
        }

        private System.DateTime bookingDateGeneral;
        /// <summary>
        /// Booking date; stays DateTime.MinValue until assigned.
        /// </summary>
        public System.DateTime BookingDateGeneral
        {
            get
            {
                return bookingDateGeneral;
            }

            set
            {
                bookingDateGeneral = value;
            }
        }

        //=================================================
        private string _State;

        /// <summary>
        /// Free text with no fixed values enforced here.
        /// </summary>
        public string state
        {
            get
            {
                return _State;
            }
            set
            {
                _State = value;
            }
        }
        //=================================================
        private string _EndToEnd;

        /// <summary>
        /// End-to-end identifier as plain text.
        /// </summary>
        public string endToEnd
        {
            get
            {
                return _EndToEnd;
            }
            set
            {
                _EndToEnd = value;
            }
        }
        //=================================================
        private string _GlauebigerID;

        private string _MandatsID;
        //=================================================
        private string _CreditorIBAN;

        /// <summary>
        /// Plain text, with no IBAN validation.
        /// </summary>
        public string CreditorIBAN
        {
            get
            {
                return _CreditorIBAN;
            }
            set
            {
                _CreditorIBAN = value;
            }
        }
        //=================================================
        private string _CreditorName;

        public string CreditorName
        {
            get
            {
                return _CreditorName;
            }
            set
            {
                _CreditorName = value;
            }
        }
        //==========
        private string _DebitorName;

        public string DebitorName
        {
            get
            {
                return _DebitorName;
            }
            set
            {
                _DebitorName = value;
            }
        }
        //==========
        private string _IbanDebtor;

        /// <summary>
        /// Plain text, with no IBAN validation.
        /// </summary>
        public string ibanDebtor
        {
            get
            {
                return _IbanDebtor;
            }
            set
            {
                _IbanDebtor = value;
            }
        }

        //=================================================
        private string _Referenz;

        /// <summary>
        /// Raw reference text; this class does not parse it.
        /// </summary>
        public string referenz
        {
            get
            {
                return _Referenz;
            }
            set
            {
                _Referenz = value;
            }
        }


        /// <summary>
        /// Unlike the camt54 record, this value is not cut from referenz; it holds whatever a
        /// caller stores and is null until then.
        /// </summary>
        public string InvoiceNumberExtractedFromReferenz
        {
            get;
            set;
        }



        private string _NotificationState;



        /// <summary>
        /// Free text, not linked to state.
        /// </summary>
        public string notificationState
        {
            get
            {
                return _NotificationState;
            }
            set
            {
                _NotificationState = value;
            }
        }




        //=================================================
        // <BookgDt> -  Aus der CAMT.052
        private System.DateTime _ValutaDate;


        /// <summary>
        /// Defaults to DateTime.MinValue until set, and is separate from ValutaDateGeneral.
        /// </summary>
        public System.DateTime valutaDate
        {
            get
            {
                return _ValutaDate;
            }
            set
            {
                _ValutaDate = value;
            }
        }




    }
    //=============================================================
    // camt54-Datensätze .....
    [System.Serializable()]
    public class camt54ToClassConverter
    { 
        private string invoiceNumberExtractedFromReferenz;
        //=================================================

        private K3Daten.Data.cashTermineWrapper _DatensatzCashWrapper = null;

        /// <summary>
        /// The camt54 record has the same property set as the CSV record, except that it lacks
        /// FoundInData and FullPaymentText and derives its invoice number. The wrapper reference
        /// here is null until assigned.
        /// </summary>
        public K3Daten.Data.cashTermineWrapper DatensatzCashWrapper
        {
            get
            {
                return _DatensatzCashWrapper;
            }
            set
            {
                _DatensatzCashWrapper = value;
            }
        }
        //=================================================
        private string _AssignedInvoiceNumber;

        /// <summary>
        /// Stored as given, independent of the derived InvoiceNumberExtractedFromReferenz.
        /// </summary>
        public string assignedInvoiceNumber
        {
            get
            {
                return _AssignedInvoiceNumber;
            }
            set
            {
                _AssignedInvoiceNumber = value;
            }
        }
        //=================================================
        private string _AssignedCustomersName;

        /// <summary>
        /// Stored separately from OriginalCustomerName and DebitorName.
        /// </summary>
        public string assignedCustomersName
        {
            get
            {
                return _AssignedCustomersName;
            }
            set
            {
                _AssignedCustomersName = value;
            }
        }




        //=================================================
        private string _Kind;

        /// <summary>
        /// Free text with no enforced values.
        /// </summary>
        public string kind
        {
            get
            {
                return _Kind;
            }
            set
            {
                _Kind = value;
            }
        }
        //=================================================
        private decimal amountOnInvoice = 0.0m;

        /// <summary>
        /// Starts at 0 and is set independently of amount.
        /// </summary>
        public decimal AmountOnInvoice
        {
            get
            {
                return amountOnInvoice;
            }

            set
            {
                amountOnInvoice = value;
            }
        }
        //=================================================
        private decimal amountDifference = 0.0m;

        /// <summary>
        /// Starts at 0 and is never recomputed from amount or AmountOnInvoice here.
        /// </summary>
        public decimal AmountDifference
        {
            get
            {
                return amountDifference;
            }

            set
            {
                amountDifference = value;
            }
        }
        //=================================================

        private bool alreadyPayed = false;

        /// <summary>
        /// Starts false; AlreadyPayedOn is not updated along with it.
        /// </summary>
        public bool AlreadyPayed
        {
            get
            {
                return alreadyPayed;
            }

            set
            {
                alreadyPayed = value;
            }
        }
        //=================================================
        private System.DateTime alreadyPayedOn = System.DateTime.MinValue;

        /// <summary>
        /// Starts at DateTime.MinValue, which an unset DateTime also holds.
        /// </summary>
        public System.DateTime AlreadyPayedOn
        {
            get
            {
                return alreadyPayedOn;
            }

            set
            {
                alreadyPayedOn = value;
            }
        }
        //=================================================
        private decimal _Amount;

        /// <summary>
        /// Decimal amount starting at 0; no sign rule is applied.
        /// </summary>
        public decimal amount
        {
            get
            {
                return _Amount;
            }
            set
            {
                _Amount = value;
            }
        }

        //-----------

        private string originalCustomerName;
        /// <summary>
        /// Not linked to DebitorName or assignedCustomersName.
        /// </summary>
        public string OriginalCustomerName
        {
            get
            {
                return originalCustomerName;
            }

            set
            {
                originalCustomerName = value;
            }

        }
        //=================================================
        private System.DateTime valutaDateGeneral;
        /// <summary>
        /// Independent of valutaDate; the two are never synchronised.
        /// </summary>
        public System.DateTime ValutaDateGeneral
        {
            get
            {
                return valutaDateGeneral;
            }

            set
            {
                valutaDateGeneral = value;
            }
        }

        private System.DateTime bookingDateGeneral;
        /// <summary>
        /// Stays DateTime.MinValue until assigned.
        /// </summary>
        public System.DateTime BookingDateGeneral
        {
            get
            {
                return bookingDateGeneral;
            }

            set
            {
                bookingDateGeneral = value;
            }
        }

        //=================================================
        private string _State;

        /// <summary>
        /// Free text; no fixed values are enforced.
        /// </summary>
        public string state
        {
            get
            {
                return _State;
            }
            set
            {
                _State = value;
            }
        }
        //=================================================
        private string _EndToEnd;

        public string endToEnd
        {
            get
            {
                return _EndToEnd;
            }
            set
            {
                _EndToEnd = value;
            }
        }
        //=================================================
        private string _GlauebigerID;

        private string _MandatsID;
        //=================================================
        private string _CreditorIBAN;

        /// <summary>
        /// Plain text, with no IBAN check.
        /// </summary>
        public string CreditorIBAN
        {
            get
            {
                return _CreditorIBAN;
            }
            set
            {
                _CreditorIBAN = value;
            }
        }
        //=================================================
        private string _CreditorName;

        public string CreditorName
        {
            get
            {
                return _CreditorName;
            }
            set
            {
                _CreditorName = value;
            }
        }
        //==========
        private string _DebitorName;

        public string DebitorName
        {
            get
            {
                return _DebitorName;
            }
            set
            {
                _DebitorName = value;
            }
        }
        //==========
        private string _IbanDebtor;

        /// <summary>
        /// Plain text, with no IBAN check.
        /// </summary>
        public string ibanDebtor
        {
            get
            {
                return _IbanDebtor;
            }
            set
            {
                _IbanDebtor = value;
            }
        }

        //=================================================
        private string _Referenz;

        /// <summary>
        /// The source of InvoiceNumberExtractedFromReferenz, so changing it changes that result on
        /// the next read.
        /// </summary>
        public string referenz
        {
            get
            {
                return _Referenz;
            }
            set
            {
                _Referenz = value;
            }
        }


        /// <summary>
        /// Read-only and computed on every read from referenz, so it cannot be stored or set. Any
        /// change to referenz shows up at once.
        /// </summary>
        public string InvoiceNumberExtractedFromReferenz
        {
            get
            {
                // The length check guarantees that indexes 7 through 11 exist, since 7 + 5 = 12; a
                // null, empty or 11-character reference returns an empty string instead of
                // throwing.
                if (!string.IsNullOrEmpty(this.referenz) && this.referenz.Length >= 12)
                {
                    // Takes five characters starting at index 7 and does not check that they are
                    // digits. For example, "ABCDEFG12345XYZ" yields "12345", and "RE2024-ABCDE-1"
                    // yields "ABCDE".
                    return this.referenz.Substring(7, 5);
                }
                else
                    return string.Empty;
            }
        }



        private string _NotificationState;



        /// <summary>
        /// Free text, separate from state.
        /// </summary>
        public string notificationState
        {
            get
            {
                return _NotificationState;
            }
            set
            {
                _NotificationState = value;
            }
        }




        //=================================================
        // <BookgDt> -  Aus der CAMT.052
        private System.DateTime _ValutaDate;


        /// <summary>
        /// Defaults to DateTime.MinValue until set, independent of ValutaDateGeneral and
        /// BookingDateGeneral.
        /// </summary>
        public System.DateTime valutaDate
        {
            get
            {
                return _ValutaDate;
            }
            set
            {
                _ValutaDate = value;
            }
        }




    }
}
