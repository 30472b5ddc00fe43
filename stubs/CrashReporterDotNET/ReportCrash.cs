// Stand-in for CrashReporter.NET (CrashReporterDotNET.ReportCrash): sends an exception report by mail through System.Net.Mail, written from this repo's callers.
using System;
using System.Net;
using System.Net.Mail;
using System.Windows.Forms;

namespace CrashReporterDotNET
{
    /// <summary>
    /// Mails a report of an exception to <see cref="ToEmail"/> over the SMTP server set here. Unless
    /// <see cref="Silent"/> is set, the user is shown the error first and decides whether it is sent.
    /// </summary>
    public class ReportCrash
    {
        public ReportCrash(string toEmail)
        {
            ToEmail = toEmail;
        }

        public bool Silent { get; set; }
        public bool ShowScreenshotTab { get; set; }
        public bool IncludeScreenshot { get; set; }
        public bool CaptureScreen { get; set; }
        public bool AnalyzeWithDoctorDump { get; set; }
        public string SmtpHost { get; set; }
        public int Port { get; set; } = 25;
        public bool EnableSSL { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public string ToEmail { get; set; }
        public string FromEmail { get; set; }
        public string DeveloperMessage { get; set; }

        /// <summary>
        /// Sends the report of <paramref name="exception"/>; a report that can't be sent is dropped,
        /// the reporter never throws.
        /// </summary>
        public void Send(Exception exception)
        {
            if (exception == null)
                return;
            if (!Silent && MessageBox.Show(exception.Message + Environment.NewLine + Environment.NewLine + "Send an error report?",
                    Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Error) != DialogResult.Yes)
                return;
            try
            {
                using (var message = new MailMessage(FromEmail, ToEmail))
                using (var client = new SmtpClient(SmtpHost, Port))
                {
                    message.Subject = Application.ProductName + " crash report: " + exception.GetType().FullName;
                    message.Body = DeveloperMessage + Environment.NewLine + Environment.NewLine + exception;
                    client.EnableSsl = EnableSSL;
                    if (!string.IsNullOrEmpty(UserName))
                        client.Credentials = new NetworkCredential(UserName, Password);
                    client.Send(message);
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
