using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Repository;

namespace MITETOR.UI.CommonControls
{
    /// <summary>
    /// The settings of K3WorkHoursEdit, registered under its editor name so that the editor and the
    /// grid columns that use it (ColumnEdit) work with this item.
    /// </summary>
    public class RepositoryItemK3WorkHoursEdit : RepositoryItemTextEdit
    {
        public const string WorkHoursEditName = "K3WorkHoursEdit";

        public override string EditorTypeName
        {
            get { return WorkHoursEditName; }
        }

        public static void RegisterWorkHoursEdit()
        {
            EditorRegistrationInfo.Default.Editors.Add(new EditorClassInfo(WorkHoursEditName, typeof(K3WorkHoursEdit), typeof(RepositoryItemK3WorkHoursEdit)));
        }
    }
}
