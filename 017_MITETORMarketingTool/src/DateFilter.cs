using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraLayout;
using K3Daten;

namespace MITETOR.MarketingTool
{
  /// <summary>
  /// Provides the UI for entering parameters on how to filter marketing objects (or contacts) by their date.
  /// </summary>
  /// <remarks>
  /// <list type="bullet">
  ///   <item>
  ///     <term><see cref="MITETOR.MarketingTool.DateFilter.DateFilterPurpose.Bookings"/></term>
  ///     <description>With this value, all labels of the user interface and bindings are applied regarding marketing datasource contacts.</description>
  ///   </item>
  ///   <item>
  ///     <term><see cref="MITETOR.MarketingTool.DateFilter.DateFilterPurpose.Participations"/></term>
  ///     <description>With this valie, all labels of the user interface and bindings are applied regarding seminars (participations).</description>
  ///   </item>
  /// </list>
  /// </remarks>
  [ToolboxItem(true)]
  [DesignTimeVisible(true)]
  public partial class DateFilter : XtraUserControl {
    /// <summary>
    /// Declares the possible values for the <see cref="DateFilter"/>'s purpose.
    /// </summary>
    /// <remarks>
    /// See the remarks for <see cref="DateFilter"/> and look up further details for the individual options.
    /// </remarks>
    public enum DateFilterPurpose {
      /// <summary>
      /// Declares that the <see cref="DateFilter"/> should act on behalf of bookings, i.e. contacts of a marketing datasource.
      /// </summary>
      /// <remarks>
      /// Labels are defined as follows:
      /// <list type="bullet">
      ///   <item>The filter types are "Keine Buchungen", "Zurückliegende Buchungen" and "Buchungs-Zeitraum".</item>
      ///   <item>Fixed date/day.</item>
      ///   <item>Day number.</item>
      /// </list>
      /// Using the <see cref="DateFilter.DateFilterContents"/> property you can access the generated parameters object.
      /// </remarks>
      Bookings,
      /// <summary>
      /// Declares that the <see cref="DateFilter"/> should act on behalf of participations.
      /// </summary>
      /// <remarks>
      /// Labels are defined as follows:
      /// <list type="bullet">
      ///   <item>The filter types are "Keine Teilnahmen", "Zurückliegende Teilnahmen" and "Teilnahme-Zeitraum".</item>
      ///   <item>Fixed date/day.</item>
      ///   <item>Day number.</item>
      /// </list>
      /// Using the <see cref="DateFilter.DateFilterContents"/> property you can access the generated parameters object.
      /// </remarks>
      Participations,
    }

    /// <summary>
    /// True means a CheckedChanged on a filter box may uncheck the other two filter boxes.
    /// </summary>
    private bool _handleOtherCheckEditsChanges; // Used to disable automatic act of updating all other checkedEdits when one gets activated.

    private LayoutControl layoutControl1;
    private LayoutControlGroup layoutControlGroup1;
    private DateEdit dateEditNoBooking;
    private SpinEdit spinEditNoBooking;
    private CheckEdit checkEditNoBookingsUseFixedDate;
    private LayoutControlGroup layoutControlGroupNoBooking;
    private LayoutControlItem layoutControlItem1;
    private LayoutControlItem layoutControlItem2;
    private LayoutControlItem layoutControlItem3;
    private LayoutControlItem layoutControlItem4;
    private LayoutControlItem layoutControlItem5;
    private LayoutControlItem layoutControlItem6;
    private LayoutControlGroup layoutControlGroupBooking;
    private LayoutControlGroup layoutControlGroupBookingDateRange;
    private LayoutControlItem layoutControlItem7;
    private LayoutControlItem layoutControlItem8;
    private DateEdit dateEditBooking;
    private SpinEdit spinEditBooking;
    private CheckEdit checkEditBookingsUseFixedDate;
    private DateEdit dateEditBookingRangeFrom;
    private DateEdit dateEditBookingRangeTo;
    private CheckEdit checkEditNoBookingsUseFilter;
    private LayoutControlItem layoutControlItem9;
    private CheckEdit checkEditBookingsUseFilter;
    private LayoutControlItem layoutControlItem10;
    private CheckEdit checkEditBookingRangeUseFilter;
    private LayoutControlItem layoutControlItem11;
    /// <summary>
    /// Provides the parameters as entered in the UI, using <see cref="DevExpress.XtraEditors.CheckEdit"/> <see cref="DevExpress.XtraEditors.DateEdit"/> and <see cref="DevExpress.XtraEditors.SpinEdit"/> controls.
    /// </summary>
    public DateFilterContents DateFilterContents { get; private set; } = new DateFilterContents();

