/*
 * Copies mail from an IMAP account into the stored e-mail table. copyEmailsToDatabase loads
 * credentials from the settings, logs in and reads the allowed folder names from a stored
 * document. For each folder it selects it, searches all messages and downloads their envelopes
 * into shared static fields, and FillMessageList then downloads and saves each message whose UID
 * is not yet stored. Static fields carry the connection, the current folder and the known UIDs
 * between these steps, so calls must run one at a time. Stored mails are linked to a contact by
 * matching the sender against the central mailing list.
 */
using BinaryAnalysis.UnidecodeSharp;
using DevExpress.Data.Filtering;
using DevExpress.Xpo;
using HtmlAgilityPack;
using MITETOR.classes;
using KursOrganizer;
using MailBee;
using MailBee.ImapMail;
using MailBee.Mime;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace K3Daten
{
	public class eMailProcessing
	{
		public static EnvelopeCollection envelopes = null;
		public static Imap ImapConnection = null;
		public static MessageNumberCollection uids = null;
		/// <summary>
		/// UIDs already stored, for one folder or for all, used to skip messages that were already
		/// downloaded.
		/// </summary>
		public static List<string> dataEmails = new List<string>();
		public static List<string> dataEmailsMessageID = new List<string>();
		/// <summary>
		/// False while copyEmailsToDatabase runs, true once it has finished.
		/// </summary>
		public static bool EMailLoadedComplete = false;
		private static DevExpress.Xpo.Session _SessionToUse;
		public static Folder selectedFolder = null;
		public static string IMAPServer;
		public static string IMAPpwd;
		public static string IMAPUser;
		public static int IMAPPort;
		public static MailBee.AuthenticationMethods authMethods;
		public static string selectedFolderFullPath;
		public static string selectedFolderShortName;

		/// <summary>
		/// Aufruf SessionToUse.Save(xxx) anstatt Save()
		/// Die Session wird oft verwendet in getrennten BusinessLogic, damit es den richtigen Zustand wiederspiegelt
		/// </summary>
		public static DevExpress.Xpo.Session SessionToUse
		{
			get
			{
				// Falls back to the default session while none has been assigned.
				if (_SessionToUse == null)
					return XpoDefault.Session;
				else
					return _SessionToUse;
			}
			set { _SessionToUse = value; }
		}

		/// <summary>
		/// Singelton
		/// </summary>
		public static MailBee.ImapMail.Imap ImapClient
		{
			get
			{
				// Creates the connection on first access and logs in whenever it is not connected,
				// so each read of this property may trigger a connect.
				if (ImapConnection == null) ImapConnection = new Imap();
				if (!ImapConnection.IsConnected)
				{
					loginToImap();
				}

				return ImapConnection;
			}
			set { ImapConnection = value; }
		}

		public static void getEMailsFromDatabase(string specificFolder)
		{
			XPQuery<tblEMails> emails = new XPQuery<tblEMails>(SessionToUse);
			// UIDs are restricted to the folder because IMAP UIDs are only unique within a folder,
			// while message IDs are loaded across all folders.
			dataEmails = emails.Where(c => c.fullPathName == specificFolder).Select(c => c.UID).ToList();
			dataEmailsMessageID = emails.Select(c => c.MessageID).ToList();

			// Mails without a contact get the key of the first mailing-list entry whose value
			// equals the sender and are saved; senders with no match stay unlinked.
			var mails = emails.Where(c => c.AttachedTo == null);
			foreach (tblEMails em in mails)
			{
				var convertedMailLIst = Data.centralTempDataStore.Instance().mailingList;
				var foundmail = convertedMailLIst.Where(c => c.Value == em.From).FirstOrDefault();
				if (foundmail.Key != null)
				{
					em.AttachedTo = foundmail.Key;
					em.Save();
				}
			}
		}

		public static void getEMailsFromDatabase()
		{
			XPQuery<tblEMails> emails = new XPQuery<tblEMails>(SessionToUse);
			// Unlike the overload above, UIDs are loaded from every folder.
			dataEmails = emails.Select(c => c.UID).ToList();
			dataEmailsMessageID = emails.Select(c => c.MessageID).ToList();

			var mails = emails.Where(c => c.AttachedTo == null);
			foreach (tblEMails em in mails)
			{
				var convertedMailLIst = Data.centralTempDataStore.Instance().mailingList;
				var foundmail = convertedMailLIst.Where(c => c.Value == em.From).FirstOrDefault();
				if (foundmail.Key != null)
				{
					em.AttachedTo = foundmail.Key;
					em.Save();
				}
			}
		}

		public static void setCredentials()
		{
			IMAPServer = publicProperties.Instance().PropertiesClass.IMAPServer;
			IMAPUser = publicProperties.Instance().PropertiesClass.IMAPUserName;
			IMAPpwd = publicProperties.Instance().PropertiesClass.IMAPUserPassword;
			// The port is fixed at 993 whatever the settings hold.
			IMAPPort = 993;

			// The OAuth2 setting selects automatic authentication; any other setting uses a plain
			// login.
			if (publicProperties.Instance().PropertiesClass.IMAPAuthMethod == CProperties.imapAuthService.imapAuthOAuth2)
				authMethods = AuthenticationMethods.Auto;
			else
				authMethods = AuthenticationMethods.Regular; // Klartext
		}

		public static void loginToImap()
		{
			// Relies on setCredentials having run first; connect or login failures are swallowed
			// and leave the client disconnected.
			if (!ImapConnection.IsConnected)
			{
				try
				{
					ImapConnection.Connect(IMAPServer, IMAPPort);

					ImapConnection.Login(IMAPUser, IMAPpwd, authMethods);
				}
				catch (System.Exception)
				{
				}
			}
		}

		public static void copyEmailsToDatabase(bool overwriteProgrammstart = false)
		{
			MailBee.Global.LicenseKey = "YOUR-MAILBEE-LICENSE-KEY";
			// Set back to true on every exit, including the early returns and after swallowed
			// errors, so callers can poll it.
			EMailLoadedComplete = false;

			if (ImapClient == null)
			{
				try
				{
					ImapClient = new Imap();
				}
				catch (MailBeeException e)
				{
					MessageBox.Show(e.Message, "Error");
				}
			}

			setCredentials();

			// Without a configured server nothing is downloaded.
			if (String.IsNullOrEmpty(IMAPServer))
			{
				EMailLoadedComplete = true;
				return;
			}

			loginToImap();
			
			// Download is skipped unless the startup setting allows it or the caller forces it
			// through overwriteProgrammstart.
			if (!publicProperties.Instance().PropertiesClass.NutzeIMAPeMailAbholungBeiProgrammstart && !overwriteProgrammstart)
			{
				EMailLoadedComplete = true;
				return;
			}

			try
			{
				getEMailsFromDatabase();
				List<string> o = new List<string>();
				// Allowed folder names come from the stored document named EMailFolders; if it is
				// absent the list stays empty and no folder is processed.
				centralStorageEngine allowedFolder = XpoDefault.Session.FindObject<centralStorageEngine>(new BinaryOperator("DocName", "EMailFolders"));
				if (allowedFolder != null)
				{
					o = Helpers.convertToList(allowedFolder.RtfText);
				}

				FolderCollection mlfoo = ImapClient.DownloadFolders();

				foreach (string msg in o)
				{
					try
					{
					selectedFolderFullPath = msg;
					// Takes the short name of the folder whose full name matches; if none matches,
					// the previous folder's short name remains.
					foreach (Folder fo in mlfoo)
					{
						if (fo.Name == msg)
							selectedFolderShortName = fo.ShortName;
					}

					ImapClient.SelectFolder(msg);
					// Searches for all messages in the folder; envelopes are only downloaded when
					// the search finds any.
					uids = (MessageNumberCollection)ImapClient.Search(false, "ALL", null);

					if (uids.Count > 0)
					{
						envelopes = ImapClient.DownloadEnvelopes(uids.ToString(), false);

						if (envelopes != null)
						{
							FillMessageList();
						}
					}
					}
					catch (System.Exception)
					{
						// An error in one folder does not stop the remaining folders.
					}
				}
			}
			catch (System.Exception)
			{
			}
			EMailLoadedComplete = true;
		}


		private delegate void FillMessageListDelegate();
		private static void FillMessageList()
		{
			try
			{
				getEMailsFromDatabase(selectedFolderFullPath);
				foreach (Envelope env in envelopes)
				{
					// Skips UIDs already stored, and adding each saved UID below also prevents a
					// second save in the same run.
					if (!dataEmails.Contains(env.Uid.ToString()))
					{

						try
						{
							MailMessage msg;

							msg = ImapClient.DownloadEntireMessage(env.Uid, true);

							tblEMails mail = new tblEMails(SessionToUse);
							mail.BCC = msg.Bcc.AsString;
							mail.CC = msg.Cc.AsString;
							mail.Date = msg.Date;
							mail.DateReceived = msg.DateReceived;
							mail.From = msg.From.Email;
							mail.hasAttachments = msg.HasAttachments;
							mail.isValid = env.IsValid;
							mail.MessageID = msg.MessageID;
							mail.Subject = Unidecoder.Unidecode(msg.Subject);
							mail.To = msg.To.AsString;
							mail.UID = msg.UidOnServer.ToString();
							mail.fullPathName = selectedFolderFullPath;
							mail.pathName = selectedFolderShortName;
							mail.mailAccount = IMAPUser;

							var convertedMailLIst = Data.centralTempDataStore.Instance().mailingList;
							var foundmail = convertedMailLIst.Where(c => c.Value == mail.From).FirstOrDefault();
							// The first mailing-list entry whose value equals the sender supplies
							// the contact key; with no match the default key is stored.
							mail.AttachedTo = foundmail.Key;

							mail.setOrignalMessage(msg);

							mail.Save();

							dataEmails.Add(env.Uid.ToString());
						}
						catch (System.Exception)
						{

						}


					}

					// Processes pending window messages after each envelope so the UI stays
					// responsive during long downloads.
					Application.DoEvents();
				}
			}
			catch (System.Exception)
			{
			}
		}


		private static void OnEnvelopeDownloaded(object sender, ImapEnvelopeDownloadedEventArgs e)
		{
		}
	}
}
