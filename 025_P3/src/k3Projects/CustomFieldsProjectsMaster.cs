/*
 * Lists and edits the detail fields of one project in a grid and saves them on OK. The caller sets
 * BaseTemplate and BaseTemplateGuid, then calls LoadData to fill the shared list fields. Both the
 * grid and the buttons work on that list. New rows are created in the project's session and stay
 * unsaved until OK, which saves every row in the list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using K3Daten;

namespace k3Projects
{
    /// <summary>
    /// Dialog for the detail fields of a project (tblDynamicFieldsForProjectsMasterSingleConfig):
    /// description and value of each, new fields added; saved with OK.
    /// </summary>
    public class CustomFieldsProjectsMaster : XtraForm
    {
        public Projects BaseTemplate;
        /// <summary>
        /// LoadData compares each field's project ProjectID against this key, so it has to be set
        /// together with BaseTemplate.
        /// </summary>
        public Guid BaseTemplateGuid;

        /// <summary>
        /// The list the grid is bound to; LoadData, the new-field button and OK all work on this
        /// one instance.
        /// </summary>
        private readonly List<tblDynamicFieldsForProjectsMasterSingleConfig> fields = new List<tblDynamicFieldsForProjectsMasterSingleConfig>();
        private readonly GridControl gridControlFields = new GridControl();
        private readonly GridView gridViewFields = new GridView();
        private readonly SimpleButton btnNewField = new SimpleButton { Text = "Neues Feld" };
        private readonly SimpleButton btnOK = new SimpleButton { Text = "OK" };
        private readonly SimpleButton btnCancel = new SimpleButton { Text = "Abbrechen", DialogResult = DialogResult.Cancel };

        public CustomFieldsProjectsMaster()
        {
            Text = "Projektdetails";
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new System.Drawing.Size(560, 360);

            gridControlFields.MainView = gridViewFields;
            gridControlFields.Dock = DockStyle.Fill;
            gridViewFields.Columns.Add(new GridColumn { FieldName = "Description", Caption = "Bezeichnung", VisibleIndex = 0 });
            gridViewFields.Columns.Add(new GridColumn { FieldName = "Value", Caption = "Wert", VisibleIndex = 1 });
            btnNewField.Click += btnNewField_Click;
            btnOK.Click += btnOK_Click;
            CancelButton = btnCancel;

            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 36 };
            buttons.Controls.Add(btnCancel);
            buttons.Controls.Add(btnOK);
            buttons.Controls.Add(btnNewField);
            Controls.Add(gridControlFields);
            Controls.Add(buttons);
        }

        /// <summary>Reads the detail fields of the project (BaseTemplate, its key in BaseTemplateGuid).</summary>
        public void LoadData()
        {
            fields.Clear();
            // Without a project the list stays empty.
            if (BaseTemplate == null) return;
            // Reload re-reads the collection from the data store, so fields changed elsewhere
            // since the project was loaded are shown as they are now.
            BaseTemplate.ProjectsDynamicFieldsMasterSingleConfig.Reload();
            // A field without ProjectsReference, or one pointing to a project whose ProjectID
            // differs from BaseTemplateGuid, is left out.
            fields.AddRange(BaseTemplate.ProjectsDynamicFieldsMasterSingleConfig.Where(f => f.ProjectsReference != null && f.ProjectsReference.ProjectID == BaseTemplateGuid));
            // Clearing first makes the grid rebind even though the same list instance is assigned
            // again.
            gridControlFields.DataSource = null;
            gridControlFields.DataSource = fields;
        }

        private void btnNewField_Click(object sender, EventArgs e)
        {
            if (BaseTemplate == null) return;
            // The new field is linked to the project but not saved, so Cancel leaves it unstored.
            fields.Add(new tblDynamicFieldsForProjectsMasterSingleConfig(BaseTemplate.Session) { ProjectsReference = BaseTemplate, Description = "Neues Feld" });
            // A List<T> raises no change notifications, so the grid is told to re-read it.
            gridControlFields.RefreshDataSource();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Ends the cell edit in progress, so the last typed value reaches its object before
            // saving.
            gridControlFields.EndEdit();
            // Every listed field is saved, unchanged ones included.
            foreach (tblDynamicFieldsForProjectsMasterSingleConfig field in fields)
                field.Save();
            DialogResult = DialogResult.OK;
        }
    }
}