    #region *** Constructor ***
    /// <summary>
    /// Initializes the control bindings as well as the UI.
    /// </summary>
    public DateFilter() {
      InitializeComponent();

      this.LocalizeNow();

      // The flag is set only after InitializeComponent. CheckedChanged events raised while the
      // designer sets defaults therefore do not uncheck sibling boxes.
      _handleOtherCheckEditsChanges = true;

      applyPurpose();
    } // public DateFilter
    #endregion

    #region *** Properties ***

    #region *** Purpose ***
    private DateFilterPurpose _purpose = DateFilterPurpose.Bookings;
    /// <summary>
    /// Used to inform the object about whether it acts on behalf of bookings or participations.
    /// </summary>
    /// <value>
    /// See the <i>Remarks</i>-section for details.
    /// </value>
    /// <remarks>
    /// <list type="bullet">
    ///   <item>
    ///     <term><see cref="MITETOR.MarketingTool.DateFilter.DateFilterPurpose.Bookings"/></term>
    ///     <description>With this value, all labels of the user interface and bindings are applied regarding contacts.</description>
    ///   </item>
    ///   <item>
    ///     <term><see cref="MITETOR.MarketingTool.DateFilter.DateFilterPurpose.Participations"/></term>
    ///     <description>With this valie, all labels of the user interface and bindings are applied regarding participations.</description>
    ///   </item>
    /// </list>
    /// </remarks>
    public DateFilterPurpose Purpose {
      set {
        // Assigning the current value does nothing. This is why the constructor calls applyPurpose
        // itself for the default Bookings purpose.
        if (_purpose != value) {
          _purpose = value;

          applyPurpose();
        } // if (_purpose != value)
      } // set
      get { return _purpose; }
    } // public Purpose
    #endregion

    #endregion

    #region *** Methods ***
    #region *** BindData ***
    /// <summary>
    /// Applies the properties within the provided <see cref="DateFilterContents"/> object to their matching controls.
    /// </summary>
    /// <param name="dateFilterContents">See <see cref="DateFilterContents"/> and its' properties for details.</param>
    public void BindData(DateFilterContents dateFilterContents) {
      // A null argument is replaced by an empty instance. Otherwise the caller's object is kept by
      // reference, and SaveData later writes into that same object.
      DateFilterContents = dateFilterContents ?? new DateFilterContents();

      checkEditNoBookingsUseFilter.Checked = DateFilterContents.NoBookingActive;
      checkEditNoBookingsUseFixedDate.Checked = DateFilterContents.NoBookingUseFixedDate;
      // A null date becomes DateTime.MinValue in the editor. SaveData writes that back as a value,
      // so a null never survives a bind and save round trip.
      dateEditNoBooking.DateTime = DateFilterContents.NoBookingDateValue ?? default(DateTime);
      spinEditNoBooking.Value = Convert.ToDecimal(DateFilterContents.NoBookingDays);

      checkEditBookingsUseFilter.Checked = DateFilterContents.BookingActive;
      checkEditBookingsUseFixedDate.Checked = DateFilterContents.BookingUseFixedDate;
      dateEditBooking.DateTime = DateFilterContents.BookingDateValue ?? default(DateTime);
      spinEditBooking.Value = Convert.ToDecimal(DateFilterContents.BookingDays);

      checkEditBookingRangeUseFilter.Checked = DateFilterContents.BookingRangeActive;
      dateEditBookingRangeFrom.DateTime = DateFilterContents.BookingRangeDateValueFrom;
      dateEditBookingRangeTo.DateTime = DateFilterContents.BookingRangeDateValueTo;

      // Setting Checked above raises no event when the value is unchanged, so these calls always
      // sync the enabled state of the dependent editors. If the contents mark several filters
      // active, the boxes processed later uncheck the earlier ones, so the date range wins over
      // past bookings, which wins over no bookings.
      OnSelectDateFilterMode(checkEditNoBookingsUseFilter, EventArgs.Empty);
      OnSelectDateFilterMode(checkEditBookingsUseFilter, EventArgs.Empty);
      OnSelectDateFilterMode(checkEditBookingRangeUseFilter, EventArgs.Empty);
    } // public BindData
    #endregion

