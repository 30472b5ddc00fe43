/*
 * Extension helpers for XPO persistent objects, DevExpress grid views and participant records,
 * plus a few small shared types. Member access by name goes through GetMemberValueSafe, which
 * turns a null object, a blank name or a throwing read into a fallback value. The field-data,
 * address and contact lookups build name-to-value dictionaries on top of it. IsValidWithNeededData
 * combines those lookups against the configured validation settings. Grid helpers read row objects
 * by index and return a default instead of throwing when the row is absent or of another type.
 * Address-kind matching is ordinal and case-sensitive, and IsAdressArtMatch treats an empty kind
 * as the main address.
 */
using DevExpress.XtraGrid.Views.Base;
using DevExpress.Xpo;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using MITETOR;
using MITETOR.classes;
using DevExpress.Data;

namespace K3Daten
{
    /// <summary>
    /// Serializable pair of a field name and its filter values held as one string; the
    /// parameterless constructor lets serializers create the object before setting the properties.
    /// </summary>
    [Serializable]
    public class GalleryFilter
    {
        private string _fieldname;
        private string _filtervalues;
        public GalleryFilter() { }

        public GalleryFilter(string fieldname, string filtervalues)
        {
            FieldName = fieldname;
            FilterValues = filtervalues;
        }

        public string FieldName
        {
            get { return _fieldname; }
            set { _fieldname = value; }
        }

        public string FilterValues
        {
            get { return _filtervalues; }
            set { _filtervalues = value; }
        }
    }

    public static class K3DataRetrievalExtensions
    {
        /// <summary>
        /// Projects one column of a table in the shared legacy DataSet to strings. The projection
        /// and the sorting are deferred, so rows are read when the result is enumerated, not at
        /// call time. DBNull cells become empty strings through ToString. Sorting uses
        /// OrdinalIgnoreCase, so "abc" and "ABC" compare as equal. An enum value outside the three
        /// handled cases returns the rows unsorted, in table order.
        /// </summary>
        public static IEnumerable<string> ExtractStringsFromGlobalXml(string tableName, int columnIndex = 0, ColumnSortOrder sortOrder = ColumnSortOrder.Ascending)
        {
            var items = from dr in globaleWerte.Instance().dsLegacy.Tables[tableName].Rows.Cast<DataRow>()
                        select dr[columnIndex].ToString();

            switch (sortOrder)
            {
                case ColumnSortOrder.None:
                    return items;
                case ColumnSortOrder.Ascending:
                    return items.OrderBy(s => s, StringComparer.OrdinalIgnoreCase);
                case ColumnSortOrder.Descending:
                    return items.OrderByDescending(s => s, StringComparer.OrdinalIgnoreCase);
            }
            return items;
        }

        /// <summary>
        /// Returns true only when the member can be read, its value is of type TMember (or derives
        /// from it), and it equals comparand under the default comparer. A null member value fails
        /// the is-test, so a null comparand still yields false. A boxed int member compared with a
        /// long comparand also yields false, because no numeric conversion happens.
        /// </summary>
        public static bool MemberValueEquals<TMember>(this XPBaseObject item, string memberName, TMember comparand)
        {
            if (item == null || string.IsNullOrWhiteSpace(memberName))
            {
                return false;
            }

            object value;

            try
            {
                // Any exception thrown by the lookup is reported as not equal rather than
                // propagated to the caller.
                value = item.GetMemberValue(memberName);
            }
            catch
            {
                return false;
            }

            if (!(value is TMember))
            {
                return false;
            }

            var memberValue = (TMember)value;

            return EqualityComparer<TMember>.Default.Equals(memberValue, comparand);
        }

