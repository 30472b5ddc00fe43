using System.Collections.Generic;
using System.Windows.Forms;

namespace K3Daten
{
    public static class ControlsClass
    {
        /// <summary>The control itself, then every control inside it, depth first.</summary>
        public static IEnumerable<Control> GetSelfAndChildrenRecursive(Control parent)
        {
            yield return parent;
            foreach (Control child in parent.Controls)
                foreach (Control control in GetSelfAndChildrenRecursive(child))
                    yield return control;
        }
    }
}
