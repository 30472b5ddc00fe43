/*
 * Holds one profile's localization, database server and proxy values as strings, which
 * SettingsFileReader.GetSettingsFile builds from the decrypted XML. All values come in through the
 * constructor and the Get methods return them unchanged. Only the alternate address and
 * GetServerNameAlternative can change after construction, and GetServerNameAlternative starts out
 * equal to the server name.
 */
using System.Security.Cryptography;
using System.Security.Cryptography.Xml;
using System.Runtime.CompilerServices;

namespace XmlFiles
{
	public class SettingsFile
	{
		protected string locLang;
		protected string dbServerName;
		protected string dbServerType;
		protected string database;
		protected string mediaDatabase;
		protected string dbUser;
		protected string dbPassword;
		protected string proxyHost;
		protected string proxyPort;
		protected string proxyUser;
		protected string proxyPassword;

		/// <summary>
		/// Public server type strings; nothing in this class checks dbServerType against them.
		/// </summary>
		public const string SERVER_TYPE_MYSQL = "MySQL";
		public const string SERVER_TYPE_ACCESS = "Access";
		protected string dbPath;
		protected string dbPort;
		
		/// <summary>
		/// Carries the AlternateAdress text from the DbServer section and may be null when the file
		/// has no such element.
		/// </summary>
		public string alternateAdress
		{
			get
			{
				return this._AlternateAdress;
			}
			set
			{
				this._AlternateAdress = value;
			}
		}

		protected string dbAlternateAdress;

		public string GetDbPort()
		{
			return dbPort;
		}

		public string GetDBPath()
		{
			return dbPath;
		}


		/// <summary>
		/// Stores every argument as given, with no null or format checks, so both ports remain
		/// strings for callers to parse. dbPath and dbPort come after the proxy values in this
		/// parameter order, so positional calls must keep that order.
		/// </summary>
		public SettingsFile(string localization, string dbServerName, string dbServerType, string database, string mediaDatabase,
						 string dbUser, string dbPassword, string proxyHost, string proxyPort,
						 string proxyUser, string proxyPassword, string dbPath, string dbPort, string alterNateAdress)

		{
			this.locLang = localization;
			this.dbServerName = dbServerName;
			this.dbServerType = dbServerType;
			this.database = database;
			this.mediaDatabase = mediaDatabase;
			this.dbUser = dbUser;
			this.dbPassword = dbPassword;
			this.proxyHost = proxyHost;
			this.proxyPort = proxyPort;
			this.proxyUser = proxyUser;
			this.proxyPassword = proxyPassword;
			this.dbPath = dbPath;
			this.dbPort = dbPort;
			this.alternateAdress = alterNateAdress;
			// Seeds the alternative server name with the primary one, so it is only null when
			// dbServerName is.
			GetServerNameAlternative = dbServerName;
		}

		public string GetLocalization()
		{
			return locLang;
		}

		protected string _AlternateAdress;
		private string _GetServerNameAlternative;
		/// <summary>
		/// A settable copy of the server name; assigning it leaves GetServerName unchanged.
		/// </summary>
		public string GetServerNameAlternative
		{
			get
			{
				return this._GetServerNameAlternative;
			}
			set
			{
				this._GetServerNameAlternative = value;
			}
		}
		public string GetServerName()
		{
			return dbServerName;
		}

		public string GetServerType()
		{
			return dbServerType;
		}

		public string GetDatabase()
		{
			return database;
		}

		public string GetMediaDatabase()
		{
			return mediaDatabase;
		}

		public string GetDbUser()
		{
			return dbUser;
		}

		public string GetDbPassword()
		{
			// Returns the password as plain text, because the reader decrypts the DbServer section
			// before building this object.
			return dbPassword;
		}

		public string GetProxyHost()
		{
			return proxyHost;
		}

		public string GetProxyPort()
		{
			return proxyPort;
		}

		public string GetProxyUser()
		{
			return proxyUser;
		}

		public string GetProxyPassword()
		{
			return proxyPassword;
		}
	}
}
