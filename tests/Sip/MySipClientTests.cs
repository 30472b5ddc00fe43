/*
 * Runs mySIPclient against a fake SIP server on a loopback UDP socket. The test answers the
 * client's REGISTER with 200 OK, sends an INVITE to the client's Contact address, and waits until
 * the client reports the caller to its observer. The settings instance is pointed at the fake
 * server and cleared again in finally.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using K3Daten;
using KursOrganizer;
using MITETOR.classes;
using RalleVia;
using Xunit;

namespace K3.Tests.Sip
{
    public class MySipClientTests
    {
        /// <summary>
        /// Stands in for the main window as observer. TrySetResult keeps the first caller reported
        /// and ignores any later update.
        /// </summary>
        class MainWindow : IObserver
        {
            public readonly TaskCompletionSource<string> Caller = new TaskCompletionSource<string>();

            public void UpdateObserver(ISubject subject)
            {
                var sip = (mySIPclient)subject;
                Caller.TrySetResult(sip.LatestCallerNumber + " " + sip.LatestCallerName);
            }
        }

        static string Header(string message, string name) =>
            message.Split(new[] { "\r\n" }, StringSplitOptions.None).First(l => l.StartsWith(name + ":")).Substring(name.Length + 1).Trim();

        [Fact]
        public void RegistersWithTheServerOfTheSettingsAndReportsTheCallerOfAnInvite()
        {
            using (var server = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
            {
                // A missing REGISTER makes Receive time out after 10 seconds instead of blocking
                // the test forever.
                server.Client.ReceiveTimeout = 10000;
                CProperties settings = publicProperties.Instance().PropertiesClass;
                // Port 0 let the system pick a free port, and the settings take that actual port.
                settings.SIPserverIP = "127.0.0.1:" + ((IPEndPoint)server.Client.LocalEndPoint).Port;
                settings.SIPclientUserName = "k3";
                settings.SIPclientPwd = "secret";
                var window = new MainWindow();
                var client = new mySIPclient(window);
                try
                {
                    Task registering = client.RegisterAsync();
                    IPEndPoint from = null;
                    string register = Encoding.UTF8.GetString(server.Receive(ref from));
                    Assert.StartsWith("REGISTER sip:" + settings.SIPserverIP + " SIP/2.0", register);
                    // The 200 OK echoes Via, From, To, Call-ID, CSeq and Contact from the
                    // REGISTER, so the client can match it to its request and finish registering.
                    string ok = "SIP/2.0 200 OK\r\n" + string.Concat(new[] { "Via", "From", "To", "Call-ID", "CSeq", "Contact" }.Select(h => h + ": " + Header(register, h) + "\r\n"))
                        + "Content-Length: 0\r\n\r\n";
                    server.Send(Encoding.UTF8.GetBytes(ok), Encoding.UTF8.GetByteCount(ok), from);
                    Assert.True(registering.Wait(10000));

                    string contact = Header(register, "Contact").Trim('<', '>');
                    // In a Contact of the form sip:user@host:port, the host comes after '@' and
                    // the port after the last ':'.
                    var phone = new IPEndPoint(IPAddress.Parse(contact.Split('@')[1].Split(':')[0]), int.Parse(contact.Split(':').Last()));
                    string invite = "INVITE " + contact + " SIP/2.0\r\n"
                        + "Via: SIP/2.0/UDP 127.0.0.1;branch=z9hG4bK77\r\n"
                        + "From: \"Erika Mustermann\" <sip:+49301234567@pbx.example>;tag=9\r\n"
                        + "To: <" + contact + ">\r\nCall-ID: 4711@pbx.example\r\nCSeq: 1 INVITE\r\nContent-Length: 0\r\n\r\n";
                    server.Send(Encoding.UTF8.GetBytes(invite), Encoding.UTF8.GetByteCount(invite), phone);

                    Assert.True(window.Caller.Task.Wait(10000));
                    // The expected number lacks the plus sign of the From URI, so the client
                    // reports the number without it.
                    Assert.Equal("49301234567 Erika Mustermann", window.Caller.Task.Result);
                }
                finally
                {
                    client.Disconnect();
                    // Clearing the shared settings keeps the fake server's address and the
                    // credentials from reaching other tests.
                    settings.SIPserverIP = settings.SIPclientUserName = settings.SIPclientPwd = null;
                }
            }
        }
    }
}
