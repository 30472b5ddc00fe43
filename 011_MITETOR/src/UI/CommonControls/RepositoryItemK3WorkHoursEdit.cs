using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Repository;

namespace MITETOR.UI.CommonControls
{
    /// <summary>
    /// The settings of K3WorkHoursEdit, registered under its editor name so that a grid column using this item
    /// edits its cells with a K3WorkHoursEdit.
    /// </summary>
    public class RepositoryItemK3WorkHoursEdit : RepositoryItemTextEdit
    {
        static RepositoryItemK3WorkHoursEdit()
        {
            RegisterWorkHoursEdit();
        }

        public const string WorkHoursEditName = "K3WorkHoursEdit";

        public override string EditorTypeName => WorkHoursEditName;

        public static void RegisterWorkHoursEdit()
        {
            EditorRegistrationInfo.Default.Editors.Add(new EditorClassInfo(WorkHoursEditName, typeof(K3WorkHoursEdit), typeof(RepositoryItemK3WorkHoursEdit)));
        }
    }
}
