using DevExpress.XtraEditors;

namespace P3.Forms
{
    /// <summary>
    /// "Anruf Protokoll": the list of calls. Written under issue 8; here only what the main window calls.
    /// </summary>
    public class IncomingCallProtocolViewer : XtraForm
    {
        private static IncomingCallProtocolViewer _instance;

        public static IncomingCallProtocolViewer Instance()
        {
            if (_instance == null || _instance.IsDisposed)
                _instance = new IncomingCallProtocolViewer();
            return _instance;
        }
    }
}
