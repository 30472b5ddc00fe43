using System.Collections.Generic;
using System.Dynamic;
using MITETOR;
using K3.Common;

namespace K3Daten.Data.ContactAddressSelection;

/// <summary>
/// IContactAddressFactory legt die genauen Vorgaben fest, 1. wie eine Datenquelle erzeugt wird, 2. wie deren Daten abgerufen werden und 3. wie alle im Zusammenhang stehende Objekten vonstatten laufen sollten.
/// Die generischen Klassen, die darauf rekurrieren, sind in der Datei ContactAddressSelection.cs im Assembly K3DatenUI üntergebracht.
/// </summary>
public interface IContactAddressFactory
{
    /// <summary>
    /// Full set of records before any filter is applied.
    /// </summary>
    IReadOnlyList<IParticipantBookingRelation> OriginalContactSelectionRecords { get; }

    IEnumerable<tblTeilnehmer> GetCurrentlyFilteredParticipants();

    bool HasErrors { get; }

    /// <summary>
    /// Builds one dynamic row per filtered record, with columns taken from both export
    /// configurations.
    /// </summary>
    IReadOnlyList<ExpandoObject> CreateExpandoDataSource(
        IReadOnlyList<IParticipantBookingRelation> filteredRecords,
        IEnumerable<TeilnehmerExportConfiguration> teilnehmerExportConfigurations,
        IEnumerable<AdressExportConfiguration> adressExportConfigurations
    );

    /// <summary>
    /// Returns false when no record passes the filter; filteredRecords is still assigned, as any
    /// out parameter must be.
    /// </summary>
    bool CheckHasRecords(
        IEnumerable<TeilnehmerExportConfiguration> teilnehmerExportConfigurations,
        out IReadOnlyList<IParticipantBookingRelation> filteredRecords
    );

    void PrepareDataGridView(DevExpress.XtraGrid.Views.Grid.GridView gridView);

    /// <summary>
    /// Returns true and a message when closing now should be warned about.
    /// </summary>
    bool TryGetCloseWarning(out string warning);

    void AskUserForAdditionalMailingOptionsBeforeQuit();

    void ClearFilterData();
}

/// <summary>
/// IParticipantBookingRelation legt die genauen Vorgaben für die verschiedenen Buchungsarten fest, die in der Datenstruktur
/// vorkommen. Trotz verschiedener Implementierungen, ist die Transparenz für die Verwendung vorhanden.
/// Warum Interface?: Weil es viele verschiedene Konstellation lösen kann und i.d.R. zur Klassendesign aus SOLID Prinzip passt.
/// </summary>
public interface IParticipantBookingRelation
{
    /// <summary>
    /// allowCompoundKinds lets a combined kind such as TeilnehmerAndBesteller count as a match for
    /// one of its parts.
    /// </summary>
    bool HasParticipantOfKind(TeilnehmerArt participantKind, bool allowCompoundKinds = false);

    bool HasParticipant();

    bool HasInvoiceRecipient();

    bool HasReferenceParticipant();

    bool HasBookingRecord();

    bool HasCourse();

    tblTeilnehmer GetParticipant();

    tblTeilnehmer GetInvoiceRecipient();

    tblTeilnehmer GetReferenceParticipant();

    tblTeilnehmer GetParticipantOfKind(TeilnehmerArt participantKind);

    IEnumerable<tblTeilnehmer> GetParticipants();

    /// <summary>
    /// Use TryGetParticipantIdOfKind when the kind may be absent from the booking.
    /// </summary>
    int GetParticipantIdOfKind(TeilnehmerArt participantKind);

    bool TryGetParticipantIdOfKind(TeilnehmerArt participantKind, out int participantId);

    /// <summary>
    /// Collects the ids of the kinds flagged in bookingIdKinds, which can be combined as bit values
    /// 1, 2, 4 and 8.
    /// </summary>
    IIdSet GetIdSet(BookingIdKinds bookingIdKinds);

    tblTarifeTeilnehmer GetBookingRecord();

    tblKursTimelineMainEntry GetCourse();
}

/// <summary>
/// TeilnehmerArt repräsentiert die beiden anderen wichtigen Beteiligten einer Buchung, nämlich einen
/// Bestellers und eine Referenz, die Teilnehmer für die Kommunikation bedeuten.
/// </summary>
public enum TeilnehmerArt
{
    None = 0,

    /// <summary>
    /// Teilnehmer, der dich aneignet die Lehrinhalten
    /// zuzuführen
    /// </summary>
    [DevExpress.Xpo.DisplayName("Teilnehmer")]
    [LocalizedEnumDescription("Teilnehmer")]
    Teilnehmer = 1,

    /// <summary>
    /// Buchender Partner, der die Rechnung begleicht.
    /// </summary>
    [DevExpress.Xpo.DisplayName("RE-Empfänger")]
    [LocalizedEnumDescription("Besteller")]
    Besteller = 2,

    /// <summary>
    /// Referenzteilnehmer, der sich für die Rückmeldung
    /// des Teilnehmers zuständig erklätr
    /// </summary>
    [DevExpress.Xpo.DisplayName("Referenz")]
    [LocalizedEnumDescription("Referenz")]
    Referenz = 4,

    /// <summary>
    /// Teilnehmer und KundeTeilnehmer fallen zusammen (häufig)
    /// </summary>
    [DevExpress.Xpo.DisplayName("Teilnehmer und RE-Empfänger")]
    [LocalizedEnumDescription("Teilnehmer und Besteller")]
    TeilnehmerAndBesteller = 259, // 1 + 2 + 256,

    /// <summary>
    /// TeilnehmerAndReferenz
    /// </summary>
    [DevExpress.Xpo.DisplayName("Teilnehmer und Referenz")]
    [LocalizedEnumDescription("Teilnehmer und Referenz")]
    TeilnehmerAndReferenz = 261, //1 + 4 + 256

    /// <summary>
    /// Person oder Firma
    /// </summary>
    TeilnehmerOrFirma = 256,

    Referenzteilnehmer = Referenz
}

/// <summary>
/// Stellt die für den Export verfügbaren Felder zur Verfügung, die zur Bildung des Adressdatensatz
/// verwendet werden können.
/// </summary>
public enum BookingIdKinds
{
    /// <summary>
    /// Identifiziert die Eigenschaft als Teilnehmer
    /// </summary>
    [LocalizedEnumDescription("Teilnehmer")]
    Teilnehmer = 1,

    /// <summary>
    /// Identifiziert die Eigenschaft als Besteller (RE-Empfänger)
    /// </summary>
    [LocalizedEnumDescription("Besteller")]
    Besteller = 2,

    /// <summary>
    /// Identifiziert die Eigenschaft als Referenz
    /// </summary>
    [LocalizedEnumDescription("Referenz")]
    Referenz = 4,

    /// <summary>
    /// Identifiziert die Eigenschaft als Teilnahme-Datensatz
    /// </summary>
    [LocalizedEnumDescription("Booking")]
    Booking = 8,

    None = 0,
    TeilnehmerAndBesteller = Teilnehmer | Besteller,
    TeilnehmerAndReferenz = Teilnehmer | Referenz,
    AllParticipants = Teilnehmer | Besteller | Referenz,
    All = AllParticipants | Booking
}
