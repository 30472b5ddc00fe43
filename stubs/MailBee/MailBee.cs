// Stand-in for MailBee.NET's common types (not served by any registry); the IMAP and MIME parts hand on to MailKit/MimeKit.
using System;

namespace MailBee
{
    /// <summary>
    /// The library's own licence key; this stand-in needs none and checks none.
    /// </summary>
    public static class Global
    {
        public static string LicenseKey { get; set; }
    }

    public enum AuthenticationMethods { Auto, Regular }

    public class MailBeeException : Exception
    {
        public MailBeeException(string message, Exception inner = null) : base(message, inner)
        {
        }
    }
}
