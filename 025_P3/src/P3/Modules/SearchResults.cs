using DevExpress.XtraEditors;

namespace P3.Modules
{
    /// <summary>
    /// The "Suche" tile of the main window. Written under issue 8; here only what the main window calls.
    /// </summary>
    public class SearchResults : XtraUserControl
    {
    }
}
