/*
 * Base class for database access layers in which most members are virtual and return placeholder
 * results (false, an empty DataTable, an empty string, an empty byte array, null or -1), so a
 * derived backend overrides the operations it supports and callers otherwise get these defaults.
 * Only three members do more: the connection string property keeps its value in a private field,
 * byteArrayToImage loads an image from a file, and RetriveProperties fills an XPO view with
 * properties from its class metadata.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;

namespace Datenbank.DBAL
{
	public class CDBAL
	{
		/// <summary>
		/// Backing field for ConStringThreadSave; it stays null until the property setter is
		/// called.
		/// </summary>
		private String conStringThreadSave;
		public virtual bool OpenSession() { return false; }
		public virtual bool CloseSession() { return false; }
		public virtual bool OpenSessionMedia() { return false; }
		public virtual bool isOpen() { return false; }
		public virtual bool CloseSessionMedia() { return false; }
		public virtual DataTable Query(String _query, bool write) { return new DataTable(); }
		public virtual DataTable Query(String _query, bool write, bool _dbConnectMedia) { return new DataTable(); }
		public virtual DataTable Query(String _query, bool write, bool OpenSession1, bool CloseSession1) { return new DataTable(); }
		public virtual DataTable QueryDBUpdate(String _query, bool write, bool OpenSession1, bool CloseSession1) { return new DataTable(); }
		public virtual DataTable CreateQuery(String _query) { return new DataTable(); }
		public virtual DataTable CreateQueryMedia(string _query) { return new DataTable(); }
		public virtual String UpdateQuery(String targetTable, DataRow dr) { return ""; }
		public virtual String UpdateQuery(String targetTable, DataRow dr, bool _newRow) { return ""; }
		public virtual String UpdateQueryMedia(String targetTable, DataRow dr, bool _media) { return ""; }
		public virtual String UpdateQuery(String targetTable, DataRow dr, bool Open, bool Close ) { return ""; }
 		public virtual bool UpdateQuery(String targetTable, int sheetNumber, String targetColumn, String Strvalue, bool Bvalue ) { return false; }	
		public virtual String ToDate(DateTime _date ) { return ""; }
		public virtual String ToDateTime(DateTime _date) { return ""; }
		public virtual bool ToBool(int _value) {	return false; }
		/// <summary>
		/// This overload maps a bool to an int and returns -1 by default, while the ToBool above
		/// maps an int to a bool.
		/// </summary>
		public virtual int ToBool(bool _value ) { return -1; }
		public virtual bool FromBool(int _value ) { return false; }

		public virtual byte[] SavePicToDB(FileStream filestream) { return new byte[0]; }
		public virtual FileStream GetPicFromDB(byte[] blob, string filetype, int index) { return null; }

		public virtual byte[] SaveObjToDB(object obj) { return new byte[0]; }
		public virtual object  GetObjFromDB(byte[] bytes) { return null; }

		public virtual Image byteArrayToImage(byte[] byteArrayIn)
		{
			// The image comes from the file a.bmp in the application base directory, joined with a
			// backslash. Image.FromStream throws if that file is missing or is not a readable
			// image.
			return Image.FromStream(new FileStream(System.AppDomain.CurrentDomain.BaseDirectory + "\\a.bmp", FileMode.Open, FileAccess.Read));
		}

		public virtual void QueryDiagnosisConfig(String queryname, String param1, String param2) { }
		public virtual void QueryBehandlungConfig(String queryname, String param1, String param2) { }

		public virtual String TypeOf() { return ""; }
		public virtual String dbSession() { return ""; }
		public virtual DevExpress.Xpo.SimpleDataLayer dbSessionDL() { return null; }
		public virtual DevExpress.Xpo.SimpleDataLayer dbSessionDL(bool ohneSchemaUpdate) { return null; }
		/// <summary>
		/// Defaults to false through the property initializer unless a derived class overrides it.
		/// </summary>
		public virtual bool UseInBlazorWithObjectSpaceClasses { get; set; } = false;
		public virtual String ConStringThreadSave { 
			get { return conStringThreadSave; } 
			set { conStringThreadSave = value; }
		}

		/// <summary>
		/// Get-only auto property, so it stays null in this class.
		/// </summary>
		public virtual DevExpress.Xpo.IDataLayer DataLayer { get; }
		public virtual DevExpress.Xpo.IDataLayer GetDataLayer() { return null; }
		public virtual DevExpress.Xpo.Session GetNewSession() { return null; }
		public virtual DevExpress.Xpo.UnitOfWork GetNewUnitOfWork() { return null; }
		public virtual DevExpress.Xpo.ExplicitUnitOfWork GetExplicitNewUnitOfWork() { return null; }
		public virtual String XPOConnectionString { get; set; }
		public virtual void RetriveProperties(DevExpress.Xpo.XPView view) {
			// A view without class metadata is left unchanged.
			if (view.ObjectClassInfo == null) return;
			// Only members that are persistent, public and not delayed are added, each as an
			// OperandProperty named after the member.
			foreach (DevExpress.Xpo.Metadata.XPMemberInfo mem in view.ObjectClassInfo.Members)
				if (mem.IsPersistent && mem.IsPublic && !mem.IsDelayed)
					view.AddProperty(new DevExpress.Data.Filtering.OperandProperty(mem.Name));
		}
	}
}
