/*
 * Reads an XML settings file from the application's "xml" folder and keeps the text of the first
 * Profile element found under its first SETTINGS element, which GetProfileName then returns. Each
 * constructor stores a path in filePath and then calls a LoadFileData overload. The parameterless
 * overload always opens the default sttg.xml in that folder, while the string overload opens the
 * path passed in.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Security.Cryptography.Xml;
using System.Xml;
namespace XmlFiles
{
	public class PersistentSettingFileReader
	{
		protected string filePath;
		protected string profileName;

		public PersistentSettingFileReader(string path)
		{
			filePath = path;
			LoadFileData(path);
		}

		public PersistentSettingFileReader()
		{

			String xml_path = Path.Combine(AppDomain.CurrentDomain.SetupInformation.ApplicationBase, "xml");
			this.filePath = string.Format("{0}\\sttg.xml", xml_path);

			LoadFileData();
		}

		public PersistentSettingFileReader(bool Update)
		{

			String xml_path = Path.Combine(AppDomain.CurrentDomain.SetupInformation.ApplicationBase, "xml");
			this.filePath = string.Format("{0}\\License_sttg.xml", xml_path);

			LoadFileData();
		}

		protected void LoadFileData()
		{
			string xmlfolder = Path.Combine(AppDomain.CurrentDomain.SetupInformation.ApplicationBase, "xml");

			// Whatever path a constructor stored, filePath is set to the default sttg.xml under
			// the xml folder before the file is opened.
			if (filePath != xmlfolder + "\\sttg.xml")
			{
				filePath = xmlfolder + "\\sttg.xml";
			}

			XmlDocument doc = new XmlDocument();
			XmlTextReader XmLReader = new XmlTextReader(filePath);
			// A null resolver keeps the reader from fetching external DTDs or entities that the
			// file refers to.
			XmLReader.XmlResolver = null;
			doc.Load(XmLReader);
			XmLReader.Close();

			XmlNode profile = doc.GetElementsByTagName("SETTINGS")[0];
			XmlDocument profileDoc = new XmlDocument();
			// Importing a deep copy of SETTINGS into its own document limits the Profile search to
			// that subtree; if either element is absent, this step or the InnerText read below
			// fails.
			profileDoc.AppendChild(profileDoc.ImportNode(profile, true));
			XmlNode nameNode = profileDoc.GetElementsByTagName("Profile")[0];
			profileName = nameNode.InnerText;
		}

        protected void LoadFileData(string p)
		{
           

            string xmlfolder = Path.Combine(AppDomain.CurrentDomain.SetupInformation.ApplicationBase, "xml");

            if (filePath != xmlfolder + "\\sttg.xml")
            {
                filePath = xmlfolder + "\\sttg.xml";
            }

            XmlDocument doc = new XmlDocument();
			// Only p is read here, so the filePath adjustment above does not affect which file is
			// loaded.
			XmlTextReader XmLReader = new XmlTextReader(p);
			XmLReader.XmlResolver = null;
			doc.Load(XmLReader);
			XmLReader.Close();

			XmlNode profile = doc.GetElementsByTagName("SETTINGS")[0];
			XmlDocument profileDoc = new XmlDocument();
			profileDoc.AppendChild(profileDoc.ImportNode(profile, true));
			XmlNode nameNode = profileDoc.GetElementsByTagName("Profile")[0];
			profileName = nameNode.InnerText;
		}

		public string GetProfileName()
		{
			return profileName;
		}
	}
}
