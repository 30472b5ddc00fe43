// Stand-in for MailBee.NET's IMAP client (not served by any registry): hands on to MailKit's ImapClient.
using System;
using System.Collections.Generic;
using System.Linq;
using MailKit;
using MailKit.Net.Imap;
using MailKit.Search;
using MailKit.Security;
using MailBee.Mime;

namespace MailBee.ImapMail
{
    public class Folder
    {
        internal Folder(string name, string shortName)
        {
            Name = name;
            ShortName = shortName;
        }

        /// <summary>
        /// The full path of the folder (e.g. "INBOX/Projekte").
        /// </summary>
        public string Name { get; }

        public string ShortName { get; }

        public override string ToString() => Name;
    }

    public class FolderCollection : List<Folder>
    {
    }

    /// <summary>
    /// Message numbers or UIDs of a folder.
    /// </summary>
    public class MessageNumberCollection : List<long>
    {
        /// <summary>
        /// The numbers as a message set ("1,2,5") as DownloadEnvelopes takes it.
        /// </summary>
        public override string ToString() => string.Join(",", this);
    }

    public class Envelope
    {
        internal Envelope(long uid, long messageNumber)
        {
            Uid = uid;
            MessageNumber = messageNumber;
        }

        public long Uid { get; }
        public long MessageNumber { get; }
        public bool IsValid => Uid > 0;
    }

    public class EnvelopeCollection : List<Envelope>
    {
    }

    public class ImapEnvelopeDownloadedEventArgs : EventArgs
    {
        public Envelope Envelope { get; set; }
    }

    public class Imap : IDisposable
    {
        private readonly ImapClient _client = new ImapClient();
        private IMailFolder _selected;

        public bool IsConnected => _client.IsConnected;

        /// <summary>
        /// Connects to the server; port 993 uses SSL from the start, other ports upgrade with STARTTLS where offered.
        /// </summary>
        public void Connect(string server, int port = 143)
        {
            try
            {
                _client.Connect(server, port, port == 993 ? SecureSocketOptions.SslOnConnect : SecureSocketOptions.Auto);
            }
            catch (Exception ex)
            {
                throw new MailBeeException(ex.Message, ex);
            }
        }

        public void Login(string user, string password)
        {
            Login(user, password, AuthenticationMethods.Auto);
        }

        /// <summary>
        /// Logs in; Regular uses the plain LOGIN command only.
        /// </summary>
        public void Login(string user, string password, AuthenticationMethods methods)
        {
            try
            {
                if (methods == AuthenticationMethods.Regular)
                {
                    foreach (string mechanism in _client.AuthenticationMechanisms.ToList())
                        _client.AuthenticationMechanisms.Remove(mechanism);
                }
                _client.Authenticate(user, password);
            }
            catch (Exception ex)
            {
                throw new MailBeeException(ex.Message, ex);
            }
        }

        public FolderCollection DownloadFolders()
        {
            var folders = new FolderCollection();
            foreach (IMailFolder folder in _client.GetFolders(_client.PersonalNamespaces[0]))
                folders.Add(new Folder(folder.FullName, folder.Name));
            return folders;
        }

        public void SelectFolder(string folderName)
        {
            _selected = _client.GetFolder(folderName);
            _selected.Open(FolderAccess.ReadOnly);
        }

        /// <summary>
        /// Searches the selected folder; the IMAP search text "ALL" is the one that is understood.
        /// Gives UIDs (returnUids) or message numbers.
        /// </summary>
        public object Search(bool returnUids, string condition, string charset)
        {
            if (!string.Equals(condition?.Trim(), "ALL", StringComparison.OrdinalIgnoreCase))
                throw new NotSupportedException("Search condition not supported: " + condition);
            var result = new MessageNumberCollection();
            IList<UniqueId> uids = SelectedFolder.Search(SearchQuery.All);
            if (returnUids)
                result.AddRange(uids.Select(u => (long)u.Id));
            else
                result.AddRange(Enumerable.Range(1, uids.Count).Select(n => (long)n));
            return result;
        }

        /// <summary>
        /// The envelopes of the messages in the set ("1,2,5" or "1:5"), given by UID or by message number.
        /// </summary>
        public EnvelopeCollection DownloadEnvelopes(string messageIndexSet, bool indexIsUid)
        {
            var envelopes = new EnvelopeCollection();
            IList<IMessageSummary> summaries;
            if (indexIsUid)
                summaries = SelectedFolder.Fetch(ParseSet(messageIndexSet).Select(n => new UniqueId((uint)n)).ToList(), MessageSummaryItems.UniqueId | MessageSummaryItems.Envelope);
            else
                summaries = SelectedFolder.Fetch(ParseSet(messageIndexSet).Select(n => (int)n - 1).ToList(), MessageSummaryItems.UniqueId | MessageSummaryItems.Envelope);
            foreach (IMessageSummary summary in summaries)
                envelopes.Add(new Envelope(summary.UniqueId.Id, summary.Index + 1));
            return envelopes;
        }

        public MailMessage DownloadEntireMessage(long messageIndex, bool indexIsUid)
        {
            if (indexIsUid)
                return new MailMessage(SelectedFolder.GetMessage(new UniqueId((uint)messageIndex)), messageIndex);
            var summary = SelectedFolder.Fetch(new[] { (int)messageIndex - 1 }, MessageSummaryItems.UniqueId).First();
            return new MailMessage(SelectedFolder.GetMessage((int)messageIndex - 1), summary.UniqueId.Id);
        }

        public void Disconnect()
        {
            if (_client.IsConnected)
                _client.Disconnect(true);
        }

        public void Dispose()
        {
            Disconnect();
            _client.Dispose();
        }

        private IMailFolder SelectedFolder => _selected ?? throw new MailBeeException("No folder selected.");

        private static IEnumerable<long> ParseSet(string set)
        {
            foreach (string part in (set ?? string.Empty).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] range = part.Split(':');
                long from = long.Parse(range[0]);
                long to = range.Length > 1 ? long.Parse(range[1]) : from;
                for (long n = from; n <= to; n++)
                    yield return n;
            }
        }
    }
}
