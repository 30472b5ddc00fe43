// Stand-in for Independentsoft.Sip (outside SIP library, served by no registry): Logger, raises WriteLog for every SIP message sent or received.
using System;

namespace Independentsoft.Sip
{
    public delegate void WriteLogEventHandler(object sender, WriteLogEventArgs e);

    public class WriteLogEventArgs : EventArgs
    {
        public WriteLogEventArgs(string log)
        {
            Log = log;
        }

        public string Log { get; private set; }
    }

    public class Logger
    {
        public event WriteLogEventHandler WriteLog;

        internal void Write(string log)
        {
            WriteLog?.Invoke(this, new WriteLogEventArgs(log));
        }
    }
}
