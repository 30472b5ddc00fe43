// Stand-in for DevExpress.XtraPivotGrid (pivot grid fields and groups kept as plain values in a panel), written from this repo's callers.
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.XtraPivotGrid
{
    public class PivotGridField : Component
    {
        public string Name { get; set; }
        public string Caption { get; set; }
    }

    public class PivotGridGroup
    {
        public string Caption { get; set; }
    }

    public class PivotGridControl : Panel
    {
        public List<PivotGridField> Fields { get; } = new List<PivotGridField>();
        public List<PivotGridGroup> Groups { get; } = new List<PivotGridGroup>();
    }
}
