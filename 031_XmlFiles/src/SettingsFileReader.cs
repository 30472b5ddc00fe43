/*
 * Finds settings profiles in a folder and turns one of them into a SettingsFile. LoadData scans
 * the folder for files named like name.sttg.xml and caches their FileInfo objects and base names.
 * The Get methods fill that cache on first use, and RefreshData clears it. GetSettingsFile goes
 * through GetDecryptedDocument, which opens the profile's file and decrypts the EncryptedData
 * inside DbServer and Proxy with a fixed TripleDES key. It then swaps the decrypted sections back
 * into the document before the individual values are read.
 */
using System;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;
using System.Security.Cryptography.Xml;
using System.Text;
using System.Xml;
using System.Collections;
using System.Text.RegularExpressions;

namespace XmlFiles
{
	public class SettingsFileReader
	{
		/// <summary>
		/// Profile names that run parallel by index to files; both are null until LoadData runs and
		/// again after RefreshData.
		/// </summary>
		protected string[] settingNames;
		protected FileInfo[] files;
		protected string folder;

        public SettingsFileReader(string folderPath)
		{
			folder = folderPath;
		}

        public SettingsFileReader()
		{
			folder = Path.Combine(System.AppDomain.CurrentDomain.SetupInformation.ApplicationBase, "xml");
		}

        public string[] GetSettingNames()
		{
			if (settingNames == null)
				LoadData();
			return settingNames;
		}

        public FileInfo[] GetSettingFiles()
		{
			if (files == null)
				LoadData();
			return files;
		}

        /// <summary>
        /// Does a linear, case-sensitive search for the file named exactly profileName plus
        /// ".sttg.xml", so "demo" matches only demo.sttg.xml. Returns null when no file matches.
        /// </summary>
        public FileInfo GetSettingFileInfo(string profileName)
		{
			if (files == null)
				LoadData();

			FileInfo wanted_file_info = null;
			foreach (FileInfo file_info in files)
			{
				if (file_info.Name == profileName + ".sttg.xml")
				{
					wanted_file_info = file_info;
					break;
				}
			}
			return wanted_file_info;
		}

        /// <summary>
        /// A missing profile file makes GetDecryptedDocument dereference a null FileInfo and throw.
        /// Each required value comes from the first element with that tag in its section, and a
        /// missing one makes the [0] lookup null, so InnerText throws.
        /// </summary>
        public SettingsFile GetSettingsFile(string profileName)
		{
			XmlDocument doc = this.GetDecryptedDocument(profileName);
			XmlNode settings = doc.GetElementsByTagName("SETTINGS")[0];
			XmlDocument settingsDoc = new XmlDocument();
			settingsDoc.AppendChild(settingsDoc.ImportNode(settings, true));

			XmlNode localizationNode = settingsDoc.GetElementsByTagName("Localization")[0];
			XmlDocument localizationDoc = new XmlDocument();
			localizationDoc.AppendChild(localizationDoc.ImportNode(localizationNode, true));

			XmlNode dbServerNode = settingsDoc.GetElementsByTagName("DbServer")[0];
			XmlDocument dbServerDoc = new XmlDocument();
			dbServerDoc.AppendChild(dbServerDoc.ImportNode(dbServerNode, true));

			// Separate documents per section matter because Port, User and Password occur in both
			// DbServer and Proxy. A search over all of SETTINGS would return the DbServer values
			// for the proxy.
			XmlNode proxyNode = settingsDoc.GetElementsByTagName("Proxy")[0];
			XmlDocument proxyDoc = new XmlDocument();
			proxyDoc.AppendChild(proxyDoc.ImportNode(proxyNode, true));

			string locLang = localizationDoc.GetElementsByTagName("Lang")[0].InnerText;

			string dbServerName = dbServerDoc.GetElementsByTagName("Name")[0].InnerText;
			string dbServerType = dbServerDoc.GetElementsByTagName("Type")[0].InnerText;
			string dbPath = dbServerDoc.GetElementsByTagName("DBPath")[0].InnerText;
			string dbPort = dbServerDoc.GetElementsByTagName("Port")[0].InnerText;
			string database = dbServerDoc.GetElementsByTagName("Database")[0].InnerText;
			string mediaDatabase = dbServerDoc.GetElementsByTagName("MediaDatabase")[0].InnerText;
			string dbUser = dbServerDoc.GetElementsByTagName("User")[0].InnerText;
			string dbPassword = dbServerDoc.GetElementsByTagName("Password")[0].InnerText;
			string proxyHost = proxyDoc.GetElementsByTagName("Host")[0].InnerText;
			string proxyPort = proxyDoc.GetElementsByTagName("Port")[0].InnerText;
			string proxyUser = proxyDoc.GetElementsByTagName("User")[0].InnerText;
			string proxyPassword = proxyDoc.GetElementsByTagName("Password")[0].InnerText;
			// AlternateAdress is optional. When it is absent, the exception is swallowed and the
			// field keeps any earlier value, which is null on a fresh reader.
			try
			{
				alternateAdresss = dbServerDoc.GetElementsByTagName("AlternateAdress")[0].InnerText;
			}
			catch
			{

			}

			return new SettingsFile(locLang, dbServerName, dbServerType, database, mediaDatabase,
								 dbUser, dbPassword, proxyHost, proxyPort, proxyUser, proxyPassword, dbPath, dbPort,alternateAdresss);
		}

