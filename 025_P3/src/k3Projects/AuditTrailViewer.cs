/*
 * Opens a read-only window listing every audit-trail change recorded for one project item, newest
 * first. The grid columns read nested Audit fields (date, user, action) together with the changed
 * field and its old and new values. The rows are loaded once, in the constructor, through the
 * item's own session, and a null item leaves the grid empty.
 */
using System.Linq;
using System.Windows.Forms;
using DevExpress.Xpo;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using K3Daten;

namespace k3Projects
{
    /// <summary>
    /// Version history of a project item: the changes written to the audit trail (Audit with its
    /// ModificationInfo) for the item's key, newest first.
    /// </summary>
    public class AuditTrailViewer : XtraForm
    {
        private readonly GridControl gridControlChanges = new GridControl();
        private readonly GridView gridViewChanges = new GridView();

        public AuditTrailViewer(ProjectBaseTemplate template)
        {
            Text = "Versionshistorie";
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new System.Drawing.Size(760, 420);

            gridControlChanges.MainView = gridViewChanges;
            gridControlChanges.Dock = DockStyle.Fill;
            int index = 0;
            foreach (string[] column in new[] { new[] { "Audit.Date", "Datum" }, new[] { "Audit.User", "Benutzer" }, new[] { "Audit.Action", "Aktion" },
                                                new[] { "PropertyName", "Feld" }, new[] { "OldValue", "Alter Wert" }, new[] { "NewValue", "Neuer Wert" } })
                gridViewChanges.Columns.Add(new GridColumn { FieldName = column[0], Caption = column[1], VisibleIndex = index++, OptionsColumn = { AllowEdit = false } });
            Controls.Add(gridControlChanges);

            if (template == null) return;
            // AuditedRecordID is compared as text, so the item's key is turned into its string
            // form.
            string key = template.BaseID.ToString();
            gridControlChanges.DataSource = new XPQuery<ModificationInfo>(template.Session)
                .Where(m => m.Audit != null && m.Audit.AuditedRecordID == key)
                .OrderByDescending(m => m.Audit.Date).ToList();
        }
    }
}