        /// <summary>
        /// Reads a member by name and returns fallbackValue when the object is null, the name is
        /// blank or the read throws. A member whose stored value is null still returns null. With
        /// the default fallback, a caller therefore cannot tell an empty member from an unreadable
        /// one, and IsValidWithNeededData treats both as missing.
        /// </summary>
        public static object GetMemberValueSafe(this XPBaseObject baseObject, string memberName, object fallbackValue = null)
        {
            if (baseObject == null || string.IsNullOrWhiteSpace(memberName))
            {
                return fallbackValue;
            }
            try
            {
                return baseObject.GetMemberValue(memberName);
            }
            catch (Exception)
            {
                return fallbackValue;
            }
        }
        /// <summary>
        /// Writes a member by name. True means SetMemberValue returned without an exception. False
        /// covers a null object, a blank name or any thrown exception, which is swallowed.
        /// </summary>
        public static bool SetMemberValueSafe(this XPBaseObject baseObject, string memberName, object memberValue)
        {
            if (baseObject == null || string.IsNullOrWhiteSpace(memberName))
            {
                return false;
            }
            try
            {
                baseObject.SetMemberValue(memberName, memberValue);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
        /// <summary>
        /// Lazy iterator over indexes 0 to RowCount-1 that re-reads RowCount on each step. Each row
        /// object is cast explicitly, so a row of another type throws InvalidCastException during
        /// enumeration, whereas the single-row helpers below return a default instead.
        /// </summary>
        public static IEnumerable<TRowItem> GetRowItems<TRowItem>(this ColumnView gridView)
        {
            for (var rowIndex = 0; rowIndex < gridView.RowCount; rowIndex++)
                yield return (TRowItem)gridView.GetRow(rowIndex);
        }

        /// <summary>
        /// Materializes the rows at call time, so later grid changes do not affect the returned
        /// list.
        /// </summary>
        public static List<TRowItem> GetRowItemsList<TRowItem>(this ColumnView gridView) => gridView.GetRowItems<TRowItem>().ToList();

        public static IReadOnlyList<TRowItem> GetRowItemsReadOnlyList<TRowItem>(this ColumnView gridView) => gridView.GetRowItems<TRowItem>().EnsureIReadOnlyList();



        //  GetFocusedRowItem() return the underlying data item to IList with type parameter TRowItem.
        //  It returns the default TRowItem (possibly (TRowItem)null) if the row handle is invalid
        //  (this can happen where RowCount is 0, and returned handle is GridControl.InvalidRowHandle == -2147483647). 
        //  ***** The actual worker method is used explicitly to clearly denote the default value in use.
        public static TRowItem GetFocusedRowItem<TRowItem>(this ColumnView gridView) => gridView.GetRowItem<TRowItem>(gridView.FocusedRowHandle, default(TRowItem));






        //  TryGetFocusedRowItem() takes an 'out' argument.
        //  The returned rowItem parameter is the underlying data item if successful, or default(TRowItem) if the row handle is invalid.
        public static bool TryGetFocusedRowItem<TRowItem>(this ColumnView gridView, out TRowItem rowItem) => gridView.TryGetRowItem(gridView.FocusedRowHandle, out rowItem);

        //  GetRowItem() explicitly takes rowIndex.
        //  Returns the underlying data item in the specified row to IList with type parameter TRowItem.
        //  ***** GetRowItem<TRowItem>() returns the default TRowItem (possibly (TRowItem)null) if row number is invalid.
        //  ***** This explicit version uses the argument name 'defaultIfFailed' for the default value to be returned.
        //  ***** The default value is still optional, so can be omitted, when it resolves to default(TRowItem) -- typically (TRowItem)null.
        public static TRowItem GetRowItem<TRowItem>(this ColumnView gridView, int rowIndex, TRowItem defaultIfFailed = default(TRowItem)) => gridView.RowCount > 0 && gridView.RowCount > rowIndex && gridView.GetRow(rowIndex) is TRowItem item ? item : defaultIfFailed;


        /// <summary>
        /// Succeeds when the grid has at least one row and the object for rowIndex matches
        /// TRowItem. A null row fails the pattern test, so the method returns false and sets
        /// rowItem to default. Unlike GetRowItem, only RowCount &gt; 0 is checked before GetRow is
        /// called with rowIndex.
        /// </summary>
        public static bool TryGetRowItem<TRowItem>(this ColumnView gridView, int rowIndex, out TRowItem rowItem)
        {
            if (gridView.RowCount > 0 && gridView.GetRow(rowIndex) is TRowItem item)
            {
                rowItem = item;
                return true;
            }

            rowItem = default(TRowItem);
            return false;
        }



        /// <summary>
        /// A tariff participation counts as cancelled when Expired is set, or when the booking note
        /// contains either cancellation phrase. Because &amp;&amp; binds tighter than ||, the note
        /// is only examined when Expired is false, and a null note then yields false. Contains is
        /// ordinal and case-sensitive, and the first phrase includes its leading space.
        /// </summary>
        public static bool IsStorno(this tblTarifeTeilnehmer ttt) => ttt.Expired || ttt.Buchungsvermerk != null && (ttt.Buchungsvermerk.Contains(" Kursbuchung annuliert") || ttt.Buchungsvermerk.Contains("Kursstorno"));

        /// <summary>
        /// Maps each requested member name to its value via GetMemberValueSafe, with null for
        /// unreadable members. Returns null for a null participant or a null name array.
        /// ToDictionary throws ArgumentException if the same name is requested twice.
        /// </summary>
        public static Dictionary<string, object> GetFieldData(this tblTeilnehmer teilnehmer, params string[] teilFieldNamesWanted) => teilnehmer != null ? teilFieldNamesWanted?.ToDictionary(afn => afn, afn => teilnehmer.GetMemberValueSafe(afn)) : null;
        /// <summary>
        /// Builds the same dictionary shape from the first entry of DebitorenKreditoren. Returns
        /// null when the participant is null, the collection is null or empty, or the name array is
        /// null.
        /// </summary>
        public static Dictionary<string, object> GetDebitorenKreditorenFieldData(this tblTeilnehmer teilnehmer, params string[] debtFieldNamesWanted)
        {
            if (teilnehmer != null)
            {
                var tblDebitoren = teilnehmer.DebitorenKreditoren?.FirstOrDefault();
                if (tblDebitoren != null)
                {
                    return debtFieldNamesWanted?.ToDictionary(afn => afn, afn => tblDebitoren.GetMemberValueSafe(afn));
                }
            }
            return null;
        }

        /// <summary>
        /// Single-name variant: returns null for a null participant, and otherwise whatever
        /// GetMemberValueSafe returns, which is null for a blank or unreadable name.
        /// </summary>
        public static object GetFieldData(this tblTeilnehmer teilnehmer, string teilFieldNamesWanted) => teilnehmer != null ? teilnehmer.GetMemberValueSafe(teilFieldNamesWanted) : null;

        /// <summary>
        /// A contact entry qualifies only when both its method name and its content are non-blank.
        /// A null or empty query matches any method; otherwise the method name must equal the query
        /// ordinally, so "Email" does not match "email".
        /// </summary>
        public static bool HasKontaktMethode(this tblContactDetails contactDetails, string queriedKontaktMethodeName = null) => contactDetails != null
                        && !string.IsNullOrWhiteSpace(contactDetails?.methodName)
                        && !string.IsNullOrWhiteSpace(contactDetails.itemContent)
                        && (string.IsNullOrEmpty(queriedKontaktMethodeName) || string.CompareOrdinal(queriedKontaktMethodeName, contactDetails.methodName) == 0);

        /// <summary>
        /// Returns itemContent only when the query is non-empty, equals methodName ordinally, and
        /// the content is non-blank; otherwise it returns notFoundValue. Unlike HasKontaktMethode,
        /// an empty query never matches here.
        /// </summary>
        public static string GetKontaktMethodeValue(this tblContactDetails contactDetails, string queriedKontaktMethodeName, string notFoundValue = "") => contactDetails != null && !string.IsNullOrEmpty(queriedKontaktMethodeName) && string.CompareOrdinal(queriedKontaktMethodeName, contactDetails.methodName) == 0 && !string.IsNullOrWhiteSpace(contactDetails.itemContent) ? contactDetails.itemContent : notFoundValue;

        /// <summary>
        /// True when any non-null contact entry of the participant passes the single-entry check; a
        /// null participant or a null contact collection gives false.
        /// </summary>
        public static bool HasKontaktMethode(this tblTeilnehmer teilnehmer, string queriedKontaktMethodeName = null)
        {
            return teilnehmer != null && (teilnehmer.TeilnehmerKontaktDetails?.Any(cd => cd?.HasKontaktMethode(queriedKontaktMethodeName) ?? false) ?? false);
        }

        /// <summary>
        /// Returns the content of the first qualifying contact entry. The query is passed on to
        /// HasKontaktMethode, so a null query here matches any complete entry and yields the first
        /// contact's content, which the single-entry GetKontaktMethodeValue would not do.
        /// </summary>
        public static string GetKontaktMethodeValue(this tblTeilnehmer teilnehmer, string queriedKontaktMethodeName, string notFoundValue = "")
        {
            return teilnehmer?.TeilnehmerKontaktDetails?.FirstOrDefault(cd => cd?.HasKontaktMethode(queriedKontaktMethodeName) ?? false)?.itemContent ?? notFoundValue;
        }

        /// <summary>
        /// An address qualifies when its Adressart is non-empty and, if a kind is queried, matches
        /// it through IsAdressArtMatch. With no query, any address that has a kind qualifies. The
        /// empty-kind rule of IsAdressArtMatch never applies here, because an empty Adressart is
        /// rejected first.
        /// </summary>
        public static bool HasAdressArt(this tblAdresse adresse, string queriedAdressArt = null) => adresse != null && !string.IsNullOrEmpty(adresse.Adressart)
            && (!string.IsNullOrEmpty(queriedAdressArt) ? (adresse.Adressart is string adressart && adressart.IsAdressArtMatch(queriedAdressArt)) : true);

        /// <summary>
        /// Returns the requested fields only when this address matches queriedAdressArt through
        /// IsAdressArtMatch, and null otherwise. Unlike HasAdressArt, a null query never matches a
        /// non-empty kind. An Adressart of "" does match a query equal to HauptAdressArtText.
        /// </summary>
        public static Dictionary<string, object> GetAdressData(this tblAdresse adresse, string queriedAdressArt, params string[] adressFieldNamesWanted) => adresse != null && adresse.Adressart is string adressart && adressart.IsAdressArtMatch(queriedAdressArt) ? adressFieldNamesWanted?.ToDictionary(afn => afn, afn => adresse.GetMemberValueSafe(afn)) : null;

        /// <summary>
        /// True when any non-null address of the participant passes HasAdressArt; a null address
        /// collection gives false.
        /// </summary>
        public static bool HasAdressArt(this tblTeilnehmer teilnehmer, string queriedAdressArt = null) => teilnehmer.TeilnehmerAdresse?.Any(cd => cd?.HasAdressArt(queriedAdressArt) ?? false) ?? false;

        /// <summary>
        /// Takes the first address accepted by HasAdressArt and builds the field dictionary from
        /// it, so a null query picks the first address that has any kind. Returns null when no
        /// address qualifies.
        /// </summary>
        public static Dictionary<string, object> GetAdressData(this tblTeilnehmer teilnehmer, string queriedAdressArt, params string[] adressFieldNamesWanted)
        {
            var adresse = teilnehmer.TeilnehmerAdresse?.FirstOrDefault(aa => aa?.HasAdressArt(queriedAdressArt) ?? false);
            return adresse != null ? adressFieldNamesWanted?.ToDictionary(afn => afn, afn => adresse.GetMemberValueSafe(afn)) : null;
        }

        /// <summary>
        /// Tries each requested kind in order and stops at the first kind for which the participant
        /// has an address. For kinds [Büroadresse, Hauptadresse], an office address therefore wins
        /// even if a main address exists. If nothing matched and the flag is set, a null kind
        /// selects the first address that has any kind.
        /// </summary>
        public static Dictionary<string, object> GetPriorityAdressData(this tblTeilnehmer teilnehmer, IEnumerable<string> queriedAdressArten, bool getFirstAvailableIfSpecifiedFailed, params string[] adressFieldNamesWanted)
        {
            Dictionary<string, object> foundAdresse = null;

            foreach (var adressArt in queriedAdressArten)
            {
                foundAdresse = teilnehmer.GetAdressData(adressArt, adressFieldNamesWanted);

                if (foundAdresse != null)
                    break;
            }

            //  *** To fall back to 1st available if no adresse of desired types is available:
            foundAdresse = foundAdresse ?? (getFirstAvailableIfSpecifiedFailed ? teilnehmer.GetAdressData((string)null, adressFieldNamesWanted) : null);

            return foundAdresse;
        }

        /// <summary>
        /// The found field values become the format arguments {0}, {1}, and so on. A null value
        /// prints as empty, and Trim then strips the leftover spaces at the ends: "{0} {1}" with a
        /// null first value and "Berlin" gives " Berlin", which is returned as "Berlin". A
        /// placeholder beyond the number of fields throws FormatException. Returns "" for a blank
        /// format or a missing address.
        /// </summary>
        public static string GetAdressDataFormatted(this tblTeilnehmer teilnehmer, string queriedAdressArt, string formatString, params string[] adressFieldNamesWanted)
        {
            if (string.IsNullOrWhiteSpace(formatString)) return "";
            var adressData = teilnehmer.GetAdressData(queriedAdressArt, adressFieldNamesWanted);
            if (adressData == null) return "";
            return string.Format(formatString, adressData.Values.ToArray()).Trim();
        }

        /// <summary>
        /// Same formatting over GetPriorityAdressData. It returns null instead of "" for a blank
        /// format or when no address was found, so callers of the two formatters must handle the
        /// empty outcome differently.
        /// </summary>
        public static string GetPriorityAdressDataFormatted(this tblTeilnehmer teilnehmer, IEnumerable<string> queriedAdressArten, bool getFirstAvailableIfSpecifiedFailed, string formatString, params string[] adressFieldNamesWanted)
        {
            if (string.IsNullOrWhiteSpace(formatString)) return null;
            var adressData = teilnehmer.GetPriorityAdressData(queriedAdressArten, getFirstAvailableIfSpecifiedFailed, adressFieldNamesWanted);
            if (adressData == null) return null;
            return string.Format(formatString, adressData.Values.ToArray()).Trim();
        }
        /// <summary>
        /// &amp;&amp; binds tighter than ||: a non-empty kind must equal the comparand ordinally,
        /// while a null or empty kind matches only the main-address text. For example,
        /// ("Büroadresse", "Büroadresse") is true, (null, "Hauptadresse") is true, and
        /// ("Hauptadresse", null) is false.
        /// </summary>
        public static bool IsAdressArtMatch(this string adressArt, string adressArtToCompare) => !string.IsNullOrEmpty(adressArt) && adressArt.Equals(adressArtToCompare, StringComparison.Ordinal) || (string.IsNullOrEmpty(adressArt) && string.CompareOrdinal(adressArtToCompare, KnownLiterals.HauptAdressArtText) == 0);

        /// <summary>
        /// Checks the participant against each configured validation setting in order and returns
        /// false at the first one that fails. With no settings, or with only settings of the
        /// Teilnehmer kind, it returns true. Setting kinds not listed in the switch are passed
        /// over.
        /// </summary>
        public static bool IsValidWithNeededData(this tblTeilnehmer teilnehmer)
        {
            if (publicProperties.Instance().PropertiesClass.UserDataToValidate.Count > 0)
            {
                bool result = true;
                foreach (var setting in publicProperties.Instance().PropertiesClass.UserDataToValidate)
                {
                    switch (setting.TableTocheck)
                    {
                        case KursOrganizer.BaseValidationForParticipantsData.tblNameToCheck.Teilnehmer:
                            result = true;
                            break;
                        case KursOrganizer.BaseValidationForParticipantsData.tblNameToCheck.tblAdress:
                            // Field names arrive as one semicolon-separated string. An empty
                            // piece, for example from a trailing ';', becomes a blank name whose
                            // value is null, and that null fails the check.
                            var fieldsToValidate = setting.FieldToValidate.Split(new char[] { ';' });
                            // Only the main address is checked; the literal equals
                            // KnownLiterals.HauptAdressArtText. A null value for any field,
                            // whether unset or unreadable, fails validation, and so does having no
                            // main address at all.
                            var rt = teilnehmer.GetAdressData("Hauptadresse", fieldsToValidate);

                            if (rt != null)
                            {
                                foreach (var item in rt)
                                {
                                    if (item.Value == null)
                                    {
                                        return false;
                                    }
                                }
                            }
                            else
                            {
                                return false;
                            }
                                
                            break;
                        case KursOrganizer.BaseValidationForParticipantsData.tblNameToCheck.Kontakte:
                            // The first complete contact entry for the method TermToCheck must
                            // have content. When TermValueToCheck is set, that content must also
                            // equal it exactly (ordinal, case-sensitive). A blank TermToCheck
                            // accepts the first contact of any method.
                            var rtContacts = teilnehmer.GetKontaktMethodeValue(setting.TermToCheck, String.Empty);
                            if (!String.IsNullOrEmpty(rtContacts))
                            {
                                if (!String.IsNullOrEmpty(setting.TermValueToCheck))
                                {
                                    if (rtContacts == setting.TermValueToCheck)
                                        result = true;
                                    else
                                        return false;
                                }
                                else
                                    result = true;
                            }
                            else
                            {
                                return false;
                            }
                            break;
                        case KursOrganizer.BaseValidationForParticipantsData.tblNameToCheck.Teilnehmer_Felder:
                            var fieldsToValidateTeilnehmer = setting.FieldToValidate.Split(new char[] { ';' });
                            // Applies the same rule, where null means missing, to the
                            // participant's own members.
                            var rt2 = teilnehmer.GetFieldData(fieldsToValidateTeilnehmer);
                            if (rt2 != null)

                            {
                                foreach (var item in rt2)
                                {
                                    if (item.Value == null)
                                    {
                                        return false;
                                    }
                                }
                            }
                            else
                            {
                                return false;
                            }
                            break;
                        case KursOrganizer.BaseValidationForParticipantsData.tblNameToCheck.DebKreitoren:
                            var fieldsToValidateDebKredit = setting.FieldToValidate.Split(new char[] { ';' });
                            // Checks the first DebitorenKreditoren entry; a participant without
                            // one fails validation.
                            var rt3 = teilnehmer.GetDebitorenKreditorenFieldData(fieldsToValidateDebKredit);
                            if (rt3 != null)

                            {
                                foreach (var item in rt3)
                                {
                                    if (item.Value == null)
                                    {
                                        return false;
                                    }
                                }
                            }
                            else
                            {
                                return false;
                            }
                            break;
                    }

                }
                return result;
            }
            else
                return true;
        }

        /// <summary>
        /// Keys every row with getKey and maps it with getRow. ToDictionary throws
        /// ArgumentException on a duplicate key and ArgumentNullException on a null key, so the
        /// keys must be unique and non-null.
        /// </summary>
        public static Dictionary<TKey, TRow> TableToDictionary<TKey, TRow>(
            this DataTable table,
            Func<DataRow, TKey> getKey,
            Func<DataRow, TRow> getRow)
        {
            return table.Rows.OfType<DataRow>().ToDictionary(getKey, getRow);
        }
    }

    /// <summary>
    /// Process-wide static slots for IObserver instances, so separate parts of the UI can reach the
    /// same registered observers. The two lists start empty, and the single fields start as null.
    /// </summary>
    public static class ObserverPatternStore
    {
        public static IObserver ParticipantsUserControl;
        public static IObserver CalendarUserControl;
        public static IObserver EmailUserControl;
        public static IObserver ProjectsP3Form;
        public static IObserver P3MainForm;
        public static List<IObserver> AddTimeObserverList = new List<IObserver>();
        public static List<IObserver> ProjectsNoteObserverList = new List<IObserver>();
    }

    /// <summary>
    /// Shared string constants. HauptAdressArtText is the kind that an empty Adressart stands for
    /// in IsAdressArtMatch.
    /// </summary>
    public static class KnownLiterals
    {
        /// <summary>
        /// Ready-made list of address member names, usable as the params field names of the address
        /// lookups.
        /// </summary>
        public static readonly string[] DefaultKnownAddressFieldNames = { "Landeskennzeichen", "PLZ", "Ort", "Strasse", "Hausnummer", "ZusatzInfo" };

        public const string HauptAdressArtText = "Hauptadresse";
        public const string BueroAdressArtText = "Büroadresse";
        public const string HauptAdressArtKuerzel = "HA";
        public const string BueroAdressArtKuerzel = "BA";
    }
}
