// Stand-in for Independentsoft.Sip (outside SIP library, served by no registry): Request, a SIP request as received (RFC 3261 text message).
using System;
using System.Collections.Generic;
using System.Linq;

namespace Independentsoft.Sip
{
    public delegate void ReceiveRequestEventHandler(object sender, RequestEventArgs e);
    public delegate void ReceiveResponseEventHandler(object sender, ResponseEventArgs e);

    public class RequestEventArgs : EventArgs
    {
        public RequestEventArgs(Request request)
        {
            Request = request;
        }

        public Request Request { get; private set; }
    }

    public class ResponseEventArgs : EventArgs
    {
    }

    /// <summary>
    /// Display name and address (the URI) of a From header.
    /// </summary>
    public class ContactInfo
    {
        public string Name { get; set; }
        public string Address { get; set; }

        internal static ContactInfo Parse(string value)
        {
            var contact = new ContactInfo();
            if (value == null) return contact;
            int lt = value.IndexOf('<');
            if (lt >= 0)
            {
                int gt = value.IndexOf('>', lt);
                contact.Name = value.Substring(0, lt).Trim().Trim('"');
                contact.Address = value.Substring(lt + 1, (gt > lt ? gt : value.Length) - lt - 1);
            }
            else
            {
                contact.Name = string.Empty;
                contact.Address = value.Split(';')[0].Trim();
            }
            return contact;
        }

        public override string ToString()
        {
            return string.IsNullOrEmpty(Name) ? "<" + Address + ">" : "\"" + Name + "\" <" + Address + ">";
        }
    }

    public class Request
    {
        // the compact forms of RFC 3261 section 7.3.3
        static readonly Dictionary<string, string> compactNames = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            { "i", "Call-ID" }, { "f", "From" }, { "t", "To" }, { "v", "Via" }, { "m", "Contact" }, { "l", "Content-Length" }
        };

        internal string StartLine;
        internal List<KeyValuePair<string, string>> Headers = new List<KeyValuePair<string, string>>();

        /// <summary>
        /// The header lines as received.
        /// </summary>
        public string Header { get { return string.Concat(Headers.Select(h => h.Key + ": " + h.Value + "\r\n")); } }

        public string CSeq { get { return this["CSeq"]; } }

        public string CallID { get { return this["Call-ID"]; } }

        public ContactInfo From { get { return ContactInfo.Parse(this["From"]); } }

        internal string this[string name]
        {
            get { return Headers.Where(h => string.Equals(h.Key, name, StringComparison.OrdinalIgnoreCase)).Select(h => h.Value).FirstOrDefault(); }
        }

        /// <summary>
        /// Splits a SIP message into start line, headers (folded lines joined, compact names expanded) and body.
        /// </summary>
        internal static Request Parse(string text)
        {
            var message = new Request();
            int end = text.IndexOf("\r\n\r\n", StringComparison.Ordinal);
            string head = end >= 0 ? text.Substring(0, end) : text;
            string[] lines = head.Replace("\r\n", "\n").Split('\n');
            message.StartLine = lines[0];
            foreach (string line in lines.Skip(1))
            {
                if ((line.StartsWith(" ") || line.StartsWith("\t")) && message.Headers.Count > 0)
                {
                    var last = message.Headers[message.Headers.Count - 1];
                    message.Headers[message.Headers.Count - 1] = new KeyValuePair<string, string>(last.Key, last.Value + " " + line.Trim());
                    continue;
                }
                int colon = line.IndexOf(':');
                if (colon <= 0) continue;
                string name = line.Substring(0, colon).Trim();
                if (compactNames.ContainsKey(name)) name = compactNames[name];
                message.Headers.Add(new KeyValuePair<string, string>(name, line.Substring(colon + 1).Trim()));
            }
            return message;
        }
    }
}