        /// <summary>
        /// Clears the cache so the next Get call rescans the folder, picking up added or removed
        /// profiles.
        /// </summary>
        public void RefreshData()
		{
			settingNames = null;
			files = null;
		}

        protected void LoadData()
		{

			if (this.folder == null)
				this.folder = Path.Combine(System.AppDomain.CurrentDomain.SetupInformation.ApplicationBase, "xml");

			string actualFolder;
			// A folder string containing "file:" loses its first six characters, so
			// "file:/C:/app/xml" becomes "C:/app/xml".
			if (folder.Contains("file:"))
			{
				actualFolder = folder.Remove(0, 6);
			}
			else
			{
				actualFolder = folder;
			}

			DirectoryInfo directory_info = new DirectoryInfo(actualFolder);
			FileInfo[] info_files = directory_info.GetFiles("*.xml");

			// Accepts names made of letters, digits, underscores or hyphens, then any one
			// character (the unescaped '.'), then "sttg.xml", for example "office_1.sttg.xml".
			Regex regex = new Regex("^[a-zA-Z0-9_-]+.sttg.xml$");
			ArrayList names_list = new ArrayList();
			ArrayList files_list = new ArrayList();
			foreach (FileInfo file_info in info_files)
			{
				if (regex.IsMatch(file_info.Name))
				{
					// Keeps the text before the first dot, so "office_1.sttg.xml" gives the
					// profile name "office_1".
					names_list.Add(file_info.Name.Substring(0, file_info.Name.IndexOf(".")));
					files_list.Add(file_info);
				}
			}
			// Both arrays are filled in the same loop, so index i refers to the same profile in
			// files and settingNames.
			files = (FileInfo[])files_list.ToArray(typeof(FileInfo));
			settingNames = (string[])names_list.ToArray(typeof(string));
		}

        /// <summary>
        /// Returns the whole document with the DbServer and Proxy contents replaced by decrypted
        /// XML. Decryption works on the loaded document, so closing the reader afterwards does not
        /// affect it.
        /// </summary>
        public XmlDocument GetDecryptedDocument(string profileName)
		{
			FileInfo infoFile = this.GetSettingFileInfo(profileName);
			XmlDocument doc = new XmlDocument();
			XmlTextReader XmlReader = new XmlTextReader(infoFile.FullName);
			XmlReader.XmlResolver = null;
			doc.Load(XmlReader);
			DecryptSymmetrically(doc);

			XmlReader.Close();
			return doc;
		}

        /// <summary>
        /// Asymmetric variant: maps the RSA key from the named CSP key container to KeyName, so
        /// DecryptDocument can decrypt in place the EncryptedData elements whose key info names
        /// that key.
        /// </summary>
        protected void Decrypt(XmlDocument Doc, string KeyName)
		{
			// Assign the private key to the RSACryptoServiceProvider instance, 
			// using their key container.

			// Pass the CspParameters to the RSACryptoServiceProvider.

			CspParameters cspParams = new CspParameters();
			cspParams.KeyContainerName = "XML_ENC_RSA_KEY";
			RSACryptoServiceProvider Key = new RSACryptoServiceProvider(cspParams);

			// Create a new instance of the EncryptedXml class and use it to 
			// decrypt the XmlDocument.
			EncryptedXml exml = new EncryptedXml(Doc);
			exml.AddKeyNameMapping(KeyName, Key);
			exml.DecryptDocument();
		}

