// Stand-in for MailBee.NET's MailMessage (not served by any registry): a MimeKit message.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using MimeKit;

namespace MailBee.Mime
{
    public class EmailAddress
    {
        public EmailAddress(string email, string displayName)
        {
            Email = email;
            DisplayName = displayName;
        }

        public string Email { get; }
        public string DisplayName { get; }

        public override string ToString() => string.IsNullOrEmpty(DisplayName) ? Email : DisplayName + " <" + Email + ">";
    }

    public class EmailAddressCollection : List<EmailAddress>
    {
        /// <summary>
        /// The addresses as one text, separated by ", ".
        /// </summary>
        public string AsString => string.Join(", ", this.Select(a => a.ToString()));
    }

    public class MailMessage
    {
        private MimeMessage _message;

        public MailMessage()
        {
            _message = new MimeMessage();
        }

        internal MailMessage(MimeMessage message, long uidOnServer)
        {
            _message = message;
            UidOnServer = uidOnServer;
            DateReceived = DateTime.Now;
        }

        public string Subject
        {
            get { return _message.Subject; }
            set { _message.Subject = value; }
        }

        public string MessageID => _message.MessageId;
        public DateTime Date => _message.Date.LocalDateTime;
        public DateTime DateReceived { get; set; }
        public long UidOnServer { get; private set; }
        public bool HasAttachments => _message.Attachments.Any();

        public EmailAddress From => Addresses(_message.From).FirstOrDefault() ?? new EmailAddress(string.Empty, string.Empty);
        public EmailAddressCollection To => Addresses(_message.To);
        public EmailAddressCollection Cc => Addresses(_message.Cc);
        public EmailAddressCollection Bcc => Addresses(_message.Bcc);

        /// <summary>
        /// Writes the message as a MIME (.eml) file.
        /// </summary>
        public void SaveMessage(string path)
        {
            _message.WriteTo(path);
        }

        /// <summary>
        /// Writes the message to a file that Deserialize reads back (MIME text).
        /// </summary>
        public void Serialize(string path)
        {
            _message.WriteTo(path);
        }

        public void Deserialize(string path)
        {
            using (FileStream stream = File.OpenRead(path))
            {
                _message = MimeMessage.Load(stream);
            }
        }

        private static EmailAddressCollection Addresses(InternetAddressList list)
        {
            var result = new EmailAddressCollection();
            foreach (MailboxAddress mailbox in list.Mailboxes)
                result.Add(new EmailAddress(mailbox.Address, mailbox.Name));
            return result;
        }
    }
}
