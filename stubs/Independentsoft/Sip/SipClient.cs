// Stand-in for Independentsoft.Sip (outside SIP library, served by no registry): SipClient, plain SIP over UDP (RFC 3261): REGISTER with the digest challenge answered, incoming requests raised as events.
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading;

namespace Independentsoft.Sip
{
    public class SipClient
    {
        string server;
        string username;
        string password;
        UdpClient udp;
        Thread receiver;
        readonly BlockingCollection<Request> responses = new BlockingCollection<Request>();
        static readonly Random random = new Random();

        public SipClient()
        {
        }

        /// <summary>
        /// server: host or host:port of the registrar (port 5060 if none).
        /// </summary>
        public SipClient(string server, string username, string password)
        {
            this.server = server;
            this.username = username;
            this.password = password;
        }

        public Logger Logger { get; set; }

        public IPEndPoint LocalIPEndPoint { get; set; }

        public event ReceiveRequestEventHandler ReceiveRequest;
        public event ReceiveResponseEventHandler ReceiveResponse;

        /// <summary>
        /// Binds the UDP socket to LocalIPEndPoint and starts receiving.
        /// </summary>
        public void Connect()
        {
            udp = new UdpClient(LocalIPEndPoint ?? new IPEndPoint(IPAddress.Any, 5060));
            LocalIPEndPoint = (IPEndPoint)udp.Client.LocalEndPoint;
            receiver = new Thread(Receive) { IsBackground = true, Name = "SIP receiver" };
            receiver.Start();
        }

        public void Disconnect()
        {
            if (udp == null) return;
            udp.Close();
            udp = null;
        }

        /// <summary>
        /// Sends REGISTER (requestUri, address of record, contact) to the server and waits for the final
        /// answer; a 401/407 challenge is answered once with the credentials (digest, MD5).
        /// </summary>
        public void Register(string requestUri, string addressOfRecord, string contact)
        {
            string callId = NewToken() + "@" + LocalIPEndPoint.Address;
            string tag = NewToken();
            string authorization = null;
            for (int cseq = 1; ; cseq++)
            {
                string message = "REGISTER " + requestUri + " SIP/2.0\r\n"
                    + "Via: SIP/2.0/UDP " + LocalIPEndPoint + ";branch=z9hG4bK" + NewToken() + ";rport\r\n"
                    + "Max-Forwards: 70\r\n"
                    + "From: <" + addressOfRecord + ">;tag=" + tag + "\r\n"
                    + "To: <" + addressOfRecord + ">\r\n"
                    + "Call-ID: " + callId + "\r\n"
                    + "CSeq: " + cseq + " REGISTER\r\n"
                    + "Contact: <" + contact + ">\r\n"
                    + (authorization ?? string.Empty)
                    + "Expires: 3600\r\n"
                    + "Content-Length: 0\r\n\r\n";
                Request response = SendAndWait(message, callId, cseq + " REGISTER");
                int status = int.Parse(response.StartLine.Split(' ')[1]);
                if (status >= 200 && status < 300) return;
                string challenge = response[status == 407 ? "Proxy-Authenticate" : "WWW-Authenticate"];
                if ((status != 401 && status != 407) || authorization != null || challenge == null)
                    throw new InvalidOperationException("SIP REGISTER: " + response.StartLine);
                authorization = (status == 407 ? "Proxy-Authorization: " : "Authorization: ") + DigestAnswer(challenge, "REGISTER", requestUri) + "\r\n";
            }
        }

        /// <summary>
        /// Sends over UDP, repeating it (timer E: 0.5 s doubling up to 4 s) until the final response of this
        /// transaction arrives; gives up after 32 s (timer F).
        /// </summary>
        Request SendAndWait(string message, string callId, string cseq)
        {
            byte[] data = Encoding.UTF8.GetBytes(message);
            IPEndPoint target = ServerEndPoint();
            DateTime giveUp = DateTime.Now.AddSeconds(32);
            int interval = 500;
            while (DateTime.Now < giveUp)
            {
                udp.Send(data, data.Length, target);
                Logger?.Write(message);
                DateTime resend = DateTime.Now.AddMilliseconds(interval);
                Request response;
                while (responses.TryTake(out response, Math.Max(0, (int)(resend - DateTime.Now).TotalMilliseconds)))
                {
                    if (response.CallID == callId && response.CSeq == cseq && !response.StartLine.Split(' ')[1].StartsWith("1"))
                        return response;
                }
                interval = Math.Min(interval * 2, 4000);
            }
            throw new TimeoutException("SIP: no answer from " + target);
        }

        IPEndPoint ServerEndPoint()
        {
            string host = server;
            int port = 5060;
            int colon = server.LastIndexOf(':');
            if (colon > 0)
            {
                host = server.Substring(0, colon);
                port = int.Parse(server.Substring(colon + 1));
            }
            IPAddress address;
            if (!IPAddress.TryParse(host, out address))
                address = Dns.GetHostAddresses(host).First(a => a.AddressFamily == AddressFamily.InterNetwork);
            return new IPEndPoint(address, port);
        }

        /// <summary>
        /// Digest access authentication (RFC 2617, MD5, with or without qop=auth).
        /// </summary>
        string DigestAnswer(string challenge, string method, string uri)
        {
            Func<string, string> param = name =>
            {
                var m = System.Text.RegularExpressions.Regex.Match(challenge, name + "=(\"([^\"]*)\"|([^,\\s]*))", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                return m.Success ? (m.Groups[2].Success ? m.Groups[2].Value : m.Groups[3].Value) : null;
            };
            string realm = param("realm"), nonce = param("nonce"), opaque = param("opaque"), qop = param("qop");
            string ha1 = Md5(username + ":" + realm + ":" + password);
            string ha2 = Md5(method + ":" + uri);
            string cnonce = NewToken();
            bool auth = qop != null && qop.Split(',').Any(q => q.Trim() == "auth");
            string response = auth ? Md5(ha1 + ":" + nonce + ":00000001:" + cnonce + ":auth:" + ha2) : Md5(ha1 + ":" + nonce + ":" + ha2);
            return "Digest username=\"" + username + "\", realm=\"" + realm + "\", nonce=\"" + nonce + "\", uri=\"" + uri
                + "\", response=\"" + response + "\", algorithm=MD5"
                + (auth ? ", qop=auth, nc=00000001, cnonce=\"" + cnonce + "\"" : string.Empty)
                + (opaque != null ? ", opaque=\"" + opaque + "\"" : string.Empty);
        }

        static string Md5(string text)
        {
            using (var md5 = MD5.Create())
                return string.Concat(md5.ComputeHash(Encoding.UTF8.GetBytes(text)).Select(b => b.ToString("x2")));
        }

        static string NewToken()
        {
            lock (random) return random.Next().ToString("x8") + random.Next().ToString("x8");
        }

        void Receive()
        {
            UdpClient socket = udp;
            while (true)
            {
                string text;
                try
                {
                    IPEndPoint from = null;
                    text = Encoding.UTF8.GetString(socket.Receive(ref from));
                }
                catch (SocketException) { return; }
                catch (ObjectDisposedException) { return; }
                Logger?.Write(text);
                Request message = Request.Parse(text);
                if (message.StartLine.StartsWith("SIP/2.0 "))
                {
                    responses.Add(message);
                    ReceiveResponse?.Invoke(this, new ResponseEventArgs());
                }
                else
                {
                    ReceiveRequest?.Invoke(this, new RequestEventArgs(message));
                }
            }
        }
    }
}