        /// <summary>
        /// For each section, the first EncryptedData is decrypted in a copied document. The
        /// original section is then removed, and a new element with the same name is appended at
        /// the end of SETTINGS. The copy's InnerXml includes its root, so the new element wraps a
        /// nested DbServer or Proxy; GetSettingsFile still finds the values because tag lookups
        /// search all descendants.
        /// </summary>
        protected void DecryptSymmetrically(XmlDocument doc)
		{
			XmlNode settings = doc.GetElementsByTagName("SETTINGS")[0];
			XmlDocument settingsDoc = new XmlDocument();
			settingsDoc.AppendChild(settingsDoc.ImportNode(settings, true));

			XmlNode dbServerNode = settingsDoc.GetElementsByTagName("DbServer")[0];
			XmlDocument dbServerDoc = new XmlDocument();
			dbServerDoc.AppendChild(dbServerDoc.ImportNode(dbServerNode, true));
			XmlElement dbElement = dbServerDoc.GetElementsByTagName("EncryptedData")[0] as XmlElement;
			DecryptSymmetrically(dbElement);
			// Removal must come after decryption, since the copy was taken from settingsDoc and no
			// longer depends on doc.
			settings.RemoveChild(settings.SelectSingleNode("DbServer"));
			XmlElement dbServerElement = doc.CreateElement("DbServer");
			dbServerElement.InnerXml = dbServerDoc.InnerXml;
			settings.AppendChild(dbServerElement);

			XmlNode proxyNode = settingsDoc.GetElementsByTagName("Proxy")[0];
			XmlDocument proxyDoc = new XmlDocument();
			proxyDoc.AppendChild(proxyDoc.ImportNode(proxyNode, true));
			XmlElement proxyElement = proxyDoc.GetElementsByTagName("EncryptedData")[0] as XmlElement;
			DecryptSymmetrically(proxyElement);
			settings.RemoveChild(settings.SelectSingleNode("Proxy"));
			XmlElement proxyServerElement = doc.CreateElement("Proxy");
			proxyServerElement.InnerXml = proxyDoc.InnerXml;
			settings.AppendChild(proxyServerElement);
		}
		/// <summary>
		/// Follows the same steps as the one-argument overload; the Update flag is not read.
		/// </summary>
		protected void DecryptSymmetrically(XmlDocument doc,bool Update)
		{
			XmlNode settings = doc.GetElementsByTagName("SETTINGS")[0];
			XmlDocument settingsDoc = new XmlDocument();
			settingsDoc.AppendChild(settingsDoc.ImportNode(settings, true));

			XmlNode dbServerNode = settingsDoc.GetElementsByTagName("DbServer")[0];
			XmlDocument dbServerDoc = new XmlDocument();
			dbServerDoc.AppendChild(dbServerDoc.ImportNode(dbServerNode, true));
			XmlElement dbElement = dbServerDoc.GetElementsByTagName("EncryptedData")[0] as XmlElement;
			DecryptSymmetrically(dbElement);
			settings.RemoveChild(settings.SelectSingleNode("DbServer"));
			XmlElement dbServerElement = doc.CreateElement("DbServer");
			dbServerElement.InnerXml = dbServerDoc.InnerXml;
			settings.AppendChild(dbServerElement);

			XmlNode proxyNode = settingsDoc.GetElementsByTagName("Proxy")[0];
			XmlDocument proxyDoc = new XmlDocument();
			proxyDoc.AppendChild(proxyDoc.ImportNode(proxyNode, true));
			XmlElement proxyElement = proxyDoc.GetElementsByTagName("EncryptedData")[0] as XmlElement;
			DecryptSymmetrically(proxyElement);
			settings.RemoveChild(settings.SelectSingleNode("Proxy"));
			XmlElement proxyServerElement = doc.CreateElement("Proxy");
			proxyServerElement.InnerXml = proxyDoc.InnerXml;
			settings.AppendChild(proxyServerElement);
		}

        /// <summary>
        /// Decrypts one EncryptedData element in place. The ASCII key string yields 16 bytes, which
        /// matches KeySize 128 for TripleDES. EncryptedXml.DecryptData applies that key to the
        /// cipher data loaded from the element, and ReplaceData then puts the plaintext XML where
        /// the element stood.
        /// </summary>
        protected void DecryptSymmetrically(XmlElement element)
		{
			ASCIIEncoding ascii = new ASCIIEncoding();
			SymmetricAlgorithm rijndael = new TripleDESCryptoServiceProvider();
			rijndael.KeySize = 128;
			String key = "PLACEHOLDER_KEY1";
			rijndael.Key = ascii.GetBytes(key);
			// create EncryptedData for symmetric algorithm from XML Element
			EncryptedData encryptedData = new EncryptedData();
			encryptedData.LoadXml(element);
			EncryptedXml encryptedXml = new EncryptedXml();
			byte[] outputData = encryptedXml.DecryptData(encryptedData, rijndael);
			encryptedXml.ReplaceData(element, outputData);
		}
		/// <summary>
		/// Holds the last AlternateAdress that GetSettingsFile read; it is not reset between calls.
		/// </summary>
		private string alternateAdresss;
	}
}
