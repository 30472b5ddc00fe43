// Stand-in for DevExpress.XtraPrinting (xlsx export options), written from this repo's callers.
namespace DevExpress.XtraPrinting
{
    public class XlsxExportOptionsEx
    {
        public DevExpress.Export.ExportType ExportType { get; set; }
    }
}
