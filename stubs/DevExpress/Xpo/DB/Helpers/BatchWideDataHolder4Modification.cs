// Part of the DevExpress XPO stand-in (written from this repo's callers): what statement generators share while one batch is built.
namespace DevExpress.Xpo.DB.Helpers
{
    public class BatchWideDataHolder4Modification
    {
        public BatchWideDataHolder4Modification(Session session) { Session = session; }
        public Session Session { get; }
    }
}