    #region *** SaveData ***
    /// <summary>
    /// Re-applies the <see cref="DateFilter.DateFilterContents"/> object to reflect all the values as they are in the controls.
    /// </summary>
    /// <remarks>
    /// <b>Note:</b> Invoke this method before using the <see cref="DateFilter.DateFilterContents"/> object in order
    /// to ensure all its' values are up to date with the current control values.
    /// </remarks>
    public void SaveData() {
      // Reset runs first so that any member not set below falls back to its reset value, not a
      // stale one.
      DateFilterContents.Reset();

      DateFilterContents.NoBookingActive = checkEditNoBookingsUseFilter.Checked;
      DateFilterContents.NoBookingUseFixedDate = checkEditNoBookingsUseFixedDate.Checked;
      // .Date drops the time part. For example, 2020-03-05 14:30 is stored as 2020-03-05 00:00.
      DateFilterContents.NoBookingDateValue = dateEditNoBooking.DateTime.Date;
      // The spin editor is integer-only (IsFloatValue false, mask N00), so this conversion does
      // not lose a fraction.
      DateFilterContents.NoBookingDays = Convert.ToInt32(spinEditNoBooking.Value);

      DateFilterContents.BookingActive = checkEditBookingsUseFilter.Checked;
      DateFilterContents.BookingUseFixedDate = checkEditBookingsUseFixedDate.Checked;
      DateFilterContents.BookingDateValue = dateEditBooking.DateTime.Date;
      DateFilterContents.BookingDays = Convert.ToInt32(spinEditBooking.Value);

      DateFilterContents.BookingRangeActive = checkEditBookingRangeUseFilter.Checked;
      DateFilterContents.BookingRangeDateValueFrom = dateEditBookingRangeFrom.DateTime.Date;
      DateFilterContents.BookingRangeDateValueTo = dateEditBookingRangeTo.DateTime.Date;
    } // public SaveData
    #endregion

    #region *** applyPurpose ***
    /// <summary>
    /// Applies the correct labels to the ui, depending on the currently selected <see cref="Purpose" />.
    /// </summary>
    private void applyPurpose() {
      string description;
      string descriptionSingular;
      switch (Purpose) {
        case DateFilterPurpose.Bookings:
          description = "Buchungen";
          descriptionSingular = "Buchungs";
          break;
        case DateFilterPurpose.Participations:
          description = "Teilnahmen";
          descriptionSingular = "Teilnahme";
          break;
        default:
          // Reached only for an enum value cast from an undefined integer.
          throw new ArgumentOutOfRangeException("Purpose", Purpose, String.Format("Erwartet: {0:G} oder {1:G}", DateFilterPurpose.Bookings, DateFilterPurpose.Participations));
      } // switch (Purpose)

      // Captions are rebuilt from the purpose words, replacing the fixed Bookings texts set in the
      // designer.
      layoutControlGroupNoBooking.Text = $"Keine {description}";
      checkEditNoBookingsUseFilter.Text = $"Nutze Keine {description}";

      layoutControlGroupBooking.Text = $"Zurückliegende {description}";
      checkEditBookingsUseFilter.Text = $"Nutze Zurückliegende {description}";

      layoutControlGroupBookingDateRange.Text = $"{descriptionSingular}-Zeitraum";
      checkEditBookingRangeUseFilter.Text = $"Nutze {descriptionSingular}-Zeitraum";
    } // private applyPurpose
    #endregion

