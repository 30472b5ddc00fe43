using System;
using System.Data;
using System.IO;
using System.Linq;
using DevExpress.XtraEditors;
using K3Daten;
using MITETOR.classes;

namespace MITETOR.userControls
{
    /// <summary>
    /// Grundlagentexte (P3Admin): the lookup tables of the program's LegacyData (globaleWerte.dsLegacy, read
    /// from xml\Legacy.xml at start), one table at a time in a grid, rows added, edited and deleted;
    /// "Speichern" writes xml\Legacy.xml and the database's copy (centralStorageEngine, docExt "legacy", a
    /// new version).
    /// </summary>
    public partial class DSLegacyWrapper : XtraUserControl
    {
        private readonly LegacyData dsLegacy;

        public DSLegacyWrapper()
        {
            InitializeComponent();
            dsLegacy = globaleWerte.Instance().dsLegacy;
            comboBoxEditTabelle.Properties.Items.AddRange(dsLegacy.Tables.Cast<DataTable>().Select(t => t.TableName).ToArray());
            if (dsLegacy.Tables.Count > 0)
                comboBoxEditTabelle.EditValue = dsLegacy.Tables[0].TableName;
        }

        private void comboBoxEditTabelle_EditValueChanged(object sender, EventArgs e)
        {
            gridViewTabelle.Columns.Clear();
            gridControlTabelle.DataSource = comboBoxEditTabelle.EditValue == null ? null : dsLegacy.Tables[(string)comboBoxEditTabelle.EditValue];
        }

        private void btnNeu_Click(object sender, EventArgs e)
        {
            DataTable tabelle = gridControlTabelle.DataSource as DataTable;
            if (tabelle != null)
                tabelle.Rows.Add(tabelle.NewRow());
        }

        private void btnLoeschen_Click(object sender, EventArgs e)
        {
            DataRowView zeile = gridViewTabelle.GetFocusedRow() as DataRowView;
            if (zeile != null)
                zeile.Row.Delete();
        }

        private void btnSpeichern_Click(object sender, EventArgs e)
        {
            string file = Path.Combine(Path.Combine(streamHelper.AssemblyDirectory, "xml"), "Legacy.xml");
            dsLegacy.AcceptChanges();
            dsLegacy.WriteXml(file);

            propertyKO.StoreInDatabase(file, "legacy");
        }
    }
}
