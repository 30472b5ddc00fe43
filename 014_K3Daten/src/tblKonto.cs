/*
 * Maps a bank account record to a database table through XPO, with the older account and bank code
 * fields, IBAN, BIC, SEPA mandate data and a link to a tblTeilnehmer. OnChanged collects property
 * edits on an already stored object in the changes list. OnSaved and OnDeleting turn that list
 * into an Audit row with one ModificationInfo per change, then clear it. OnSaving and OnDeleting
 * also write replication entries keyed by repGuid, which OnSaving assigns first when it is empty.
 * Read-only masked properties show the account values with all but the last three characters
 * replaced by X.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using DevExpress.Xpo;

namespace K3Daten;

public class tblKonto : XPCustomObject
{
    private DateTime sEPAMandatsReferenzCreatedOn;
    private string sEPAMandatsReferenz;
    private bool _IsSEPAChecked;
    private string _BICCode;
    private string _IBANCode;
    private string fBank;
    private string fBlz;
    private int fID;
    private string fKonto;
    private string fKontoInhaber;
    private string fOrt;
    private tblTeilnehmer fRefTotblTeilnehmerKTO;
    private string _RepGuid;

    /// <summary>
    /// Reads or writes any persistent member by its name through XPO class metadata, so a caller
    /// can pick the field at run time.
    /// </summary>
    public object this[string propertyName]
    {
        get => ClassInfo.GetMember(propertyName).GetValue(this);
        set => ClassInfo.GetMember(propertyName).SetValue(this, value);
    }

    void UpdateAudit(Action act)
    {
        // An update with nothing recorded returns before any Audit object is created, while Insert
        // and Delete always go on.
        if (act == Action.Update && changes.Count == 0) return;
        Audit audit = new Audit(Session);
        audit.Action = act;

        audit.Date = DateTime.Now;
        audit.AuditedRecord = $"{ClassInfo.FullName}({Session.GetKeyValue(this)})";
        audit.AuditedTableName = ClassInfo.TableName;
        audit.AuditedRecordID = Session.GetKeyValue(this).ToString();
        audit.User = $"{Environment.UserName} {login_helper.GetUser}";
        audit.K3Version = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
        // The audit row is saved only when at least one change was recorded, and each
        // ModificationInfo below points to it.
        if (changes.Count > 0) audit.Save();

        foreach (Change ch in changes)
        {
            ModificationInfo modification = new ModificationInfo(Session);
            modification.Audit = audit;
            modification.PropertyName = ch.PropertyName;
            modification.OldValue = ch.PrevValue;
            modification.NewValue = ch.Value;
            modification.OldBytes = ch.OldByte;
            modification.NewBytes = ch.NewByte;
            modification.Save();
        }

        try
        {
            Type t = Session.GetType();
            // Commits only when the session's type name contains unitofwork in any letter case.
            // For other session types nothing is committed here, and any exception from the commit
            // is ignored.
            if (t.Name.ToLower().Contains("unitofwork"))
            {
                UnitOfWork Session1 = (UnitOfWork)Session;
                Session1.CommitChanges();
            }
        }
        catch { }

        // Clearing here lets the next save or delete start with an empty change list.
        changes.Clear();
    }

    protected override void OnSaved()
    {
        base.OnSaved();
        if (Session.IsNewObject(this))
            UpdateAudit(Action.Insert);
        else
            UpdateAudit(Action.Update);
    }

    protected override void OnSaving()
    {
        // The GUID must exist before the replication entry is written, because the entry is keyed
        // by it; a GUID already present is kept.
        if (string.IsNullOrEmpty(repGuid)) repGuid = streamHelper.getGuid();
        if (Session.IsNewObject(this))
        {
            streamHelper.setReplikationsEintraege(
                               replikationsStatus.propClass.tblKonto,
                               replikationsStatus.repStatus.neu,
                               repGuid,
                               Session);
        }
        else
        {
            streamHelper.setReplikationsEintraege(
                               replikationsStatus.propClass.tblKonto,
                               replikationsStatus.repStatus.bearbeitet,
                               repGuid,
                               Session);
        }
        base.OnSaving();
    }

    protected override void OnDeleting()
    {
        // The replication entry is written before base.OnDeleting runs, while repGuid is still
        // readable on the object.
        streamHelper.setReplikationsEintraege(
                               replikationsStatus.propClass.tblKonto,
                               replikationsStatus.repStatus.geloescht,
                               repGuid,
                               Session);
        base.OnDeleting();
        // The delete is audited as a single change on the key property, with the key as text for
        // the old value and the <DELETED> marker for the new one, so UpdateAudit always has one
        // entry to save.
        Change ch = new Change();
        ch.PropertyName = ClassInfo.KeyProperty.Name;
        ch.PrevValue = Session.GetKeyValue(this).ToString();
        ch.Value = "<DELETED>";
        changes.Add(ch);
        UpdateAudit(Action.Delete);
    }

    static bool ByteArrayCompare(byte[] a1, byte[] a2)
    {
        // Compares the arrays element by element rather than by reference, and two null arrays
        // count as equal.
        return StructuralComparisons.StructuralEqualityComparer.Equals(a1, a2);
    }

    protected override void OnChanged(string propertyName, object oldValue, object newValue)
    {
        base.OnChanged(propertyName, oldValue, newValue);

        // Changes made before the object is first stored are not recorded, and updates to the
        // optimistic lock field are skipped.
        if (Session.IsNewObject(this)) return;
        if (propertyName.Contains("OptimisticLock")) return;
        if (propertyName.Contains("languagesInformation"))
        {
            // Language data is compared by its serialized bytes, and the change is dropped when
            // the old value is null or both values serialize to the same bytes.
            if (oldValue == null) return;
            if (ByteArrayCompare(ObjectToByteArray(oldValue), ObjectToByteArray(newValue))) return;
            Change ch = new Change();
            ch.PropertyName = propertyName;
            ch.OldByte = oldValue == null ? null : ObjectToByteArray(oldValue);
            ch.NewByte = newValue == null ? null : ObjectToByteArray(newValue);
            changes.Add(ch);
        }
        else
        {
            Change ch = new Change();
            ch.PropertyName = propertyName;
            // Other properties are stored as text, with <NULL> standing for a null value on either
            // side.
            ch.PrevValue = oldValue == null ? "<NULL>" : oldValue.ToString();
            ch.Value = newValue == null ? "<NULL>" : newValue.ToString();
            changes.Add(ch);
        }
    }

    /// <summary>
    /// Returns null for null input, otherwise the BinaryFormatter bytes of the object graph. The
    /// object must be serializable, or Serialize throws.
    /// </summary>
    byte[] ObjectToByteArray(object obj)
    {
        if (obj == null)
            return null;
        BinaryFormatter bf = new BinaryFormatter();
        using (var ms = new MemoryStream())
        {
            bf.Serialize(ms, obj);
            return ms.ToArray();
        }
    }

    [DisplayName("Name der Bank"), Size(50)]
    public string Bank
    {
        get { return fBank; }
        set { SetPropertyValue(nameof(Bank), ref fBank, value); }
    }
    [DisplayName("Bankleitzahl"), Size(8)]
    public string Blz
    {
        get { return fBlz; }
        set { SetPropertyValue(nameof(Blz), ref fBlz, value); }
    }
    /// <summary>
    /// Key(true) makes XPO generate the ID when the object is first stored.
    /// </summary>
    [Key(true)]
    public int ID
    {
        get { return fID; }
        set { SetPropertyValue(nameof(ID), ref fID, value); }
    }
    [DisplayName("Kontonummer"), Size(10)]
    public string Konto
    {
        get { return fKonto; }
        set { SetPropertyValue(nameof(Konto), ref fKonto, value); }
    }
    [DisplayName("Kontoinhaber"), Size(50)]
    public string KontoInhaber
    {
        get { return fKontoInhaber; }
        set { SetPropertyValue(nameof(KontoInhaber), ref fKontoInhaber, value); }
    }
    [DisplayName("Sitz der Bank"), Size(50)]
    public string Ort
    {
        get { return fOrt; }
        set { SetPropertyValue(nameof(Ort), ref fOrt, value); }
    }
    /// <summary>
    /// The association name must match the one on the tblTeilnehmer side so that XPO can pair the
    /// two ends.
    /// </summary>
    [Association("TeilnehmerBank")]
    [DisplayName("Referenz zu Teilnehmer")]
    public tblTeilnehmer RefTotblTeilnehmerKTO
    {
        get { return fRefTotblTeilnehmerKTO; }
        set { SetPropertyValue(nameof(RefTotblTeilnehmerKTO), ref fRefTotblTeilnehmerKTO, value); }
    }
    /// <summary>
    /// Indexed column of up to 38 characters that holds the replication GUID set in OnSaving.
    /// </summary>
    [DisplayName("Guid"), Size(38), Indexed]
    public string repGuid
    {
        get { return _RepGuid; }
        set { SetPropertyValue<string>("repGuid", ref _RepGuid, value); }
    }

    #region Properties
    /* Business Identifier Code */
    [DisplayName("BIC")]
    public string BICCode
    {
        get => _BICCode;
        set => SetPropertyValue(nameof(BICCode), ref _BICCode, value);
    }
    /* International Bank Account Number */
    [DisplayName("IBAN Code")]
    public string IBANCode
    {
        get => _IBANCode;
        set => SetPropertyValue(nameof(IBANCode), ref _IBANCode, value);
    }
    [DisplayName("Ist SEPA geprüft")]
    public bool isSEPAChecked
    {
        get => _IsSEPAChecked;
        set => SetPropertyValue(nameof(isSEPAChecked), ref _IsSEPAChecked, value);
    }
    #endregion Properties

    #region XTE
    /// <summary>
    /// Replaces every character except the last three with X. Null and empty input are returned as
    /// they are.
    /// </summary>
    private string xIT(string input)
    {
        if (string.IsNullOrEmpty(input)) return input;
        try
        {
            string retF = string.Empty;
            int len = input.Length;
            for (int i = 0; i < len - 3; i++)
            {
                retF += "X";
            }
            // For "1234567890" the loop adds seven X, giving "XXXXXXX890". For input shorter than
            // three characters len - 3 is negative, so Substring throws and the catch returns the
            // input unmasked, for example "12" stays "12".
            string retEnd = input.Substring(len - 3, 3);
            return (retF + retEnd);
        }
        catch
        {
            return input;
        }
    }
    /// <summary>
    /// The masked properties have only getters, so each read computes the value from the current
    /// stored fields.
    /// </summary>
    [DisplayName("Xte Kontonummer")]
    public string Konto_X
    {
        get
        {
            return xIT(Konto);
        }
    }
    [DisplayName("Xte Bankleitzahl")]
    public string BLZ_X
    {
        get
        {
            return xIT(Blz);
        }
    }
    [DisplayName("Xte IBAN Code")]
    public string IBAN_X
    {
        get
        {
            return xIT(IBANCode);
        }
    }
    [DisplayName("Xte BIC")]
    public string BIC_X
    {
        get
        {
            return xIT(BICCode);
        }
    }
    #endregion XTE

    #region SEPA Mandat
    [DisplayName("SEPA Mandat Referenz"), Size(100)]
    public string SEPAMandatsReferenz
    {
        get => sEPAMandatsReferenz;
        set => SetPropertyValue(nameof(SEPAMandatsReferenz), ref sEPAMandatsReferenz, value);
    }

    [DisplayName("SEPA Mandat Referenz Erstellzeitpunkt")]
    public DateTime SEPAMandatsReferenzCreatedOn
    {
        get => sEPAMandatsReferenzCreatedOn;
        set => SetPropertyValue(nameof(SEPAMandatsReferenzCreatedOn), ref sEPAMandatsReferenzCreatedOn, value);
    }
    #endregion SEPA Mandat

    /// <summary>
    /// Shared by OnChanged, OnDeleting and UpdateAudit. It holds the changes since the last audit
    /// and is kept only in memory, never persisted.
    /// </summary>
    List<Change> changes = new List<Change>();
    /// <summary>
    /// Text changes fill PrevValue and Value, while serialized language data fills OldByte and
    /// NewByte.
    /// </summary>
    struct Change
    {
        public string PropertyName;
        public string PrevValue;
        public string Value;
        public byte[] OldByte;
        public byte[] NewByte;
    }
    public tblKonto(Session session) : base(session) { }
    /// <summary>
    /// Without a session argument the object is bound to XPO's default session.
    /// </summary>
    public tblKonto() : base(Session.DefaultSession) { }
    public override void AfterConstruction()
    {
        base.AfterConstruction();
    }
}
