/*
 * Keeps one persistent XPO record of room details for a course location and logs its edits to an
 * audit trail. Setters go through SetPropertyValue, which calls OnChanged. For an already stored
 * object, OnChanged buffers each edit in the changes list. OnSaved later writes that buffer as one
 * Audit row plus one ModificationInfo row per entry. OnSaving and OnDeleting also register
 * replication entries through streamHelper, keyed by repGuid. The rest of the code exposes room
 * fields, display names computed from the linked course location, and weekly schedules stored as
 * XML text, binary bytes or JSON.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using DevExpress.Data.Filtering;
using DevExpress.Utils;
using DevExpress.Xpo;
using DevExpress.Xpo.Metadata;
using System.Data;
using System.IO;
using System.Xml;
using Newtonsoft.Json;
using System.Runtime.Serialization.Formatters.Binary;
namespace K3Daten
{
  public class tblKursortDetails : DevExpress.Xpo.XPCustomObject
  {
    #region LOGGING

    /// <summary>
    /// One buffered edit: entries for languagesInformation carry serialized bytes in
    /// OldByte/NewByte, while every other entry carries text in PrevValue/Value.
    /// </summary>
    struct Change
    {
      public string PropertyName;
      public string PrevValue;
      public string Value;
      public byte[] OldByte;
      public byte[] NewByte;
    }

    /// <summary>
    /// Lives per instance, so edits from several setter calls pile up here until the next
    /// UpdateAudit writes and clears them.
    /// </summary>
    List<Change> changes = new List<Change>();
    /// <summary>
    /// An Update with an empty buffer writes nothing, but Insert and Delete always create an Audit
    /// row, even with no buffered changes. The Audit row is saved before its ModificationInfo
    /// children, which point to it. The buffer is cleared at the end, so the next save starts
    /// empty.
    /// </summary>
    void UpdateAudit(Action act)
    {
      if (act == Action.Update)
      {
        if (changes.Count == 0)
        {
          // Nothing to save
          return;
        }
      }
      Audit rootAudit = new Audit(Session)
      {
        Action = act,
        Date = DateTime.Now,
        AuditedRecord = $"{ClassInfo.FullName}({Session.GetKeyValue(this)})",
        AuditedTableName = ClassInfo.TableName,
        AuditedRecordID = Session.GetKeyValue(this).ToString(),
        User = $"{Environment.UserName} {login_helper.GetUser}",
        K3Version = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString()
      };
      rootAudit.Save();
      foreach (var ch in changes)
      {
        ModificationInfo modInfo = new ModificationInfo(Session)
        {
          Audit = rootAudit,
          PropertyName = ch.PropertyName,
          OldValue = ch.PrevValue,
          NewValue = ch.Value,
          OldBytes = ch.OldByte,
          NewBytes = ch.NewByte
        };
        modInfo.Save();
      }

      // fix für Auditing der Unitofwork 
      try
      {
        // When the session's type name contains "unitofwork" in any casing, the queued audit
        // objects are committed right away; any exception from this cast or commit is swallowed.
        var t = Session.GetType();
        if (t.Name.ToLower().Contains("unitofwork"))
        {
          var uow = (UnitOfWork)Session;
          uow.CommitChanges();
        }
      }
      catch { }
      // fix für Auditing der Unitofwork 


      changes.Clear();
    }

    /// <summary>
    /// Runs after base.OnSaved; whether the session still treats the object as new picks an Insert
    /// or an Update audit.
    /// </summary>
    protected override void OnSaved()
    {
      base.OnSaved();
      if (Session.IsNewObject(this))
        UpdateAudit(Action.Insert);
      else
        UpdateAudit(Action.Update);
    }

    /// <summary>
    /// The GUID must exist before the replication entry is written, since the entry is keyed by it.
    /// Assigning it here goes through the repGuid setter, so an existing record that had no GUID
    /// also buffers a repGuid change for the audit.
    /// </summary>
    protected override void OnSaving()
    {
      if (string.IsNullOrEmpty(repGuid))
        repGuid = streamHelper.getGuid();

      if (Session.IsNewObject(this))
      {
        // New objects are registered with status neu, existing ones with bearbeitet; base.OnSaving
        // runs only after this.
        streamHelper.setReplikationsEintraege(
          replikationsStatus.propClass.tblKursstandortDetails,
          replikationsStatus.repStatus.neu,
          repGuid);
      }
      else
      {
        streamHelper
          .setReplikationsEintraege(
            replikationsStatus.propClass.tblKursstandortDetails,
            replikationsStatus.repStatus.bearbeitet, repGuid);
      }


      base.OnSaving();
    }
    /// <summary>
    /// Unlike the save path, the deletion entry is registered with the current Session passed
    /// along.
    /// </summary>
    protected override void OnDeleting()
    {
      streamHelper.setReplikationsEintraege(
        replikationsStatus.propClass.tblKursstandortDetails,
        replikationsStatus.repStatus.geloescht, repGuid, Session);

      base.OnDeleting();
      // Builds a synthetic change so the delete audit records which key was removed, e.g.
      // PropertyName "IDtblStandortDetails", PrevValue "17", Value "<DELETED>"; the audit is
      // written immediately instead of waiting for OnSaved.
      Change ch = new Change();
      ch.PropertyName = ClassInfo.KeyProperty.Name;
      ch.PrevValue = Session.GetKeyValue(this).ToString();
      ch.Value = "<DELETED>";
      changes.Add(ch);
      UpdateAudit(Action.Delete);
    }
    /// <summary>
    /// Compares element by element, so two arrays with the same bytes count as equal even though
    /// they are different instances.
    /// </summary>
    private static bool ByteArrayCompare(byte[] a1, byte[] a2)
    {
      return System.Collections.StructuralComparisons.StructuralEqualityComparer.Equals(a1, a2);
    }
    /// <summary>
    /// Records edits only on objects already stored, since a new object has no prior state;
    /// properties whose name contains "OptimisticLock" are skipped so lock-field updates never
    /// appear as edits.
    /// </summary>
    protected override void OnChanged(string propertyName, object oldValue, object newValue)
    {
      base.OnChanged(propertyName, oldValue, newValue);
      if (Session.IsNewObject(this))
        return;
      if (propertyName.Contains("OptimisticLock")) return;

      // Values of this property are compared through their serialized bytes, so reassigning
      // content that is equal but a different instance is not logged. The first assignment from
      // null is not logged either.
      if (propertyName.Contains("languagesInformation"))
      {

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
        // All other properties are logged as text, with null written as "<NULL>": Raum changing
        // from "A1" to null gives PrevValue "A1", Value "<NULL>". A byte[] property such as
        // timetable logs as "System.Byte[]".
        Change ch = new Change();
        ch.PropertyName = propertyName;
        ch.PrevValue = oldValue == null ? "<NULL>" : oldValue.ToString();
        ch.Value = newValue == null ? "<NULL>" : newValue.ToString();
        changes.Add(ch);
      }
    }
    /// <summary>
    /// Null yields null. Otherwise the object is binary-serialized into memory, and ToArray returns
    /// exactly the bytes written; a type that is not serializable makes Serialize throw.
    /// </summary>
    byte[] ObjectToByteArray(object obj)
    {
      if (obj == null)
        return null;
      System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bf = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
      using (System.IO.MemoryStream ms = new System.IO.MemoryStream())
      {
        bf.Serialize(ms, obj);
        return ms.ToArray();
      }
    }
    /// <summary>
    /// Reads and writes members by name through XPO class metadata; the setter goes through the
    /// member's SetValue, not through the typed property.
    /// </summary>
    public object this[string propertyName]
    {
      get { return ClassInfo.GetMember(propertyName).GetValue(this); }
      set { ClassInfo.GetMember(propertyName).SetValue(this, value); }
    }




    #endregion

    #region properties

    [Key(true), DisplayName("Standortdetails")]
    public int IDtblStandortDetails
    {
      get { return fIDtblStandortDetails; }
      set { SetPropertyValue("IDtblStandortDetails", ref fIDtblStandortDetails, value); }
    }

    /// <summary>
    /// Size(-1) maps the column to unlimited-length text.
    /// </summary>
    [Size(-1), DisplayName("Merkmal 3")]
    public string Merkmal3
    {
      get { return fMerkmal3; }
      set { SetPropertyValue("Merkmal3", ref fMerkmal3, value); }
    }

    [Size(255), DisplayName("Merkmale")]
    public string Merkmale
    {
      get { return fMerkmale; }
      set { SetPropertyValue("Merkmale", ref fMerkmale, value); }
    }

    [DisplayName("Mietpreis")]
    public decimal Mietpreis
    {
      get { return fMietpreis; }
      set { SetPropertyValue("Mietpreis", ref fMietpreis, value); }
    }

    [DisplayName("Teilnehmerlimit")]
    public int TeilnehmerLimit
    {
      get { return fTeilnehmerLimit; }
      set { SetPropertyValue("TeilnehmerLimit", ref fTeilnehmerLimit, value); }
    }

    [Size(-1), DisplayName("Nutzungszeiten")]
    public string Nutzungszeiten
    {
      get { return fNutzungszeiten; }
      set { SetPropertyValue("Nutzungszeiten", ref fNutzungszeiten, value); }
    }

    [Size(50), DisplayName("Raum")]
    public string Raum
    {
      get { return fRaum; }
      set { SetPropertyValue("Raum", ref fRaum, value); }
    }

    /// <summary>
    /// This reference is separate from the tblKursstandorte association field below; the persistent
    /// aliases that follow all resolve through that field, not through this property.
    /// </summary>
    [DisplayName("Referenz zu Kursstandorte")]
    public tblKursstandorte refTotblKurstandorte
    {
      get { return frefTotblKurstandorte; }
      set { SetPropertyValue("refTotblKurstandorte", ref frefTotblKurstandorte, value); }
    }

    /// <summary>
    /// Each alias is an XPO criteria expression that EvaluateAlias computes from the current field
    /// values, so it needs no backing field.
    /// </summary>
    [PersistentAlias("[tblKursstandorte].[Standortname]"), DisplayName("Kursort Beschreibung")]
    public string KursortDescription { get { return (string)EvaluateAlias("KursortDescription"); } }

    [PersistentAlias("[tblKursstandorte].[Standort]"), DisplayName("Kursstandortname")]
    public string KursortStadtName { get { return (string)EvaluateAlias("KursortStadtName"); } }

    /// <summary>
    /// With Standort "Berlin", Standortname "Haus A" and Raum "101" this yields "Berlin - Haus A,
    /// 101"; DisplayNameKomplett uses the identical expression.
    /// </summary>
    [PersistentAlias("[tblKursstandorte].[Standort] + ' - ' + [tblKursstandorte].[Standortname] + ', ' + [Raum]"), DisplayName("Anzeigename mit Ortsname")]
    public string DisplayNameMitOrtsname { get { return (string)EvaluateAlias("DisplayNameMitOrtsname"); } }

    [PersistentAlias("[tblKursstandorte].[Standort] + ' - ' + [tblKursstandorte].[Standortname] + ', ' + [Raum]"), DisplayName("Anzeigename Komplett")] 
    public string DisplayNameKomplett {  get { return (string)EvaluateAlias("DisplayNameKomplett"); } }

    [PersistentAlias("[tblKursstandorte].[Standortname] + ', ' + [Raum]"), DisplayName("Anzeigename")] 
    public string DisplayName { get { return (string)EvaluateAlias("DisplayName"); } }

    /// <summary>
    /// The note is appended in parentheses with no leading space: "Haus A, 101(Beamer)"; a null
    /// KurzNotiz gives just "Haus A, 101".
    /// </summary>
    [PersistentAlias("[tblKursstandorte].[Standortname] + ', ' + [Raum] + iif(IsNull([KurzNotiz]),'','(' + [KurzNotiz] + ')')"), DisplayName("Location Standort Raum Notiz")]
    public string DisplayNameMitNotiz { get { return (string)EvaluateAlias("DisplayNameMitNotiz"); } }

    [PersistentAlias("[Raum] + ', ' + [tblKursstandorte].[Standortname]"), DisplayName("Anzeigename Reverse")]
    public string DisplayNameRaumStandort { get { return (string)EvaluateAlias("DisplayNameRaumStandort"); } }

    [PersistentAlias("[Raum] + ' - ' + [tblKursstandorte].[Standortname]"), DisplayName("Anzeigename umgekehrt")]
    public string DisplayNameReverse { get { return (string)EvaluateAlias("DisplayNameReverse"); } }

    [PersistentAlias("[Raum] + ', ' + [tblKursstandorte].[Standortname] + iif(IsNull([KurzNotiz]),'','(' + [KurzNotiz] + ')')"), DisplayName("Anzeigename Reverse")]
    public string DisplayNameRaumStandortMitNotiz { get { return (string)EvaluateAlias("DisplayNameRaumStandortMitNotiz"); } }

    [Size(120)]
    public string KurzNotiz
    {
      get { return kurzNotiz; }
      set { SetPropertyValue(nameof(KurzNotiz), ref kurzNotiz, value); }
    }

    /// <summary>
    /// Convert.ToInt32 turns a null alias result, such as when no course location is linked, into
    /// 0.
    /// </summary>
    [PersistentAlias("[tblKursstandorte].[KursStandortID]"), DisplayName("Kursort ID")]
    public int KursOrtID
    {
      get { return Convert.ToInt32(EvaluateAlias("KursOrtID")); }
    }


    /// <summary>
    /// Parses Nutzungszeiten as DataSet XML and returns its first table. A null text, unreadable
    /// XML or a result with no tables all end in the catch, which returns the default week.
    /// </summary>
    public DataTable getTimeSheetFromString()
    {
      DataTable dt = new DataTable();
      DataSet ds = new DataSet();

      try
      {
        StringReader stringReader = new StringReader(Nutzungszeiten);
        ds.ReadXml(stringReader);
        dt = ds.Tables[0];
      }
      catch
      {
        dt = newTimeSheet();
      }
      return dt;
    }
    /// <summary>
    /// Builds seven rows, Montag to Sonntag, each with a morning span 08:00–12:00 and an afternoon
    /// span 12:30–17:00. The time strings are converted by the DateTime columns when assigned.
    /// </summary>
    private static DataTable newTimeSheet()
    {
      DataTable dataTable = new DataTable();
      if (!dataTable.Columns.Contains("Tag"))
      {
        dataTable.Columns.Add("day", typeof(string));
        dataTable.Columns.Add("start1", typeof(DateTime));
        dataTable.Columns.Add("end1", typeof(DateTime));
        dataTable.Columns.Add("start2", typeof(DateTime));
        dataTable.Columns.Add("end2", typeof(DateTime));
      }
      dataTable.TableName = "TimeSheet";

      DataRow dataRow;
      dataRow = dataTable.NewRow();
      dataRow[0] = "Montag";
      dataRow[1] = "08:00";
      dataRow[2] = "12:00";
      dataRow[3] = "12:30";
      dataRow[4] = "17:00";
      dataTable.Rows.Add(dataRow);

      dataRow = dataTable.NewRow();
      dataRow[0] = "Dienstag";
      dataRow[1] = "08:00";
      dataRow[2] = "12:00";
      dataRow[3] = "12:30";
      dataRow[4] = "17:00";
      dataTable.Rows.Add(dataRow);

      dataRow = dataTable.NewRow();
      dataRow[0] = "Mittwoch";
      dataRow[1] = "08:00";
      dataRow[2] = "12:00";
      dataRow[3] = "12:30";
      dataRow[4] = "17:00";
      dataTable.Rows.Add(dataRow);

      dataRow = dataTable.NewRow();
      dataRow[0] = "Donnerstag";
      dataRow[1] = "08:00";
      dataRow[2] = "12:00";
      dataRow[3] = "12:30";
      dataRow[4] = "17:00";
      dataTable.Rows.Add(dataRow);

      dataRow = dataTable.NewRow();
      dataRow[0] = "Freitag";
      dataRow[1] = "08:00";
      dataRow[2] = "12:00";
      dataRow[3] = "12:30";
      dataRow[4] = "17:00";
      dataTable.Rows.Add(dataRow);

      dataRow = dataTable.NewRow();
      dataRow[0] = "Samstag";
      dataRow[1] = "08:00";
      dataRow[2] = "12:00";
      dataRow[3] = "12:30";
      dataRow[4] = "17:00";
      dataTable.Rows.Add(dataRow);

      dataRow = dataTable.NewRow();
      dataRow[0] = "Sonntag";
      dataRow[1] = "08:00";
      dataRow[2] = "12:00";
      dataRow[3] = "12:30";
      dataRow[4] = "17:00";
      dataTable.Rows.Add(dataRow);
      return dataTable;
    }


    /// <summary>
    /// Delayed loads the image only on first access. The getter returns a new scaled copy that fits
    /// 40x40 with its aspect ratio kept, while the setter stores the image unscaled.
    /// </summary>
    [DevExpress.Xpo.Delayed]
    [ValueConverter(typeof(DevExpress.Xpo.Metadata.ImageValueConverter))]
    [DisplayName("Raum Icon")]
    public Image RaumIcon
    {
      get { return resizeImage(GetDelayedPropertyValue<Image>("RaumIcon"), new Size(40, 40)); }
      set { SetDelayedPropertyValue<Image>("RaumIcon", value); }
    }

    [DisplayName("Raum Icon ByteArray")]
    [NonPersistent]
    public byte[] RaumIconByte
    {
      // Reads RaumIcon twice, and each read produces a freshly resized bitmap; RaumIconBytePng
      // below does the same.
      get { if (RaumIcon != null) return streamHelper.imageToByteArray(RaumIcon); return null; }
    }

    [DisplayName("Raum Icon Png")]
    [NonPersistent]
    public byte[] RaumIconBytePng
    {
      get { if (RaumIcon != null) return streamHelper.imageToPngByteArray(RaumIcon); return null; }
    }

    [DisplayName("Raum Farbe")]
    public int RaumFarbe
    {
      get
      {
        // Replaces 0 with -1 by writing the field directly, bypassing SetPropertyValue, so
        // OnChanged is not called and nothing is buffered for the audit.
        if (fRaumFarbe == 0) fRaumFarbe = -1;
        return fRaumFarbe;
      }
      set
      { SetPropertyValue("RaumFarbe", ref fRaumFarbe, value); }
    }


    /// <summary>
    /// Uses the smaller of the two scale ratios so both sides fit: a 200x100 image into 40x40 gives
    /// ratios 0.2 and 0.4, so 0.2 is used and the result is 40x20. Sizes are truncated to whole
    /// pixels.
    /// </summary>
    private static Image resizeImage(Image imgToResize, Size size)
    {
      if (imgToResize == null) return null;
      int sourceWidth = imgToResize.Width;
      int sourceHeight = imgToResize.Height;

      float nPercent = 0;
      float nPercentW = 0;
      float nPercentH = 0;

      nPercentW = ((float)size.Width / (float)sourceWidth);
      nPercentH = ((float)size.Height / (float)sourceHeight);
      if (nPercentH < nPercentW)
        nPercent = nPercentH;
      else
        nPercent = nPercentW;

      int destWidth = (int)(sourceWidth * nPercent);
      int destHeight = (int)(sourceHeight * nPercent);

      Bitmap b = new Bitmap(destWidth, destHeight);
      Graphics g = Graphics.FromImage(b);
      g.InterpolationMode = InterpolationMode.HighQualityBicubic;

      g.DrawImage(imgToResize, 0, 0, destWidth, destHeight);
      g.Dispose();

      return (Image)b;
    }




    [DisplayName("Raum ist nutzbar")]
    public bool Aktiv
    {
      get { return fAktiv; }
      set { SetPropertyValue("Aktiv", ref fAktiv, value); }
    }



    /// <summary>
    /// Indexed replication key, assigned in OnSaving when empty and passed to every streamHelper
    /// replication call.
    /// </summary>
    [Size(38), Indexed(), DisplayName("Guid")]
    public string repGuid
    {
      get { return _RepGuid; }
      set { SetPropertyValue(nameof(repGuid), ref _RepGuid, value); }
    }


    [DisplayName("Reihenfolge")]
    public int Reihenfolge
    {
      get { return _Reihenfolge; }
      set { SetPropertyValue(nameof(Reihenfolge), ref _Reihenfolge, value); }
    }

    #region Locationzusatzinformationen


    [DisplayName("Eintrittsgebühr pro Nutzung")]
    public decimal admissionFeePerUsage
    {
      get { return _AdmissionFeePerUsage; }
      set { SetPropertyValue("admissionFeePerUsage", ref _AdmissionFeePerUsage, value); }
    }

    /// <summary>
    /// Holds a binary-serialized CWeeklyTimeTableList; setTimeTable writes it and getWeekTimeTable
    /// reads it.
    /// </summary>
    [DisplayName("Zeitplan"), Size(-1)]
    public Byte[] timetable
    {
      get { return _Timetable; }
      set { SetPropertyValue<byte[]>(nameof(timetable), ref _Timetable, value); }
    }

    /// <summary>
    /// Reassigned with a new formatter on every use, so it carries no state from one call to the
    /// next.
    /// </summary>
    BinaryFormatter bformatter;
    /// <summary>
    /// Deserializes the stored bytes through a binder built with the target type. Null bytes, a
    /// failing deserialization or an invalid cast all return the createTimeTable defaults instead
    /// of throwing.
    /// </summary>
    public CWeeklyTimeTableList getWeekTimeTable()
    {
      if (timetable != null)
      {
        try
        {
          var setting = timetable;
          var memoryStream = new MemoryStream(setting) { Position = 0 };

          bformatter = new BinaryFormatter();
          bformatter.Binder = new StoredDataBinder(typeof(CWeeklyTimeTableList));
          var table = (CWeeklyTimeTableList)bformatter.Deserialize(memoryStream);
          memoryStream.Close();
          return table;
        }
        catch
        {
          return createTimeTable();
        }
      }
      else
      {
        return (createTimeTable());
      }

    }

    /// <summary>
    /// Returns a new list of seven WeekTimeSheet entries, Montag to Sonntag, each covering
    /// 00:01–12:00 and 12:00–23:59; it is static, so callers need no instance.
    /// </summary>
    public static CWeeklyTimeTableList createTimeTable()
    {
      CWeeklyTimeTableList b = new CWeeklyTimeTableList();
      WeekTimeSheet a;
      a = new WeekTimeSheet
      {
        day = "Montag",
        startTimeDayString = "00:01",
        startTimeAfternoonString = "12:00",
        endTimeDayString = "12:00",
        endTimeAfternoonString = "23:59"
      };
      b.Data.Add(a);
      a = new WeekTimeSheet();
      a.day = "Dienstag";
      a.startTimeDayString = "00:01";
      a.startTimeAfternoonString = "12:00";
      a.endTimeDayString = "12:00";
      a.endTimeAfternoonString = "23:59";
      b.Data.Add(a);

      a = new WeekTimeSheet();
      a.day = "Mittwoch";
      a.startTimeDayString = "00:01";
      a.startTimeAfternoonString = "12:00";
      a.endTimeDayString = "12:00";
      a.endTimeAfternoonString = "23:59";
      b.Data.Add(a);

      a = new WeekTimeSheet();
      a.day = "Donnerstag";
      a.startTimeDayString = "00:01";
      a.startTimeAfternoonString = "12:00";
      a.endTimeDayString = "12:00";
      a.endTimeAfternoonString = "23:59";
      b.Data.Add(a);

      a = new WeekTimeSheet();
      a.day = "Freitag";
      a.startTimeDayString = "00:01";
      a.startTimeAfternoonString = "12:00";
      a.endTimeDayString = "12:00";
      a.endTimeAfternoonString = "23:59";
      b.Data.Add(a);


      a = new WeekTimeSheet();
      a.day = "Samstag";
      a.startTimeDayString = "00:01";
      a.startTimeAfternoonString = "12:00";
      a.endTimeDayString = "12:00";
      a.endTimeAfternoonString = "23:59";
      b.Data.Add(a);

      a = new WeekTimeSheet();
      a.day = "Sonntag";
      a.startTimeDayString = "00:01";
      a.startTimeAfternoonString = "12:00";
      a.endTimeDayString = "12:00";
      a.endTimeAfternoonString = "23:59";
      b.Data.Add(a);


      return b;

    }



    /// <summary>
    /// Same shape as createTimeTable, but each day covers 09:00–12:00 and 12:00–17:00.
    /// </summary>
    public static CWeeklyTimeTableList createTimeTable9_17()
    {
      CWeeklyTimeTableList b = new CWeeklyTimeTableList();
      WeekTimeSheet a;
      a = new WeekTimeSheet
      {
        day = "Montag",
        startTimeDayString = "09:00",
        startTimeAfternoonString = "12:00",
        endTimeDayString = "12:00",
        endTimeAfternoonString = "17:00"
      };
      b.Data.Add(a);
      a = new WeekTimeSheet();
      a.day = "Dienstag";
      a.startTimeDayString = "09:00";
      a.startTimeAfternoonString = "12:00";
      a.endTimeDayString = "12:00";
      a.endTimeAfternoonString = "17:00";
      b.Data.Add(a);

      a = new WeekTimeSheet();
      a.day = "Mittwoch";
      a.startTimeDayString = "09:00";
      a.startTimeAfternoonString = "12:00";
      a.endTimeDayString = "12:00";
      a.endTimeAfternoonString = "17:00";
      b.Data.Add(a);

      a = new WeekTimeSheet();
      a.day = "Donnerstag";
      a.startTimeDayString = "09:00";
      a.startTimeAfternoonString = "12:00";
      a.endTimeDayString = "12:00";
      a.endTimeAfternoonString = "17:00";
      b.Data.Add(a);

      a = new WeekTimeSheet();
      a.day = "Freitag";
      a.startTimeDayString = "09:00";
      a.startTimeAfternoonString = "12:00";
      a.endTimeDayString = "12:00";
      a.endTimeAfternoonString = "17:00";
      b.Data.Add(a);


      a = new WeekTimeSheet();
      a.day = "Samstag";
      a.startTimeDayString = "09:00";
      a.startTimeAfternoonString = "12:00";
      a.endTimeDayString = "12:00";
      a.endTimeAfternoonString = "17:00";
      b.Data.Add(a);

      a = new WeekTimeSheet();
      a.day = "Sonntag";
      a.startTimeDayString = "09:00";
      a.startTimeAfternoonString = "12:00";
      a.endTimeDayString = "12:00";
      a.endTimeAfternoonString = "17:00";
      b.Data.Add(a);


      return b;

    }

    /// <summary>
    /// Serializes the list and assigns it through the timetable setter, so the change is buffered
    /// for the audit. If serialization throws, the exception is swallowed and timetable keeps its
    /// previous bytes.
    /// </summary>
    public void setTimeTable(CWeeklyTimeTableList val)
    {

      try
      {
        var ms = new MemoryStream();
        bformatter = new BinaryFormatter();
        bformatter.Serialize(ms, val);
        byte[] buffer = ms.GetBuffer();
        ms.Close();
        timetable = buffer;
      }
      catch { }

    }

    [Size(-1)]
    public string TimetableJsonText
    {
      get { return timetableJsonText; }
      set { SetPropertyValue(nameof(TimetableJsonText), ref timetableJsonText, value); }
    }

    /// <summary>
    /// Writes indented JSON through the setter; on a serializer exception the text becomes null and
    /// only the message goes to the console.
    /// </summary>
    public void SetTimetableJsonText(CWeeklyTimeTableList CWeeklyTimeTableList)
    {
      try
      {
        this.TimetableJsonText = JsonConvert.SerializeObject(CWeeklyTimeTableList, Newtonsoft.Json.Formatting.Indented);
      }
      catch (Exception ex)
      {
        this.TimetableJsonText = null;
        Console.WriteLine(ex.Message);
      }
    }


    /// <summary>
    /// Empty or null text and parse errors both return a new empty list, but the literal JSON text
    /// "null" deserializes to, and returns, null.
    /// </summary>
    public CWeeklyTimeTableList GetTimetableJsonText
    {
      get
      {
        try
        {
          if (!String.IsNullOrEmpty(this.TimetableJsonText))
          {
            return JsonConvert.DeserializeObject<CWeeklyTimeTableList>(this.TimetableJsonText);
          }
        }
        catch (Exception ex)
        {
          Console.WriteLine(ex.Message);
        }
        return new CWeeklyTimeTableList();

      }
    }

    [DisplayName("Zusätzliche Web Information")]
    public bool additionalWebInformation
    {
      get { return _AdditionalWebInformation; }
      set { SetPropertyValue("additionalWebInformation", ref _AdditionalWebInformation, value); }
    }

    [DisplayName("Zusätzlicher Web Text"), Size(-1)]
    public string additionalWebText
    {
      get { return _AdditionalWebText; }
      set { SetPropertyValue("additionalWebText", ref _AdditionalWebText, value); }
    }

    /// <summary>
    /// Kostenstelle für Veranstaltungsort ...
    /// </summary>
    [DisplayName("Kostenstelle")]
    public string CostCentre
    {
      get { return _CostCentre; }
      set
      { SetPropertyValue("CostCentre", ref _CostCentre, value); }
    }

    [DisplayName("Ist Extra markierte Örtlichkeit")]
    public bool UseAsExtraMarkedLocation
    {
      get { return useAsExtraMarkedLocation; }
      set { SetPropertyValue(nameof(UseAsExtraMarkedLocation), ref useAsExtraMarkedLocation, value); }
    }


    [Size(100)]
    public string URLRaum
    {
      get { return uRLRaum; }
      set { SetPropertyValue(nameof(URLRaum), ref uRLRaum, value); }
    }



    #endregion Location Zusatzinformationen
    #endregion
    #region Initialization

    public tblKursortDetails(Session session) : base(session) { }
    /// <summary>
    /// Uses XPO's Session.DefaultSession, so objects made this way belong to the process-wide
    /// default session.
    /// </summary>
    public tblKursortDetails() : base(Session.DefaultSession) { }
    /// <summary>
    /// Constructor form XPO uses when it supplies the class metadata explicitly.
    /// </summary>
    protected tblKursortDetails(Session session, DevExpress.Xpo.Metadata.XPClassInfo classInfo) : base(session, classInfo) { }
    /// <summary>
    /// Adds nothing to base initialization, so new objects start with default field values; repGuid
    /// is filled only on first save.
    /// </summary>
    public override void AfterConstruction()
    {
      base.AfterConstruction();


    }

    #endregion

    /// <summary>
    /// XPO persists this public field as the "StandortDetails" association; the persistent aliases
    /// above read Standort, Standortname and KursStandortID through it.
    /// </summary>
    [DisplayName("Kursstandorte")]
    [Association("StandortDetails")]
    public tblKursstandorte tblKursstandorte;
    private int fIDtblStandortDetails;
    private string fMerkmal3;
    private string fMerkmale;
    private decimal fMietpreis;
    private int fTeilnehmerLimit;
    private string fNutzungszeiten;
    private string fRaum;
    private tblKursstandorte frefTotblKurstandorte;
    private int fRaumFarbe;
    private bool fAktiv;
    private string _RepGuid;
    private int _Reihenfolge;
    private decimal _AdmissionFeePerUsage;
    private string kurzNotiz;
    private string timetableJsonText;
    private bool useAsExtraMarkedLocation;
    private byte[] _Timetable;
    private string _CostCentre;
    private string _AdditionalWebText;
    private bool _AdditionalWebInformation;
    private string uRLRaum;
  }
}
