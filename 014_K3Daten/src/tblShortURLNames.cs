/*
 * XPO persistent object that stores a URL together with a short name and English, French and
 * Italian variants, plus an integer CRLevel. New instances get their UID in AfterConstruction from
 * a generated guid string.
 */
using DevExpress.Xpo;

using System;

namespace K3Daten
{
  public class tblShortURLNames : XPCustomObject
  {
    #region indexer
    /// <summary>
    /// Reads and writes persistent members by name through XPO class metadata, so callers can
    /// address columns by string.
    /// </summary>
    public object this[string propertyName]
    {
      get { return ClassInfo.GetMember(propertyName).GetValue(this); }
      set { ClassInfo.GetMember(propertyName).SetValue(this, value); }
    }
    #endregion

    #region Properties

    Guid uID;

    [Key(true)]
    public Guid UID
    {
      get { return uID; }
      set { SetPropertyValue<Guid>(nameof(UID), ref uID, value); }

    }
    string url = string.Empty;

    /// <summary>
    /// Size(-1) maps the column to unlimited text length; the same applies to every name column
    /// below.
    /// </summary>
    [Size(-1)]
    public string URL
    {
      get { return url; }
      set { SetPropertyValue<string>(nameof(URL), ref url, value); }
    }
    string shortName = string.Empty;

    [Size(-1)]
    public string ShortName
    {
      get { return shortName; }
      set { SetPropertyValue<string>(nameof(ShortName), ref shortName, value); }
    }

    string shortNameEN = string.Empty;

    [Size(-1)]
    public string ShortNameEN
    {
      get { return shortNameEN; }
      set { SetPropertyValue<string>(nameof(ShortNameEN), ref shortNameEN, value); }
    }

    string shortNameFR = string.Empty;

    [Size(-1)]
    public string ShortNameFR
    {
      get { return shortNameFR; }
      set { SetPropertyValue<string>(nameof(ShortNameFR), ref shortNameFR, value); }
    }

    string shortNameIT = string.Empty;

    [Size(-1)]
    public string ShortNameIT
    {
      get { return shortNameIT; }
      set { SetPropertyValue<string>(nameof(ShortNameIT), ref shortNameIT, value); }
    }

    int crLevel = 0;

    public int CRLevel
    {
      get { return crLevel; }
      set { SetPropertyValue<int>(nameof(CRLevel), ref crLevel, value); }
    }

    #endregion

    #region CTOR
    public tblShortURLNames(Session session) : base(session)
    {
    }
    /// <summary>
    /// Parameterless constructor binds the object to XPO's default session.
    /// </summary>
    public tblShortURLNames() : base(Session.DefaultSession)
    {
    }
    public override void AfterConstruction()
    {
      base.AfterConstruction();
      // AfterConstruction runs for newly created objects, not for ones loaded from the database,
      // so stored keys are kept. Guid.Parse throws a FormatException if the helper returns a
      // string that is not a guid.
      UID = Guid.Parse(streamHelper.getGuid());
    }
    #endregion

  }
}