    #region *** OnSelectDateFilterMode ***
    /// <summary>
    /// Applies the date mode based on user input.
    /// </summary>
    /// <param name="checkEditToHandleAsObject">Always the affected <see cref="CheckEdit"/> control that raised the event.</param>
    /// <param name="e">Always <see cref="EventArgs.Empty"/>.</param>
    private void OnSelectDateFilterMode(object checkEditToHandleAsObject, EventArgs e) {
      // Reentrancy guard. Only the outermost call, the one the user triggered, owns the flag.
      // Nested CheckedChanged events raised by unchecking the other boxes below run with the flag
      // cleared. They then only disable their own controls and do not cascade.
      bool callerHandledOtherControls = false;
      if(_handleOtherCheckEditsChanges) {
        callerHandledOtherControls = true;
        _handleOtherCheckEditsChanges = false;
      } // if

      try {
        CheckEdit checkEditToHandle = (CheckEdit)checkEditToHandleAsObject;

        List<CheckEdit> otherCheckEdits = new List<CheckEdit>(){
                checkEditBookingRangeUseFilter,
                checkEditBookingsUseFilter,
                checkEditNoBookingsUseFilter,
            };
        // The sender is always one of the three boxes, so exactly two remain. Indices 0 and 1
        // below rely on that.
        otherCheckEdits.Remove(checkEditToHandle);

        // An indeterminate state counts as unchecked and disables the dependent editors.
        bool enableDateControls = (checkEditToHandle.CheckState == CheckState.Checked);
        if(checkEditToHandle == checkEditBookingRangeUseFilter) {
          dateEditBookingRangeFrom.Enabled = enableDateControls;
          dateEditBookingRangeTo.Enabled = enableDateControls;
        } // if
        else if(checkEditToHandle == checkEditBookingsUseFilter) {
          checkEditBookingsUseFixedDate.Enabled = enableDateControls;
          // Passing null arguments is fine because the handler reads only the check box. This
          // re-applies the fixed date versus day count choice that was hidden while the filter was
          // off.
          if(enableDateControls) checkEditBookingsUseFixedDate_CheckedChanged(null, null);
          else {
            dateEditBooking.Enabled = false;
            spinEditBooking.Enabled = false;
          } // else
        } // else if
        else if(checkEditToHandle == checkEditNoBookingsUseFilter) {
          checkEditNoBookingsUseFixedDate.Enabled = enableDateControls;
          if(enableDateControls) checkEditNoBookingsUseFixedDate_CheckedChanged(null, null);
          else {
            dateEditNoBooking.Enabled = false;
            spinEditNoBooking.Enabled = false;
          } // else
        } // else if

        // Only a check, not an uncheck, clears the other two filters, so at most one filter stays
        // active. Unchecking the active one leaves zero active, which is allowed.
        if(callerHandledOtherControls && enableDateControls) {
          otherCheckEdits[0].Checked = false;
          otherCheckEdits[1].Checked = false;
        } // if
      } // try
      finally {
        // The finally block restores the flag even if the cast or a nested handler throws.
        // Otherwise the mutual exclusion would stay off for the rest of the control's life.
        if(callerHandledOtherControls)
          _handleOtherCheckEditsChanges = true;
      } // finally
    } // OnSelectDateFilterMode
    #endregion

    #region *** checkEditNoBookingsUseFixedDate_CheckedChanged ***
    private void checkEditNoBookingsUseFixedDate_CheckedChanged(object sender, EventArgs e) {
      // Exactly one of date and day count is enabled. Checked selects the fixed date, and
      // unchecked or indeterminate selects the day count.
      bool enableDateControl = (checkEditNoBookingsUseFixedDate.CheckState == CheckState.Checked);
      dateEditNoBooking.Enabled = enableDateControl;
      spinEditNoBooking.Enabled = !enableDateControl;
    } // checkEditNoBookingsUseFixedDate_CheckedChanged
    #endregion

    #region *** checkEditBookingsUseFixedDate_CheckedChanged ***
    private void checkEditBookingsUseFixedDate_CheckedChanged(object sender, EventArgs e) {
      // Same rule as for the no-bookings group: checked enables the date, otherwise the day count.
      bool enableDateControl = (checkEditBookingsUseFixedDate.CheckState == CheckState.Checked);
      dateEditBooking.Enabled = enableDateControl;
      spinEditBooking.Enabled = !enableDateControl;
    } // checkEditBookingsUseFixedDate_CheckedChanged
    #endregion
    #endregion
  } // public class DateFilter : DevExpress.XtraEditors.XtraUserControl
} // namespace MITETOR.MarketingTool
