/*
 * Read-only grid of every call log entry, newest first. Instance() reuses one window until it is
 * disposed and reloads the data on each call. Of the five columns, "Anrufer" is unbound and filled
 * per row with the caller names joined by commas.
 */
using System.Linq;
using System.Windows.Forms;
using DevExpress.Xpo;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using K3Daten;

namespace P3.Forms
{
    /// <summary>
    /// "Anruf Protokoll": the calls written to the call log (tblAnrufProtokoll), newest first, with the persons
    /// the number belongs to. One window at a time; opening it again shows the log as it is then.
    /// </summary>
    public class IncomingCallProtocolViewer : XtraForm
    {
        private static string TLS_AnrufProtokoll = "Anruf Protokoll";

        private static IncomingCallProtocolViewer _instance;

        private GridControl gridAnrufe;
        private GridView gridViewAnrufe;

        public static IncomingCallProtocolViewer Instance()
        {
            // A closed form is disposed, so the next call builds a fresh window.
            if (_instance == null || _instance.IsDisposed)
                _instance = new IncomingCallProtocolViewer();
            // Reloading on every call makes each opening show the log as it is then.
            _instance.LoadProtocol();
            return _instance;
        }

        private IncomingCallProtocolViewer()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            gridAnrufe = new GridControl { Name = "gridAnrufe", Dock = DockStyle.Fill };
            gridViewAnrufe = new GridView { Name = "gridViewAnrufe" };
            gridAnrufe.MainView = gridViewAnrufe;
            foreach (string[] column in new[] { new[] { "AnrufZeitpunkt", "Zeitpunkt" }, new[] { "Telefonnummer", "Telefonnummer" }, new[] { "AnruferSIPName", "SIP Name" },
                                                new[] { "AnruferBekannt", "bekannt" }, new[] { "Anrufer", "Anrufer" } })
            {
                GridColumn gridColumn = new GridColumn { FieldName = column[0], Caption = column[1], Name = "col" + column[0], Visible = true };
                gridColumn.OptionsColumn.AllowEdit = false;
                gridViewAnrufe.Columns.Add(gridColumn);
            }
            gridColumnAnrufer = gridViewAnrufe.Columns.ColumnByFieldName("Anrufer");
            gridColumnAnrufer.UnboundType = DevExpress.Data.UnboundColumnType.String;
            gridViewAnrufe.CustomUnboundColumnData += gridViewAnrufe_CustomUnboundColumnData;
            Controls.Add(gridAnrufe);
            Name = "IncomingCallProtocolViewer";
            Text = TLS_AnrufProtokoll;
            Width = 900;
            Height = 500;
        }

        private GridColumn gridColumnAnrufer;

        private void LoadProtocol()
        {
            UnitOfWork uow = globaleWerte.Instance().dbConnect.GetNewUnitOfWork();
            // The whole table is read through a new UnitOfWork and sorted in memory; the list is a
            // snapshot, so calls logged later appear only after Instance() runs again.
            gridAnrufe.DataSource = new XPCollection<tblAnrufProtokoll>(uow).OrderByDescending(x => x.AnrufZeitpunkt).ToList();
        }

        /// <summary>The persons of the call, by name.</summary>
        private void gridViewAnrufe_CustomUnboundColumnData(object sender, DevExpress.XtraGrid.Views.Base.CustomColumnDataEventArgs e)
        {
            // Only get requests for the Anrufer column are answered; for example, identities with
            // the names "X" and "Y" give "X, Y", and null gives an empty string.
            if (e.Column == gridColumnAnrufer && e.IsGetData)
                e.Value = string.Join(", ", (((tblAnrufProtokoll)e.Row).DeserializeAnruferIdentities() ?? new System.Collections.Generic.Dictionary<int, string>()).Values);
        }
    }
}
