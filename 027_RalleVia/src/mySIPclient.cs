/*
 * Registers a SIP account with a server from this machine's IPv4 address, then tells the main form
 * each time a request arrives with a new Call-ID, passing on the caller's number and name. The
 * parameterless constructor picks the local address, and the form constructor also sets the
 * observer and the account settings. RegisterAsync must run before any requests arrive, because it
 * creates the client and attaches the handlers. OnReceiveRequest stores the caller data in fields
 * and Notify hands this object to the observer held in ObserverPatternStore.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Independentsoft.Sip;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using K3Daten;

namespace RalleVia
{
    public class mySIPclient : ISubject
    {
        public string ClientIP;
        public string LatestCallerName
        {

            // Returns "unbekannt" when the field is null, empty or whitespace, so readers never
            // get blank caller data.
            get { if (string.IsNullOrWhiteSpace(latestcallername)) { return "unbekannt"; } else { return latestcallername; } }
            set { latestcallername = value; }
        }
        public string LatestCallerNumber
        {

            get { if (string.IsNullOrWhiteSpace(latestcallernumber)) { return "unbekannt"; } else { return latestcallernumber; } }
            set { latestcallernumber = value; }
        }
        public string latestcallername;
        public string latestcallernumber;
        public IPAddress localAddress;
        public string mylog;
        public Logger logger = new Logger();
        public SipClient client = new SipClient();
        public Request request = new Request();
        public string SIPserverIP = "203.0.113.1";
        public string ClientUserName = "sipuser01";
        public string ClientPwd = "<SIP_PASSWORD>";
        public int counter = 0;

        /// <summary>
        /// Call-ID of the last request handled. It starts as "neu" so the first real request counts
        /// as new; repeats of a stored Call-ID only raise counter.
        /// </summary>
        string NewUniqueCallIDcheck = "neu";

        public mySIPclient()
        {
            ClientIP = GetMyLocalIP();

        }

        /// <summary>
        /// Client of the main form: it is told of each new caller; server and account come from the user's
        /// settings, else from the program's.
        /// </summary>
        public mySIPclient(IObserver mainForm) : this()
        {
            ObserverPatternStore.P3MainForm = mainForm;
            var user = MITETOR.classes.Benutzerrechte.Instance().UserPropertiesFile;
            var program = MITETOR.classes.publicProperties.Instance().PropertiesClass;
            // Each value falls back on its own: a blank user server with a set user name gives the
            // program's server with the user's name.
            SIPserverIP = string.IsNullOrWhiteSpace(user.SIPserverIP) ? program.SIPserverIP : user.SIPserverIP;
            ClientUserName = string.IsNullOrWhiteSpace(user.SIPclientUserName) ? program.SIPclientUserName : user.SIPclientUserName;
            ClientPwd = string.IsNullOrWhiteSpace(user.SIPclientPwd) ? program.SIPclientPwd : user.SIPclientPwd;
        }

        /// <summary>
        /// Does nothing when the IP, password, user name or server is blank; with no network
        /// ClientIP is null, so nothing registers. Each call builds a fresh client and logger and
        /// attaches handlers to them.
        /// </summary>
        public Task RegisterAsync()
        {
            return Task.Factory.StartNew(() =>
            {
                if (!string.IsNullOrWhiteSpace(ClientIP) && (!string.IsNullOrWhiteSpace(ClientPwd)) && (!string.IsNullOrWhiteSpace(ClientUserName)) && (!string.IsNullOrWhiteSpace(SIPserverIP)))
                {
                    client = new SipClient(SIPserverIP, ClientUserName, ClientPwd);

                    logger = new Logger();
                    logger.WriteLog += new WriteLogEventHandler(OnWriteLog);
                    client.Logger = logger;
                    client.ReceiveRequest += new ReceiveRequestEventHandler(OnReceiveRequest);
                    client.ReceiveResponse += new ReceiveResponseEventHandler(OnReceiveResponse);
                    localAddress = IPAddress.Parse(ClientIP);
                    // The contact URI below formats this end point as address:port, e.g.
                    // sip:user@address:5060.
                    client.LocalIPEndPoint = new IPEndPoint(localAddress, 5060);
                    client.Connect();

                    // The arguments are the registrar, the address of record and the contact.
                    client.Register("sip:" + SIPserverIP, "sip:" + ClientUserName + "@" + SIPserverIP, string.Format("sip:{0}@{1}", ClientUserName, client.LocalIPEndPoint));

                }

            });

        }

        public void Disconnect()
        {
            client.Disconnect();
        }

        void OnReceiveRequest(object sender, RequestEventArgs e)
        {
            Console.Write(e.Request.CSeq);
            Console.Write(e.Request.Header);  // die empfangenen Daten werden im Header von e gespeichert
            try
            {
                if (NewUniqueCallIDcheck != e.Request.CallID)
                {
                    NewUniqueCallIDcheck = e.Request.CallID;
                    request = e.Request;
                    // Both fields are cleared first so no earlier caller's data remains. The
                    // number then keeps every digit character of the From address in order and
                    // drops '+' and letters. An exception here is swallowed and skips Notify.
                    latestcallernumber = string.Empty;
                    latestcallername = string.Empty;

                    // Rufnummer extrahieren und Rufnummer in Variable speichern
                    LatestCallerNumber = new string(request.From.Address.Where(char.IsDigit).ToArray());
                    latestcallername = request.From.Name;
                    // Notify runs only after both values are set, so the observer reads the
                    // current call through the properties.
                    Notify();

                }
                else
                {
                    counter++;
                }
            }
            catch
            {

            }
        }

        void OnReceiveResponse(object sender, ResponseEventArgs e)
        {

        }

        void OnWriteLog(object sender, WriteLogEventArgs e)
        {

            Console.Write(e.Log);

            // Only the latest log entry is kept, because each entry overwrites the last.
            mylog = e.Log;
        }
        public void Notify()
        {
            // Needs P3MainForm to have been set by the observer constructor.
            ObserverPatternStore.P3MainForm.UpdateObserver(this);
        }

        /// <summary>
        /// Returns the first IPv4 address of the first Ethernet interface that is up, in
        /// enumeration order. It returns null when there is no network or no match.
        /// </summary>
        private string GetMyLocalIP()
        {
            if (!NetworkInterface.GetIsNetworkAvailable())
                return null;
            var host = Dns.GetHostEntry(Dns.GetHostName());
            var card = NetworkInterface.GetAllNetworkInterfaces();
            foreach (var item in card)
            {
                if (item.NetworkInterfaceType != NetworkInterfaceType.Ethernet || item.OperationalStatus != OperationalStatus.Up)
                    continue;
                var properties = item.GetIPProperties();
                foreach (var i in properties.UnicastAddresses)
                {
                    if (i.Address.AddressFamily == AddressFamily.InterNetwork)
                        return i.Address.ToString();
                }
            }
            return null;
        }
    }
}
