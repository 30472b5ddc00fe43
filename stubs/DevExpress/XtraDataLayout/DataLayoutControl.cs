// Stand-in for DevExpress.XtraDataLayout (a layout control for data editors), written from this repo's callers.
namespace DevExpress.XtraDataLayout
{
    public class DataLayoutControl : XtraLayout.LayoutControl { }
}
