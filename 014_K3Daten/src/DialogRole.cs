/*
 * Declares the two dialog modes, New and Edit.
 */
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using System.ServiceModel;

namespace K3Daten
{
    public enum DialogRole { New, Edit }

}
