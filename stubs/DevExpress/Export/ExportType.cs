// Stand-in for DevExpress.Export (export mode enum), written from this repo's callers.
namespace DevExpress.Export
{
    public enum ExportType { Default, DataAware }
}
