/*
 * Gives the rest of the program an OleDb gateway to two Jet database files, behind the CDBAL
 * overrides: a main file on g_connect and a media file on g_connectMedia. Query text containing
 * CALL is split by hand into a saved-query name plus positional Variant parameters; any other text
 * runs as plain SQL. Row writes go through an OleDbDataAdapter with a generated command builder,
 * and helper methods convert dates, booleans, pictures and serialized objects. The two Config
 * methods open g_connect once, chain many Query calls that rely on that open session, and finish
 * by renumbering the Master/Slave bounds of the hierarchy tables.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;
using System.IO;
using DevExpress.Xpo.DB;
using DevExpress.Xpo;
using System.Data.SqlClient;
using System.Collections;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using Datenbank.Login;
namespace Datenbank.Access
{
	/// <summary>
	/// Every public operation overrides a CDBAL member, so callers can hold the base type and still
	/// reach this Access backend; TypeOf tells them which backend they have.
	/// </summary>
	public class CAccess : Datenbank.DBAL.CDBAL
	{

		/// <summary>
		/// The {0} slot takes the full file path; the Jet 4.0 OLE DB provider named here opens .mdb
		/// files.
		/// </summary>
		private const string ConnectStringFormat = "Provider=Microsoft.Jet.OLEDB.4.0; Data source={0};";
		/// <summary>
		/// Static, so each constructor call overwrites it for all instances; it is read only while
		/// the same constructor builds a connection, so connections that already exist keep the
		/// string they were created with.
		/// </summary>
		private static string ConnectString;
		private static string ConnectStringMedia;
        
		/// <summary>
		/// Main connection. Every Query overload except the three-argument one, all UpdateQuery
		/// overloads and both Config methods run on it; OpenSession and CloseSession change its
		/// state.
		/// </summary>
		public OleDbConnection g_connect;
		/// <summary>
		/// Media connection. Only the two- and three-argument constructors create it, so the media
		/// methods need one of those constructors.
		/// </summary>
		private OleDbConnection g_connectMedia;
        /// <summary>
        /// Each call that uses them assigns fresh objects to these shared fields, so two
        /// overlapping calls on one instance would overwrite each other's adapter, builder and
        /// command.
        /// </summary>
        private OleDbDataAdapter da;
        private OleDbCommandBuilder cb;
        private OleDbCommand comm;

		private string server;
		/// <summary>
		/// File name as passed to the constructor, before any directory is prepended; dbSessionDL
		/// combines it with path1.
		/// </summary>
		private string database;
		private string username;
		private string pwd;
		/// <summary>
		/// Base directory: StartupPath in the first two constructors, the caller's path in the
		/// third.
		/// </summary>
		string path1;
		/// <summary>
		/// Scratch buffers of the CALL argument parsers; stst is an instance field that a parser
		/// clears after it completes a quoted argument.
		/// </summary>
		string st1;
		string stst;
		/// <summary>
		/// Backing field of queryRem: the unparsed text the four-argument Query keeps so that it
		/// can restart after rewriting _query.
		/// </summary>
		string _QueryRem;
		/// <summary>
		/// Holds the result of CreateQuery and CreateQueryMedia, the input text rewritten with TOP
		/// 1.
		/// </summary>
		string query_;
		/// <summary>
		/// SELECT templates for the adapter-based UpdateQuery on the main file and UpdateQueryMedia
		/// on the media file.
		/// </summary>
		string queryString;
		string queryString1;


		/// <summary>
		/// Opens nothing: it only builds g_connect from _filename exactly as given, and leaves
		/// g_connectMedia null.
		/// </summary>
		public CAccess(string _filename)
		{
			this.database = _filename;
			path1 =Application.StartupPath;
			ConnectString = string.Format(ConnectStringFormat, _filename);
			this.g_connect = new OleDbConnection(ConnectString);
		}

		/// <summary>
		/// Builds both connections without opening either one.
		/// </summary>
		public CAccess(string _filename, string _mediaFileName)
		{
			this.database = _filename;
			path1 = Application.StartupPath;

			// A name containing any backslash counts as a full path, and both names are then used
			// unchanged. Otherwise both get StartupPath\data\ in front, so main.mdb becomes
			// StartupPath + \data\main.mdb. The media name follows the main name's case: a bare
			// media name next to a full main path stays bare.
			if (_filename.Contains(@"\"))
			{} else
			{
				_filename = Application.StartupPath + @"\data\" + _filename;
				_mediaFileName = Application.StartupPath + @"\data\" + _mediaFileName;
			}

			// OleDbConnection parses the string when it is constructed, so a malformed string
			// throws here. The catch shows a notice and repeats the same construction once; a
			// second failure leaves the constructor with that exception.
			try
			{
				ConnectString = string.Format(ConnectStringFormat, _filename);
				this.g_connect = new OleDbConnection(ConnectString);


				ConnectStringMedia = string.Format(ConnectStringFormat, _mediaFileName);
				this.g_connectMedia = new OleDbConnection(ConnectStringMedia);



			}
			catch (Exception)
			{
				MessageBox.Show("Prerequisit Performance... (.mdb) - Press OK");
				ConnectString = string.Format(ConnectStringFormat, _filename);
				this.g_connect = new OleDbConnection(ConnectString);

				ConnectStringMedia = string.Format(ConnectStringFormat, _mediaFileName);
				this.g_connectMedia = new OleDbConnection(ConnectStringMedia);


			}


		}

		/// <summary>
		/// Like the two-file constructor, but relative names are resolved against the caller's path
		/// instead of StartupPath.
		/// </summary>
		public CAccess(string _filename, string _mediaFileName, string path)
		{
			this.database = _filename;
			path1 = path;

			if (_filename.Contains(@"\"))
			{} else
			{
				// Only the main file uses Path.Combine(path, name); the media file always goes
				// under path\data. With path C:\app and the names a.mdb and m.mdb, the results are
				// C:\app\a.mdb and C:\app\data\m.mdb.
				_filename = Path.Combine(path, _filename);
				_mediaFileName = path + @"\data\" + _mediaFileName;
				// The pattern replaced is the four characters quote, backslash, backslash, quote,
				// so a plain doubled backslash in the path is left as it is.
				_filename = _filename.Replace(@"'\\'", @"'\'");
				_mediaFileName = _mediaFileName.Replace(@"'\\'", @"'\'");
			}

			// As in the two-file constructor, a failed construction is reported and then tried
			// once more.
			try
			{
				ConnectString = string.Format(ConnectStringFormat, _filename);
				this.g_connect = new OleDbConnection(ConnectString);


				ConnectStringMedia = string.Format(ConnectStringFormat, _mediaFileName);
				this.g_connectMedia = new OleDbConnection(ConnectStringMedia);



			}
			catch (Exception)
			{
				MessageBox.Show("Prerequisit Performance... (.mdb) - Press OK");
				ConnectString = string.Format(ConnectStringFormat, _filename);
				this.g_connect =new OleDbConnection(ConnectString);

				ConnectStringMedia = string.Format(ConnectStringFormat, _mediaFileName);
				this.g_connectMedia = new OleDbConnection(ConnectStringMedia);


			}


		}


	
		
		//----------------------------------------------------------------------------
		/// <summary>
		/// CREATING NEW XPO DATASTORE (DRIVER. CONNECTION)
		/// </summary>
		public override DevExpress.Xpo.SimpleDataLayer dbSessionDL()
		{
			// Both branches return the same thing: an XPO SimpleDataLayer over a MyCustomXPOACCESS
			// provider that wraps the existing g_connect. AutoCreateOption.DatabaseAndSchema lets
			// XPO create the database and schema objects it needs.
			if (path1.ToString() == Application.StartupPath.ToString())
			{
				
				string rs = AccessConnectionProvider.GetConnectionString(Path.Combine(path1, database));
				return new DevExpress.Xpo.SimpleDataLayer(new MyCustomXPOACCESS(g_connect, AutoCreateOption.DatabaseAndSchema));
			}
			else
			{
				
				string rs = AccessConnectionProvider.GetConnectionString(Path.Combine(path1, database));
				return new DevExpress.Xpo.SimpleDataLayer(new MyCustomXPOACCESS(g_connect, AutoCreateOption.DatabaseAndSchema));
			}
		}

		//----------------------------------------------------------------------------
		/// <summary>
		/// Copying the database to start directory
		/// </summary>
		private  void DBCopy(string _filename, string _dirname)
		{

			// Searches recursively below _dirname for a file whose name matches _filename,
			// ignoring case, and copies it into StartupPath, overwriting any file already there.
			// Files lying directly in StartupPath's parent folder are not considered; only its
			// subfolders are searched.
			DirectoryInfo dr = new DirectoryInfo(_dirname);
			if (_dirname != new DirectoryInfo(Application.StartupPath).Parent.FullName)
			{
				foreach (FileInfo fi in dr.GetFiles())
				{
					if (fi.Name.ToLower() == _filename.ToLower())
					{
						fi.CopyTo(Application.StartupPath + @"\" + fi.Name, true);
						// This return ends only the current level of recursion. The caller's loop
						// goes on with its remaining subfolders, so a later match elsewhere is
						// also copied and overwrites this one.
						return;
					}

				}
			}
			// StartupPath itself is skipped, so the copy target is never searched and the file is
			// never copied onto itself.
			foreach (DirectoryInfo sub in dr.GetDirectories())
				if (sub.FullName != Application.StartupPath)
					DBCopy(_filename, sub.FullName);
				else continue;

		}

		//----------------------------------------------------------------------------
		public override bool OpenSession()
		{
			// Returns true only when this call opened a closed connection. An already open
			// connection, or one in any other state, gives false without an attempt, so false does
			// not mean the connection is unusable.
			bool ret = false;

			if (g_connect.State == ConnectionState.Closed)
			{
				try
				{
					g_connect.Open();
					ret = true;
					
				}
				catch (Exception er)
				{
					// Open failures are shown to the user and reported as false; no exception
					// leaves this method.
					MessageBox.Show(er.Message);
					ret = false;
				}
			}
			return ret;
		}

		//----------------------------------------------------------------------------
		public override bool CloseSession()
		{
			// Mirrors OpenSession: true only if this call closed an open connection; a closed
			// connection or any other state returns false.
			bool ret = false;
			if (g_connect.State == ConnectionState.Open)
			{
				try
				{
					g_connect.Close();
					ret = true;
				}
				catch (Exception er)
				{
					MessageBox.Show(er.Message);
					ret = false;
				}
			}

			return ret;
		}

		//----------------------------------------------------------------------------
		public override DataTable Query(string _query, bool write)
		{
			// OpenSession returns false both when g_connect is already open and when opening
			// failed. In the first case the second call does nothing; in the second it makes one
			// more attempt, which shows a second message box. The connection is left open
			// afterwards.
			if (!OpenSession()) OpenSession();

			string strne;
			// alQuery collects "CALL", the procedure name, and then the arguments; entries from
			// index 2 onwards become parameters.
			ArrayList alQuery = new ArrayList();
			DataTable ds = new DataTable();
			
			bool QueryFinished = false;
			bool zs = true;
			ArrayList nString = new ArrayList();
			try
			{
				


				// The test is case-sensitive and searches the whole text, so a plain statement
				// with CALL inside a name or a literal also takes the stored-procedure path.
				if (_query.Contains("CALL"))
				{
					// Each escaped quote pair becomes '|||' so that it survives comma splitting
					// and quote stripping; the marker is turned into a space later. For example,
					// 'O''Brien' ends up as the parameter O Brien.
					_query = _query.Replace("''", "'|||'");
					char[] sp = (" ").ToCharArray();
					// Keeps the first two non-empty space-separated words: "CALL
					// instblhierarchie(3,4,7);" gives "CALL" and "instblhierarchie(3,4,7);". With
					// fewer than two words, alQuery[1] throws and the catch below handles it.
					int wordCount = 0;
					foreach (string st in _query.Split(sp))
					{
						if (st.Length > 0)
						{
							if (wordCount == 2)
							{
								break;
							}
							alQuery.Add(st);
							wordCount = wordCount + 1;
						}
					}

					// Cuts the second word at its first parenthesis so that only the procedure
					// name remains, here instblhierarchie.
					if (alQuery[1].ToString().Contains("("))
					{
						strne = string.Empty;
						for (int i = 0; i < alQuery[1].ToString().Length; i++)
						{
							if (alQuery[1].ToString().Substring(i, 1) == "(")
							{
								alQuery[1] = strne;
								break;
							}
							else
							{
								strne = strne + alQuery[1].ToString().Substring(i, 1);
							}
						}
					}

					bool FirstIteration = false;
					// Drops everything up to and including the first parenthesis of the whole
					// text, then removes every ");" from the rest, leaving the argument list
					// "3,4,7". QueryFinished stays true only when the text has no parenthesis, and
					// that skips argument parsing.
					for (int i = 0; i < _query.Length; i++)
					{
						if (_query.Substring(i, 1) == "(")
						{
							if (!FirstIteration)
							{
								if (_query.Substring(i + 1, 1) == "'")
								{
									zs = true;
								}
								else
								{
									zs = false;
								}
								_query = _query.Remove(0, i + 1);
								FirstIteration = true;
							}
							_query = _query.Replace(");", "");
							QueryFinished = false;
							break;
						}
						else
						{
							QueryFinished = true;
						}
					}
					// Splits the argument list on every comma, including commas inside quotes, and
					// drops empty pieces, so "1,,2" yields two pieces.
					if (!QueryFinished)
					{
						char[] sp1 = (",").ToCharArray();
						foreach (string st in _query.Split(sp1))
						{
							if (st.Length > 0)
							{
								nString.Add(st);
							}
						}
					}
					// Rebuilds quoted arguments that the split broke apart. Each piece is judged
					// only by its first and last character, so spaces next to a comma stay part of
					// the argument. For 'a,b' the pieces are 'a and b': the first opens stst, the
					// second closes it and adds 'a,b', whose quotes are removed below.
					zs = false;
					for (int l = 0; l < nString.Count; l++)
					{
						strne = nString[l].ToString();
						if (strne.Substring(0, 1) == "'" & strne.Substring(strne.Length - 1, 1) == "'")
						{

							strne = strne.Replace("'", "");
							alQuery.Add(strne);
						}
						else if (strne.Substring(0, 1) == "'") //this could be a vendorid that has a , in it 
						{
							zs = true;
							stst = stst + strne;
						}
						else if (strne.Substring(strne.Length - 1, 1) == "'") //this could be a vendorid that has a , in it 
						{
							zs = false;
							stst = stst + "," + strne;
							alQuery.Add(stst);
							stst = string.Empty;
						}
						else if (zs == true) //this could be a vendorid that has a , in it 
						{
							stst = stst + "," + strne;
						}
						else if (strne.Substring(0, 1) != "'" & strne.Substring(strne.Length - 1, 1) != "'")
						{
							alQuery.Add(strne);
						}


					}
					//using stored Procedures as it is a query
					_query = alQuery[1].ToString();
					// Only the procedure name becomes the command text; with
					// CommandType.StoredProcedure the OLE DB provider runs the saved query of that
					// name.
					comm = new OleDbCommand(_query, g_connect);
					comm.CommandType = System.Data.CommandType.StoredProcedure;

					// Arguments start at index 2 and OleDb binds them by position, so the names
					// Parameter_2, Parameter_3 and so on only have to be distinct. Every value is
					// a string typed Variant, with quotes removed and ||| turned back into a
					// space.
					if (alQuery.Count > 2)
					{

						for (int i = 2; i < alQuery.Count; i++)
						{
							string ms = alQuery[i].ToString();
							alQuery[i] = ms.Replace("'", "");
							ms = alQuery[i].ToString();
							alQuery[i] = ms.Replace("|||", " ");
							comm.Parameters.Add("Parameter_" + i, OleDbType.Variant);
							comm.Parameters["Parameter_" + i].Value = alQuery[i];
						}
					}
				}
				else
				{
					comm = new OleDbCommand(_query, g_connect);
					comm.CommandType = System.Data.CommandType.Text;
				}
				// A write discards the affected-row count and returns an empty table; a read loads
				// all rows into ds.
				if (write)
				{
					int qr = comm.ExecuteNonQuery();
				}
				else
				{
					ds.Load(comm.ExecuteReader());
				}


			}//end 1rst try            
			catch (Exception e)
			{

				// Nothing is rethrown. Messages containing Index, fallnummer or tblDeletedFAQ are
				// ignored silently, all others are shown, and the caller gets whatever ds holds,
				// usually an empty table.
				if (e.Message.Contains("Index") | e.Message.Contains("fallnummer") | e.Message.Contains("tblDeletedFAQ"))
				{
				} 
				else { MessageBox.Show(e.Message); }
			}

			return ds;
		}

		//----------------------------------------------------------------------------
		public string queryRem
		{
			// The four-argument Query writes this before parsing and reads it back when it
			// restarts.
			get
			{
				return _QueryRem;
			}
			set
			{
				_QueryRem = value;
			}
		}


		//----------------------------------------------------------------------------
		public override bool isOpen()
		{
			// Reports only on g_connect; the media connection has no such check.
			if (g_connect.State == ConnectionState.Open)
				return true;
			else
				return false;
		}

		/// <summary>
		/// Same parsing and execution as the two-argument Query, but inside a loop that can restart
		/// after the connection is reopened. OpenSession1 and CloseSession1 let callers such as the
		/// Config methods run many statements on one session that they manage themselves.
		/// </summary>
		public override DataTable Query(string _query, bool write, bool OpenSession1, bool CloseSession1)
		{

			// Saved before parsing, because parsing rewrites _query in place and a restart needs
			// the original text.
			this.queryRem = _query;
			ArrayList alQuery;
			DataTable ds;
			bool zs;
			ArrayList nString;
			while (true)
			{
				// With OpenSession1 false, the caller must already have opened g_connect;
				// otherwise the command fails and the catch below decides what happens.
				if (OpenSession1)
				{
					OpenSession();
				};
				alQuery = new ArrayList();
				ds = new DataTable();
				zs = true;
				nString = new ArrayList();
				try
				{
					bool QueryFinished = false;

					if (_query.Contains("CALL"))
					{
						_query = _query.Replace("''", "'|||'");
						char[] sp = (" ").ToCharArray();
						int wordCount = 0;
						foreach (string st in _query.Split(sp))
						{
							if (st.Length > 0)
							{
								if (wordCount == 2)
								{
									break;
								}
								alQuery.Add(st);
								wordCount = wordCount + 1;
							}
						}

						if (alQuery[1].ToString().Contains("("))
						{
							this.st1 = string.Empty;
							for (int i = 0; i < alQuery[1].ToString().Length; i++)
							{
								if (alQuery[1].ToString().Substring(i, 1) == "(")
								{
									alQuery[1] = this.st1;
									break;
								}
								else
								{
									this.st1 = this.st1 + alQuery[1].ToString().Substring(i, 1);
								}
							}
						}


						for (int i = 0; i < _query.Length; i++)
						{
							if (_query.Substring(i, 1) == "(")
							{

								_query = _query.Remove(0, i + 1);
								_query = _query.Replace(");", "");
								QueryFinished = false;
								break;
							}
							else
							{
								QueryFinished = true;
							}
						}

						if (!QueryFinished)
						{

							if (!QueryFinished)
							{
								char[] sp1 = (",").ToCharArray();
								foreach (string st in _query.Split(sp1))
								{
									if (st.Length > 0)
									{
										nString.Add(st);
									}
								}
							}
							zs = false;
							for (int i = 0; i < nString.Count; i++)
							{
								this.st1 = nString[i].ToString();
								if (st1.Substring(0, 1) == "'" & st1.Substring(st1.Length - 1, 1) == "'")
								{

									this.st1 = this.st1.Replace("'", "");
									alQuery.Add(st1);
								}
								else if (st1.Substring(0, 1) == "'") //this could be a vendorid that has a , in it 
								{
									zs = true;
									stst = stst + st1;
								}
								else if (st1.Substring(st1.Length - 1, 1) == "'") //this could be a vendorid that has a , in it 
								{
									zs = false;
									stst = stst + "," + st1;
									alQuery.Add(stst);
									stst = string.Empty;
								}
								else if (zs == true) //this could be a vendorid that has a , in it 
								{
									stst = stst + "," + st1;
								}
								else if (st1.Substring(0, 1) != "'" & st1.Substring(st1.Length - 1, 1) != "'")
								{
									alQuery.Add(st1);
								}


							}
						}
						//using stored Procedures as it is a query
						_query = alQuery[1].ToString();
						comm = new OleDbCommand(_query, g_connect);
						comm.CommandType = System.Data.CommandType.StoredProcedure;

						if (alQuery.Count > 2)
						{

							for (int i = 2; i < alQuery.Count; i++)
							{
								string ms = alQuery[i].ToString();
								alQuery[i] = ms.Replace("'", "");
								ms = alQuery[i].ToString();
								alQuery[i] = ms.Replace("|||", " ");
								comm.Parameters.Add("Parameter_" + i, OleDbType.Variant);
								comm.Parameters["Parameter_" + i].Value = alQuery[i];
							}
						}
					}
					else
					{
						comm = new OleDbCommand(_query, g_connect);
						comm.CommandType = System.Data.CommandType.Text;
					}
					if (write)
					{
						int qr = comm.ExecuteNonQuery();
					}
					else
					{
						ds.Load(comm.ExecuteReader());
					}


				}//end 1rst try            
				catch (Exception e)
				{
					// A restart happens only if the message contains Execute and OpenSession
					// actually opened a closed connection. When the connection was already open,
					// OpenSession returns false, so the error goes on to the message box instead
					// of looping.
					if (e.Message.Contains("Execute") && OpenSession())
					{
						// Restores the unparsed text, since _query now holds only the procedure
						// name.
						_query = queryRem;
						continue;
					}
					// Messages containing Index are ignored and all others are shown; nothing is
					// rethrown.
					if (e.Message.Contains("Index"))
					{} 
					else
					{ 
						MessageBox.Show(e.Message); 
					}
				}
				// Every pass that did not restart ends here, whether or not an error occurred.
				break;
			}
			// Closes only when asked, and also after an error; a caller passing false keeps
			// g_connect open.
			if (CloseSession1)
			{
				CloseSession();
			};

			return ds;
		}

		//----------------------------------------------------------------------------
		public override DataTable QueryDBUpdate(string _query, bool write, bool OpenSession1, bool CloseSession1)
		{

			// Same parsing and execution as Query, but errors go to a log file instead of the
			// screen. qrSave keeps the text from before parsing rewrites _query, so the log shows
			// what the caller sent.
			string qrSave = _query;

			if (OpenSession1)
			{
				OpenSession();
			};
			ArrayList alQuery = new ArrayList();
			DataTable ds = new DataTable();
			bool zs = true;
			ArrayList nString = new ArrayList();
			
			try
			{
				bool QueryFinished = false;

				if (_query.Contains("CALL"))
				{
					_query = _query.Replace("''", "'|||'");
					char[] sp = (" ").ToCharArray();
					int wordCount = 0;
					foreach (string st in _query.Split(sp))
					{
						if (st.Length > 0)
						{
							if (wordCount == 2)
							{
								break;
							}
							alQuery.Add(st);
							wordCount = wordCount + 1;
						}
					}

					if (alQuery[1].ToString().Contains("("))
					{
						this.st1 = string.Empty;
						for (int i = 0; i < alQuery[1].ToString().Length; i++)
						{
							if (alQuery[1].ToString().Substring(i, 1) == "(")
							{
								alQuery[1] = this.st1;
								break;
							}
							else
							{
								this.st1 = this.st1 + alQuery[1].ToString().Substring(i, 1);
							}
						}
					}


					for (int i = 0; i < _query.Length; i++)
					{
						if (_query.Substring(i, 1) == "(")
						{

							_query = _query.Remove(0, i + 1);
							_query = _query.Replace(");", "");
							QueryFinished = false;
							break;
						}
						else
						{
							QueryFinished = true;
						}
					}

					if (!QueryFinished)
					{

						if (!QueryFinished)
						{
							char[] sp1 = (",").ToCharArray();
							foreach (string st in _query.Split(sp1))
							{
								if (st.Length > 0)
								{
									nString.Add(st);
								}
							}
						}
						zs = false;
						for (int i = 0; i < nString.Count; i++)
						{
							this.st1 = nString[i].ToString();
							if (st1.Substring(0, 1) == "'" & st1.Substring(st1.Length - 1, 1) == "'")
							{

								this.st1 = this.st1.Replace("'", "");
								alQuery.Add(st1);
							}
							else if (st1.Substring(0, 1) == "'") //this could be a vendorid that has a , in it 
							{
								zs = true;
								stst = stst + st1;
							}
							else if (st1.Substring(st1.Length - 1, 1) == "'") //this could be a vendorid that has a , in it 
							{
								zs = false;
								stst = stst + "," + st1;
								alQuery.Add(stst);
								stst = string.Empty;
							}
							else if (zs == true) //this could be a vendorid that has a , in it 
							{
								stst = stst + "," + st1;
							}
							else if (st1.Substring(0, 1) != "'" & st1.Substring(st1.Length - 1, 1) != "'")
							{
								alQuery.Add(st1);
							}


						}
					}
					//using stored Procedures as it is a query
					_query = alQuery[1].ToString();
					comm = new OleDbCommand(_query, g_connect);
					comm.CommandType = System.Data.CommandType.StoredProcedure;

					if (alQuery.Count > 2)
					{

						for (int i = 2; i < alQuery.Count; i++)
						{
							string ms = alQuery[i].ToString();
							alQuery[i] = ms.Replace("'", "");
							ms = alQuery[i].ToString();
							alQuery[i] = ms.Replace("|||", " ");
							comm.Parameters.Add("Parameter_" + i, OleDbType.Variant);
							comm.Parameters["Parameter_" + i].Value = alQuery[i];
						}
					}
				}
				else
				{
					comm = new OleDbCommand(_query, g_connect);
					comm.CommandType = System.Data.CommandType.Text;
				}
				if (write)
				{
					int qr = comm.ExecuteNonQuery();
				}
				else
				{
					ds.Load(comm.ExecuteReader());
				}


			}//end 1rst try            
			catch (Exception e)
			{

				// The log is an XML file holding the table errList, with columns query and
				// message, under StartupPath\xml. Existing entries are read first, so each failure
				// adds one row and the whole file is rewritten.
				DataTable tempDt = new DataTable();
				tempDt.Columns.Add("query", typeof(string));
				tempDt.Columns.Add("message", typeof(string));
				tempDt.TableName = "errList";

				try
				{
					tempDt.ReadXml(Application.StartupPath + "\\xml\\upErrMD.xml");
				}
				catch
				{
					// If the log cannot be read, for example on first use, an empty one is
					// written. An exception from WriteXml, such as when the xml folder is missing,
					// is not caught and reaches the caller.
					tempDt.WriteXml(Application.StartupPath + "\\xml\\upErrMD.xml");
				}


				DataRow dr = tempDt.NewRow();
				dr[0] = qrSave;
				dr[1] = e.Message.ToString();

				tempDt.Rows.Add(dr);
				tempDt.WriteXml(Application.StartupPath + "\\xml\\upErrMD.xml");

				// Neither branch shows anything, so apart from the log entry failures are silent,
				// and an empty or partly filled table is returned.
				if (e.Message.Contains("Index"))
				{} 
				else { }
			}
			if (CloseSession1)
			{
				CloseSession();
			};

			return ds;
		}

		//----------------------------------------------------------------------------
		public override DataTable CreateQuery(string _query)
		{
			// Splits on spaces, drops empty pieces and rejoins with single spaces, putting TOP 1
			// after the first word. "SELECT *   FROM t" becomes " SELECT TOP 1  * FROM t". Because
			// the spacing is rebuilt, runs of spaces inside string literals also shrink to one.
			ArrayList ar = new ArrayList();

			char[] sp = (" ").ToCharArray();
			query_ = string.Empty;
			foreach (string st in _query.Split(sp))
			{
				if (st.Length > 0)
				{
					ar.Add(st);
				}
			}
			for (int i = 0; i < ar.Count; i++)
			{
				if (i == 1)
				{
					query_ += " TOP 1 ";
				}
				query_ = query_ + " " + ar[i].ToString();
			}

			// Runs on g_connect through the two-argument Query, which leaves the connection open.
			return Query(query_, false);
		}

		
		
		//----------------------------------------------------------------------------
		public override DataTable CreateQueryMedia(string _query)
		{
			ArrayList ar = new ArrayList();

			char[] sp = (" ").ToCharArray();
			query_ = string.Empty;
			foreach (string st in _query.Split(sp))
			{
				if (st.Length > 0)
				{
					ar.Add(st);
				}
			}
			for (int i = 0; i < ar.Count; i++)
			{
				if (i == 1)
				{
					query_ += " TOP 1 ";
				}
				query_ = query_ + " " + ar[i].ToString();
			}

			// Same rewrite, run on g_connectMedia through the three-argument Query, which opens
			// and closes that connection itself.
			return Query(query_, false, true);
		}

		//----------------------------------------------------------------------------
		public override bool UpdateQuery(string targetTable, int sheetNumber, string targetColumn, string Strvalue, bool Bvalue)
		{


			// Sets one column of the first row whose IDAnamnese equals sheetNumber and lets a
			// command builder generate the UPDATE. An empty Strvalue writes ToBool(Bvalue), which
			// is -1 for true and 0 for false; otherwise the string itself is written. A null
			// Strvalue, no matching row or a failed update all return false.
			try
			{
				string queryString="SELECT * FROM {0} WHERE IDAnamnese = {1};";
				DataSet ds = new DataSet();
				// OpenSession is called here, but CloseSession below is reached only on success,
				// so an exception leaves g_connect open.
				OpenSession();

				// The SELECT uses the lower-cased table name, while the DataSet table keeps
				// targetTable as given; sheetNumber is formatted straight into the text.
				da = new OleDbDataAdapter(string.Format(queryString, targetTable.ToLower(), sheetNumber), g_connect);
				cb = new OleDbCommandBuilder(da);

				
				da.Fill(ds, targetTable);
				
				if (Strvalue.Length==0)
				{
				ds.Tables[targetTable].Rows[0][targetColumn] = ToBool(Bvalue);
			}
				
				else
				{
					ds.Tables[targetTable].Rows[0][targetColumn] = Strvalue;
				}

				// OleDbCommandBuilder can generate the UPDATE only when the selected table has a
				// primary key or unique column; otherwise Update throws and false is returned.
				da.Update(ds,targetTable);
				CloseSession();
				return true;
			}
			catch (Exception)
			{
				return false;
			}


		}


		//----------------------------------------------------------------------------
		public override string UpdateQuery(string targetTable, DataRow dr, bool _newRow)
		{
			// Writes only for tblkategorien, tblnmpatientdiagnosis and tblexterndata, matched
			// case-sensitively; any other table name returns without touching the database.
			// Success and a caught error both return an empty string.
			try
			{
				string retValue = "";
				int IdentityInt = 0;
				if (_newRow)
				{
					// For a new row a single row is fetched, which is enough to give the DataSet
					// the table's schema; an update fetches the whole table so it can be searched.
					queryString = "SELECT TOP 1 * FROM {0};";
				}
				else
				{
					queryString = "SELECT * FROM {0};";
				}
				DataRow row;
				DataSet ds = new DataSet();

				// There is no OpenSession here: the adapter opens a closed connection for Fill and
				// Update and closes it again afterwards.
				this.da = new OleDbDataAdapter(string.Format(queryString, targetTable), g_connect);
				this.cb = new OleDbCommandBuilder(da);

				string keyField = "";

				// keyField names the column used to find the existing row in each of the three
				// tables.
				if (targetTable == "tblkategorien" || targetTable == "tblnmpatientdiagnosis" || targetTable == "tblexterndata")
				{
					switch (targetTable)
					{
						case "tblkategorien":
							keyField = "WoroIDKategorie";
							break;
						case "tblnmpatientdiagnosis":
							keyField = "ReferenceworoIDDiagnosis";
							break;
						case "tblexterndata":
							keyField = "UniqueFAQIDExtern";
							break;
					}

					if (!_newRow)
					{
						// Besides its result, this call opens g_connect through OpenSession and
						// leaves it open.
						DataTable dt2 = Query("SELECT * FROM " + targetTable.ToLower(), false);

						da.Fill(ds, targetTable);
						foreach (DataRow dr1 in ds.Tables[targetTable].Rows)
						{
							// Keys are compared as strings, so a stored integer 5 matches "5".
							// Only the first matching row is changed.
							if (dr1[keyField].ToString() == dr[keyField].ToString())
							{
								for (int i = 0; i < ds.Tables[targetTable].Columns.Count; i++)
								{
									// Columns are copied by position, so dr must list them in the
									// table's order; a DBNull in dr leaves the stored value
									// unchanged.
									if (dr[i] == System.DBNull.Value)
									{}
									else
									{
										dr1[i] = dr[i];
									}
								}


								break;
							}
						}
					}
					
					if (_newRow)
					{

						da.Fill(ds, targetTable);
						row = ds.Tables[targetTable].NewRow();
						// Every column, DBNull included, is copied by position into a fresh row,
						// so dr needs at least as many columns as the table.
						for (int i = 0; i < ds.Tables[targetTable].Columns.Count; i++)
						{
							row[i] = dr[i];
						}
						ds.Tables[targetTable].Rows.Add(row);
					}
					da.Update(ds, targetTable);

				}
				return retValue;

				
			}
			catch (Exception er)
			{
				// Errors are shown and an empty string is returned.
				MessageBox.Show(er.Message);
				return "";
			}


		}


		/// <summary>
		/// Always inserts dr as a new row, copying columns by position, and returns the new
		/// identity as text. Open decides whether OpenSession is called first, and Close decides
		/// whether CloseSession is called at the end.
		/// </summary>
		public override string UpdateQuery(string targetTable, DataRow dr, bool Open, bool Close)
		{
			try
			{
				string retValue = "";
				int IdentityInt = 0;
				string queryString="SELECT TOP 1 * FROM {0};";
				
				DataRow row;
				DataSet ds = new DataSet();
				if (Open)
				{
					OpenSession();
				};

				this.da = new OleDbDataAdapter(string.Format(queryString, targetTable), g_connect);
				this.cb = new OleDbCommandBuilder(da);

				
				da.Fill(ds, targetTable);
				row = ds.Tables[targetTable].NewRow();
				for (int i = 0; i < ds.Tables[targetTable].Columns.Count; i++)
				{
					row[i] = dr[i];
				}
				ds.Tables[targetTable].Rows.Add(row);

				da.Update(ds, targetTable);

				int result = 0;

				// In Jet, @@IDENTITY reports the last identity generated on this connection, so it
				// must run on g_connect right after Update. If g_connect was not open beforehand,
				// the adapter has closed it again, ExecuteScalar fails and result stays 0.
				OleDbCommand comm = new OleDbCommand(@"SELECT @@IDENTITY", g_connect);
				try
				{
					// The cast needs an Int32. Any failure leaves 0, so "0" means the row was
					// written but no id was read, while an empty string from the outer catch means
					// an exception occurred before the lookup.
					result = (int)comm.ExecuteScalar();
				}
				catch
				{ }


				retValue = result.ToString();
				if (Close)
				{
					CloseSession();
				}
				return retValue;


			}
			catch (Exception)
			{
				return "";
			}


		}

		//----------------------------------------------------------------------------
		public override string ToDate(DateTime _date)
		{
			// Builds dd.MM.yyyy by hand, zero-padding day and month: day 7 in month 3 gives
			// "07.03." followed by the year, which is not padded.
			string date = "";

			if (_date.Day < 10) date = "0";

			date = date + _date.Day.ToString() + ".";

			if (_date.Month < 10) date = date + "0";

			date = date + _date.Month.ToString() + ".";

			date = date + _date.Year.ToString();

			return date;
		}

		//----------------------------------------------------------------------------
		public override string ToDateTime(DateTime _date)
		{
			string date = "";

			if (_date.Day < 10) date = "0";

			date = date + _date.Day.ToString() + ".";

			if (_date.Month < 10) date = date + "0";

			date = date + _date.Month.ToString() + ".";

			date = date + _date.Year.ToString();

			// The time part makes a round trip through ToString and DateTime.Parse in the current
			// culture, then uses that culture's long time format; fractions of a second are
			// dropped.
			date = date + " " + DateTime.Parse(_date.ToString()).ToLongTimeString();

			return date;
		}

		//----------------------------------------------------------------------------
		public override bool ToBool(int _value)
		{
			bool ret;
			// Any non-zero value is true, including the -1 that Access stores for true.
			if (_value == 0) ret = false; else ret = true;
			return ret;
		}

		//----------------------------------------------------------------------------
		public override int ToBool(bool _value)
		{
			int ret;
			// true becomes -1, the value Access uses for a Yes/No field set to Yes.
			if (!_value) ret = 0; else ret = -1;

			return ret;
		}

		//----------------------------------------------------------------------------
		public override bool FromBool(int _value)
		{
			bool ret;
			// Only -1 and 1 count as true, so FromBool(2) is false while ToBool(2) is true.
			if (_value == -1 | _value == 1) ret = true; else ret = false;
			return ret;
		}

		//----------------------------------------------------------------------------
		public override byte[] SavePicToDB(FileStream filestream)
		{
			// The array is sized to the whole stream length and filled from the stream's current
			// position with one Read call.
			byte[] blob = new byte[filestream.Length];
			filestream.Read(blob, 0, blob.Length);
			return blob;
		}

		//----------------------------------------------------------------------------
		public override FileStream GetPicFromDB(byte[] blob, string filetype, int index)
		{
			// Writes the blob to temp<index><filetype> in the current directory, replacing any
			// earlier file of that name; index 2 with ".jpg" gives temp2.jpg. The file is then
			// reopened for reading, and the caller owns the returned stream and must close it.
			FileStream fs2 = new FileStream(Directory.GetCurrentDirectory() + "\\temp" + index.ToString() + filetype, FileMode.Create, FileAccess.Write);
			fs2.Write(blob, 0, blob.Length);
			fs2.Close();

			return new FileStream(Directory.GetCurrentDirectory() + "\\temp" + index.ToString() + filetype, FileMode.Open, FileAccess.Read);
		}

		//----------------------------------------------------------------------------
		public override byte[] SaveObjToDB(object obj)
		{
			MemoryStream _memoryStream = new MemoryStream();
			IFormatter formatter = new BinaryFormatter();
			formatter.Serialize(_memoryStream, obj);
			// GetBuffer returns the stream's whole internal buffer, which can be longer than the
			// serialized data and then ends in zero bytes.
			return _memoryStream.GetBuffer();
		}

		//----------------------------------------------------------------------------
		public override object GetObjFromDB(byte[] bytes)
		{
			MemoryStream _memoryStream = new MemoryStream(bytes);
			IFormatter formatter = new BinaryFormatter();
			// The binder decides which type each serialized type name resolves to during
			// deserialization.
			formatter.Binder = new K3Daten.StoredDataBinder();
			return formatter.Deserialize(_memoryStream);
		}

		//----------------------------------------------------------------------------
		public override bool OpenSessionMedia()
		{
			// Same open rules as OpenSession, applied to g_connectMedia.
			bool ret = false;

			if (g_connectMedia.State == ConnectionState.Closed)
			{
				try
				{
					g_connectMedia.Open();
					ret = true;
				}
				catch (Exception er)
				{
					MessageBox.Show(er.Message);
					ret = false;
				}
			}
			return ret;
		}

		//----------------------------------------------------------------------------
		public override bool CloseSessionMedia()
		{
			// Same close rules as CloseSession, applied to g_connectMedia.
			bool ret = false;
			if (g_connectMedia.State == ConnectionState.Open)
			{
				try
				{
					g_connectMedia.Close();
					ret = true;
				}
				catch (Exception er)
				{
					MessageBox.Show(er.Message);
					ret = false;
				}
			}

			return ret;
		}



		//----------------------------------------------------------------------------
		public override DataTable Query(string _query, bool write, bool _dbConnectMedia)
		{
			// Every call, read or write, opens g_connectMedia first and closes it at the end, so
			// callers never manage the media session themselves.
			OpenSessionMedia();
			ArrayList alQuery = new ArrayList();
			DataTable ds = new DataTable();
			char[] arr;
			bool Rd = false;

			try
			{


				if (_query.Contains("CALL"))
				{
					_query = _query.Replace("''", "'|||'");
					char[] sp = (" ").ToCharArray();
					int wordCount = 0;
					foreach (string st in _query.Split(sp))
					{
						if (st.Length > 0)
						{
							if (wordCount == 2)
							{
								break;
							}
							alQuery.Add(st);
							wordCount = wordCount + 1;
						}
					}

					if (alQuery[1].ToString().Contains("("))
					{
						st1 = string.Empty;
						for (int i = 0; i < alQuery[1].ToString().Length; i++)
						{
							if (alQuery[1].ToString().Substring(i, 1) == "(")
							{
								alQuery[1] = st1;
								break;
							}
							else
							{
								st1 = st1 + alQuery[1].ToString().Substring(i, 1);
							}
						}
					}

					for (int i = 0; i < _query.Length; i++)
					{
						if (_query.Substring(i, 1) == "(")
						{

							_query = _query.Remove(0, i + 1);
							_query = _query.Replace(");", "");
							Rd = false;
							break;
						}
						else
						{
							Rd = true;
						}
					}

					if (!Rd)
					{

						// Unlike the main-file parsers, this walks the argument text one character
						// at a time. A comma followed by a space stays inside the current
						// argument, and any other comma ends it. So 1,'a, b',2 yields 1, 'a, b'
						// and 2, and the quotes are stripped below to give a, b.
						arr = _query.ToCharArray(0, _query.Length);
						string rs = string.Empty;
						for (int i = 0; i < Convert.ToInt32(arr.Length); i++)
						{
							if (arr[i].ToString() == ",") //if this is true then the rs structure must be set
							{

								if (arr[i].ToString() == "," & arr[i + 1].ToString() == "'" | arr[i].ToString() == "," & arr[i + 1].ToString() != " ") //if this is true then the next letter can be any except space or 'since this then is a new string
								{
									// These two steps together skip nothing: on this branch the
									// next character is never a space, so i returns to the comma,
									// and the comma itself is dropped.
									i = i + 1;
									if (arr[i].ToString() != " ")
									{
										i = i - 1;
									}
									alQuery.Add(rs);
									rs = string.Empty;
								}
								else
								{
									rs = rs + arr[i].ToString();
								}
							}
							else
							{ rs = rs + arr[i].ToString();
								// The last character closes the final argument; only at that point
								// is the remaining buffer added.
								if (arr.Length - 1 == i)
								{
									alQuery.Add(rs);
									rs = string.Empty;
								}
							}
						}
					}

					//using stored Procedures as it is a query
					_query = alQuery[1].ToString();
					comm = new OleDbCommand(_query, g_connectMedia);
					comm.CommandType = System.Data.CommandType.StoredProcedure;

					if (alQuery.Count > 2)
					{

						for (int i = 2; i < alQuery.Count; i++)
						{
							string ms = alQuery[i].ToString();
							alQuery[i] = ms.Replace("'", "");
							ms = alQuery[i].ToString();
							alQuery[i] = ms.Replace("|||", " ");
							comm.Parameters.Add("Parameter_" + i, OleDbType.Variant);
							comm.Parameters["Parameter_" + i].Value = alQuery[i];
						}
					}
				}
				else
				{
					comm = new OleDbCommand(_query, g_connectMedia);
					comm.CommandType = System.Data.CommandType.Text;
				}
				if (write)
				{
					int qr = comm.ExecuteNonQuery();
				}
				else
				{
					ds.Load(comm.ExecuteReader());
				}


			}//end 1rst try            
			catch (Exception e)
			{
				// Every error is shown, nothing is filtered or rethrown, and the connection is
				// still closed below.
				MessageBox.Show(e.Message);
			}
			CloseSessionMedia();
			return ds;
		}

		//----------------------------------------------------------------------------
		public override string UpdateQueryMedia(string targetTable, DataRow dr, bool _newRow)
		{
			// Inserts dr as a new row, or for an update finds the row whose WoroIDFragenBilder
			// matches dr's as text and overwrites every column by position, DBNull included. The
			// table name is not restricted, but the update path needs that column in both tables.
			try
			{



				string retValue = "";
				int IdentityInt = 0;
				if (!_newRow)
				{
					queryString1 = "SELECT  * FROM {0};";
				}
				else
				{
					queryString1 = "SELECT TOP 1 * FROM {0};";
				}
				DataRow row;
				DataSet ds = new DataSet();
				// Opened here and closed after Update; an exception skips CloseSessionMedia and
				// leaves the media connection open.
				OpenSessionMedia();
				this.da = new OleDbDataAdapter(string.Format(queryString1, targetTable), g_connectMedia);
				this.cb = new OleDbCommandBuilder(da);

				if (_newRow)
				{
					da.Fill(ds, targetTable);
					row = ds.Tables[targetTable].NewRow();
					for (int i = 0; i < ds.Tables[targetTable].Columns.Count; i++)
					{
						row[i] = dr[i];
					}
					ds.Tables[targetTable].Rows.Add(row);
				}
				else
				{
					da.Fill(ds, targetTable);
					foreach (DataRow dr1 in ds.Tables[targetTable].Rows)
					{
						if (dr1["WoroIDFragenBilder"].ToString() == dr["WoroIDFragenBilder"].ToString())
						{
							for (int i = 0; i < ds.Tables[targetTable].Columns.Count; i++)
							{
								dr1[i] = dr[i];
							}
							break;
						}
					}
				}

				da.Update(ds, targetTable);
				CloseSessionMedia();
				return retValue;
			}
			catch (Exception er)
			{
				// Errors are shown and an empty string is returned; success also returns an empty
				// string.
				MessageBox.Show(er.Message);
				return "";
			}


		}


        

         //----------------------------------------------------------------------------
        public override void QueryDiagnosisConfig(string queryname, string param1, string param2)
        {
            // Opens g_connect once. Every inner Query passes false for opening and closing, so all
            // statements of a case share this session, and the CloseSession at the end ends it. An
            // unknown queryname only opens and closes the session, and cases that rethrow skip
            // that CloseSession.
            this.OpenSession();
            switch (queryname)
            {
				// Inserts a node at the root's Slave position, with param1 as the third procedure
				// argument, and then renumbers the root row.
				case "ConfinsRootElement":
					#region ConfinsRootElement
                    try
                    {

                        // The root is the row with the smallest Master; when several rows share
                        // it, the smallest IDHierarchie is taken.
                        string q1 = "SELECT Min(IDHIERARCHIE) as pTargetNodeID FROM tblhierarchie WHERE Master=(Select Min(Master) From tblhierarchie);";
                        // Errors inside Query are shown or ignored there rather than thrown, so
                        // the catch below mostly sees conversion errors and missing rows.
                        DataTable dt1 = this.Query(q1, false,false,false);

                        if (dt1.Rows.Count > 0)
                        {
                            int pTargetNodeID = Convert.ToInt32(dt1.Rows[0]["pTargetNodeID"].ToString());
                            q1 = "SELECT Slave FROM tblhierarchie WHERE IDHierarchie = " + pTargetNodeID.ToString() + ";";
                            dt1 = this.Query(q1, false, false, false);

                            int pTargetSlaveID = Convert.ToInt32(dt1.Rows[0]["Slave"].ToString());
                            // subtree_size is one more than the largest Slave in the table, and it
                            // is passed with the root's Slave to ConfUpdatetblhierarchie.
                            q1 = "SELECT (MAX(Slave) + 1) as subtree_size FROM tblhierarchie;";
                            dt1 = this.Query(q1, false, false, false);
                            int subtree_size = Convert.ToInt32(dt1.Rows[0]["subtree_size"].ToString());

                            this.Query("CALL ConfUpdatetblhierarchie(" + pTargetSlaveID.ToString() + "," + subtree_size.ToString() + ");", true, false,false);
                            // The new node gets the bounds pTargetSlaveID and pTargetSlaveID + 1.
                            // param1 is pasted into the CALL text unquoted, so it must be a
                            // literal that the CALL parser accepts.
                            this.Query("CALL instblhierarchie(" + pTargetSlaveID.ToString() + "," + (pTargetSlaveID + 1).ToString() + "," + param1 + ",'Null','NULL','00000000000','00000000000');", true, false, false);
                            // A COUNT of LftRgt.i values not above a bound gives that bound's
                            // rank: with i values 1, 4 and 9, a bound of 4 ranks 2. The root row
                            // then receives the ranks of the smallest Master and the largest
                            // Slave.
                            dt1 = this.Query("SELECT COUNT(*) as Master FROM LftRgt WHERE LftRgt.i <= (select min(tblhierarchie.Master) from tblhierarchie);", false, false, false);
                            int liWoroMaster = Convert.ToInt32(dt1.Rows[0]["Master"]);
                            dt1 = this.Query("SELECT COUNT(*) as Slave FROM LftRgt WHERE LftRgt.i <= (select max(tblhierarchie.Slave) from tblhierarchie);", false, false, false);
                            int liWoroSlave = Convert.ToInt32(dt1.Rows[0]["Slave"]);

                            this.Query("UPDATE tblhierarchie SET tblhierarchie.Master = " + liWoroMaster.ToString() + ", tblhierarchie.SLave = " + liWoroSlave.ToString() + " WHERE Master=(Select Min(Master) from tblhierarchie);", true, false, false);
                        }

                    }
                    catch (System.Exception e)
                    {
                        // throw e rethrows with the stack trace restarted here and bypasses the
                        // CloseSession at the end of the method.
                        throw e;
                    }
					#endregion
                    break;
                // Looks up the Slave of node param1, calls ConfUpdatetblhierarchie with that value
                // and 2, then ConfUpdateHierarchieOfNode with param2, and renumbers the whole
                // table.
                case "ConfUpdateHierarchy":
					#region ConfUpdateHierarchy
                    try
                    {
                        //Suche den Master Wert von dem Knoten welcher verschoben werden soll
                        string q1 = "SELECT Slave FROM tblhierarchie WHERE IDHierarchie = " + Convert.ToInt32(param1).ToString() + ";";
                        // param1 goes through Convert.ToInt32 while the text is built, so a
                        // non-numeric value throws before any SQL runs; a missing row simply skips
                        // the case.
                        DataTable dt1 = this.Query(q1, false, false, false);

                        if (dt1.Rows.Count > 0)
                        {
                            int pMasterID = Convert.ToInt32(dt1.Rows[0]["Slave"].ToString());

                            dt1 = this.Query("CALL ConfUpdatetblhierarchie(" + pMasterID.ToString() + ",2);", true, false, false);
                            this.Query("CALL ConfUpdateHierarchieOfNode(" + pMasterID.ToString() + "," + param2 + ");", true, false, false);
                            this.UpdateHierarchieMasterSlave();
                        }
                    }
                    catch (System.Exception e)
                    {
                        // This is the one case that shows the error instead of rethrowing it, so
                        // CloseSession still runs.
                        MessageBox.Show(e.Message);
                    } 
					#endregion
                    break;
                // Same steps as ConfUpdateHierarchy, except that the node is the root found as in
                // ConfinsRootElement and param1 is the value passed to ConfUpdateHierarchieOfNode.
                case "ConfUpdateHierarchyRoot":
					#region ConfUpdateHierarchyRoot
                    try
                    {
                        //Suche den pTargetMaster Wert von dem zuerstellenden Knoten
                        string q1 = "SELECT Min(IDHIERARCHIE) as pTargetNodeID FROM tblhierarchie WHERE Master=(Select Min(Master) From tblhierarchie);";
                        DataTable dt1 = this.Query(q1, false, false, false);
                        int pTargetNodeID = Convert.ToInt32(dt1.Rows[0]["pTargetNodeID"].ToString());
                        q1 = "SELECT Slave FROM tblhierarchie WHERE IDHierarchie = " + pTargetNodeID.ToString() + ";";
                        dt1 = this.Query(q1, false, false, false);

                        if (dt1.Rows.Count > 0)
                        {
                            int pTargetSlaveID = Convert.ToInt32(dt1.Rows[0]["Slave"].ToString());

                            dt1 = this.Query("CALL ConfUpdatetblhierarchie(" + pTargetSlaveID.ToString() + ",2);", true, false, false);
                            this.Query("CALL ConfUpdateHierarchieOfNode(" + pTargetSlaveID.ToString() + "," + param1 + ");", true, false, false);
                            this.UpdateHierarchieMasterSlave();
                        }
                    }
                    catch (System.Exception e)
                    {
                        throw e;
                    }
					#endregion
                    break;
                // Runs, in this order: deltblWorkingTree, insTblWorking(param2, param1),
                // deltblhierarchie, a Slave lookup for param1, ConfUpdatetblhierarchie with that
                // Slave and the working tree's MAX(Slave)+1, instblHierarchiFromWorkingtbl at that
                // Slave, the renumbering, and deltblWorkingTree again.
                case "ConfMoveSubtree":
					#region ConfMoveSubtree
                    try
                    {
                        // write is false, so the procedure runs through ExecuteReader; it still
                        // executes, and the empty result is ignored.
                        this.Query("CALL deltblWorkingTree();", false, false, false);
                        //Einfügen der Knoten welche nicht verschoben werden sollen im WorkingTree
                        string q1 = "CALL insTblWorking('" + param2 + "','" + param1 + "');";
                        this.Query(q1, true, false, false);
                        DataTable dt1 = this.Query("SELECT * FROM tblworkingtree;", false, false, false);

                        //Löschen der gesamten Einträge der hierarchie-Tabelle
                        q1 = "CALL deltblhierarchie()";
                        dt1 = this.Query(q1, true, false, false);

                        //Slave-Wert des zu verschiebenen Knotens
                        q1 = "SELECT Slave FROM tblhierarchie WHERE IDHierarchie = " + Convert.ToInt32(param1).ToString() + ";";
                        dt1 = this.Query(q1, false, false, false);
                        // This lookup runs after deltblhierarchie, so it needs the row of param1
                        // to be present at that point; otherwise Rows[0] throws and the catch
                        // rethrows.
                        int pMaster = Convert.ToInt32(dt1.Rows[0]["Slave"]);

                        //Slave-Wert des zu verschiebenden Knotens
                        q1 = "SELECT (MAX(Slave)+1) AS Slave1 FROM tblworkingtree;";
                        dt1 = this.Query(q1, false, false, false);
                        // One more than the largest Slave in the working tree; it is the size
                        // passed on to ConfUpdatetblhierarchie.
                        int pMaster1 = Convert.ToInt32(dt1.Rows[0]["Slave1"]);

                        //tblhierarchie-Einträge breitmachen
                        this.Query("CALL ConfUpdatetblhierarchie(" + pMaster.ToString() + "," + pMaster1.ToString() + ");", true, false, false);

                        //Insertieren des WorkingTrees in die tblhierarchie_Tabelle
                        this.Query("CALL instblHierarchiFromWorkingtbl(" + pMaster.ToString() + ");", true, false, false);

                        this.UpdateHierarchieMasterSlave();
                        this.Query("CALL deltblWorkingTree();", false, false, false);

                    }
                    catch (System.Exception e)
                    {
                        throw e;
                    } 
					#endregion
                    break;
                // Same sequence as ConfMoveSubtree, with the root node as the target and param1
                // passed first to insTblWorking.
                case "ConfMoveSubtreeRoot":
					#region ConfMoveSubtreeRoot
                    try
                    {

                        this.Query("CALL deltblWorkingTree();", false, false, false);
                        //Suche den pTargetMaster Wert von dem zuerstellenden Knoten
                        string q1 = "SELECT Min(IDHIERARCHIE) as pTargetNodeID FROM tblhierarchie WHERE Master=(Select Min(Master) From tblhierarchie);";
                        DataTable dt1 = this.Query(q1, false, false, false);
                        int pTargetNodeID = Convert.ToInt32(dt1.Rows[0]["pTargetNodeID"].ToString());

                        //Einfügen der Knoten welche nicht verschoben werden sollen im WorkingTree
                        q1 = "CALL insTblWorking('" + param1 + "','" + pTargetNodeID.ToString() + "');";
                        this.Query(q1, true, false, false);
                        dt1 = this.Query("SELECT * FROM tblworkingtree;", false, false, false);

                        //Löschen der gesamten Einträge der hierarchie-Tabelle
                        q1 = "CALL deltblhierarchie()";
                        dt1 = this.Query(q1, true, false, false);

                        //Slave-Wert des zu verschiebenen Knotens
                        q1 = "SELECT Slave FROM tblhierarchie WHERE IDHierarchie = " + pTargetNodeID.ToString() + ";";
                        dt1 = this.Query(q1, false, false, false);
                        int pMaster = Convert.ToInt32(dt1.Rows[0]["Slave"]);

                        //Slave-Wert des zu verschiebenden Knotens
                        q1 = "SELECT (MAX(Slave)+1) AS Slave1 FROM tblworkingtree;";
                        dt1 = this.Query(q1, false, false, false);
                        int pMaster1 = Convert.ToInt32(dt1.Rows[0]["Slave1"]);

                        //tblhierarchie-Einträge breitmachen
                        this.Query("CALL ConfUpdatetblhierarchie(" + pMaster.ToString() + "," + pMaster1.ToString() + ");", true, false, false);

                        //Insertieren des WorkingTrees in die tblhierarchie_Tabelle
                        this.Query("CALL instblHierarchiFromWorkingtbl(" + pMaster.ToString() + ");", true, false, false);

                        this.UpdateHierarchieMasterSlave();
                        this.Query("CALL deltblWorkingTree();", false, false, false);

                    }
                    catch (System.Exception e)
                    {
                        throw e;
                    } 
					#endregion
                    break;
                // Adds a node under node param1, with param2 as the third procedure argument, by
                // opening a gap of 2 at the parent's Slave. With a parent at Master 4 and Slave 7,
                // Slaves from 7 up and Masters above 7 grow by 2, the parent becomes 4..9, and the
                // new node gets 7 and 8.
                case "ConfinsRootHierarchy":
					#region ConfinsRootHierarchy
                    try
                    {
                        //Master und Slave-Wert von dem Begriff welcher unter strRootID eingefügt werden soll
                        string q1 = "SELECT tblhierarchie.Slave as Slave,tblhierarchie.Master as Master FROM  tblhierarchie,tblbegriffe WHERE tblhierarchie.BegriffeID LIKE tblbegriffe.IDBegriffsliste AND tblhierarchie.IDHIERARCHIE=" + Convert.ToInt32(param1).ToString() + ";";
                        // A node is found only when its BegriffeID matches some IDBegriffsliste in
                        // tblbegriffe; with no match, Rows[0] throws and the error is rethrown.
                        DataTable dt1 = this.Query(q1, false, false, false);
                        int pMaster = Convert.ToInt32(dt1.Rows[0]["Slave"]);
                        int pMaster1 = Convert.ToInt32(dt1.Rows[0]["Master"]);

                        //Breit machen um 2 der selektieren Begriff ausgehend von seinem Slave-Wert
                        q1 = "UPDATE tblhierarchie SET Slave = Slave + 2 WHERE SLave >=" + pMaster.ToString() + ";";
                        dt1 = this.Query(q1, true, false, false);

                        //Master + 2 alles break machen welcher über dem Slave-Wert des selektierten Begriffes
                        q1 = "UPDATE tblhierarchie SET Master = Master + 2 WHERE Master > " + pMaster.ToString() + ";";
                        dt1 = this.Query(q1, true, false, false);

                        //Einfügen des neuen Knoten mit Master-Wert = selektierter Begriff.Slave-Wert + 1
                        pMaster = pMaster > pMaster1 ? pMaster : pMaster + 1;
                        // When Slave is above Master, as for any node at least two wide, the new
                        // Master is the parent's old Slave; only a Slave not above Master moves it
                        // one step further.
                        dt1 = this.Query("CALL instblhierarchie(" + pMaster.ToString() + "," + (pMaster + 1).ToString() + "," + param2 + ",'NULL','NULL','00000000000','00000000000');", true, false, false);
                        this.UpdateHierarchieMasterSlave();
                    }
                    catch (System.Exception e)
                    {
                        throw e;
                    }
					#endregion
                    break;
                // Removes node param1 together with its range, then closes the gap. Master 4 and
                // Slave 9 give a width of 6; after delhierarchie(4,9), every Slave and Master
                // above 9 drops by 6. No renumbering follows in this case.
                case "delhierarchie":
					#region delhierarchie
                    try
                    {
                        string q1 = "SELECT Master, Slave, (Slave - Master + 1) as Width FROM tblhierarchie WHERE idHierarchie = " + Convert.ToInt32(param1).ToString() + ";";
                        DataTable dt1 = this.Query(q1, false, false, false);
                        int pMaster = Convert.ToInt32(dt1.Rows[0]["Master"]);
                        int pSlave = Convert.ToInt32(dt1.Rows[0]["Slave"]);
                        int width = Convert.ToInt32(dt1.Rows[0]["Width"]);

                        //Löschenvorgang
                        this.Query("CALL delhierarchie(" + pMaster.ToString() + "," + pSlave.ToString() + ");", true, false, false);

                        //Alle Slave-Werte welche größer ist als der der zuletzt gelöschte Eintrag breitmachen
                        q1 = "UPDATE tblhierarchie SET Slave  = Slave -  " + width.ToString() + " WHERE Slave > " + pSlave.ToString() + ";";
                        this.Query(q1, true, false, false);

                        //Alle Master-Werte welche größer ist als der der zuletzt gelöschte Eintrag breitmachen
                        q1 = "UPDATE tblhierarchie SET Master  = Master -  " + width.ToString() + " WHERE Master > " + pSlave.ToString() + ";";
                        this.Query(q1, true, false, false);
                    }
                    catch (System.Exception e)
                    {
                        throw e;
                    }
					#endregion
                    break;
                // Maps param2 through tblicd10hierarchie.IDint to IDICDtbl, then calls
                // INSPoolFromICD10 with param1, that id, the logged-in user and institute, and a
                // new braced GUID on every call.
                case "ConfInsBegriffe":
					#region ConfInsBegriffe
                    try
                    {
                        string q1 = "SELECT IDICDtbl from tblicd10hierarchie WHERE IDint = " + Convert.ToInt32(param2).ToString() + ";";
                        DataTable dt1 = this.Query(q1, false, false, false);
                        int idicdtbl = Convert.ToInt32(dt1.Rows[0]["IDICDtbl"]);
                        // frm_login.Instance() supplies the user and institute, and both are
                        // placed inside quotes in the CALL text.
                        string user = frm_login.Instance().User;
                        string institut = frm_login.Instance().Institut;
                        this.Query("CALL INSPoolFromICD10('" + param1 + @"','" + System.DBNull.Value.ToString() + "'," + 0.ToString() + @",'" + System.DBNull.Value.ToString() + @"','" + System.DBNull.Value.ToString() + "'," + idicdtbl.ToString() + ",'" + user + @"','" + institut + @"','{" + Guid.NewGuid().ToString() + @"}'," + 0.ToString() + ");", true, false, false);
                    }
                    catch (System.Exception e)
                    {
                        throw e;
                    }
					#endregion
                    break;
			}

            this.CloseSession();
        }

        /// <summary>
        /// Die Master und Slave-Werte in der tblhierarchie werden in den korrekten MasterSlave-Werte geändert
        /// </summary>
        private void UpdateHierarchieMasterSlave()
        {
            // Replaces each Master and Slave with its rank among the LftRgt.i values, meaning the
            // number of values not above it. With i values 1, 3 and 8, a row 3..8 becomes 2..3.
            // All ranks are read before any row is written, so no rank in one run depends on an
            // update made earlier in the same run.
            try
            {
                string q1 = "SELECT * FROM tblhierarchie;";
                DataTable dt1 = this.Query(q1, false, false, false);

                if (dt1.Rows.Count > 0)
                {
                    DataTable dt2 = new DataTable();
                    dt2.Columns.Add("ID");
                    dt2.Columns.Add("Master");
                    dt2.Columns.Add("Slave");

                    foreach (DataRow dr1 in dt1.Rows)
                    {
                        int ID = Convert.ToInt32(dr1["IDHierarchie"]);
                        int MasterHeute = Convert.ToInt32(dr1["Master"]);
                        // Read as SLave; a DataRow name lookup falls back to a case-insensitive
                        // match, so the Slave column is found.
                        int SlaveHeute = Convert.ToInt32(dr1["SLave"]);
                        DataTable dt3 = this.Query("SELECT COUNT(*) as Master FROM LftRgt WHERE LftRgt.i <= " + MasterHeute.ToString() + ";", false, false, false);
                        int MasterREchner = Convert.ToInt32(dt3.Rows[0]["Master"]);
                        dt3 = this.Query("SELECT COUNT(*) as Slave FROM LftRgt WHERE LftRgt.i <= " + SlaveHeute.ToString() + ";", false, false, false);
                        int SlaveRechner = Convert.ToInt32(dt3.Rows[0]["Slave"]);

                        // Only rows whose bounds would change are collected, so for n rows there
                        // are 2n count queries but only as many UPDATEs as changed rows.
                        if (MasterHeute != MasterREchner || SlaveHeute != SlaveRechner)
                        {
                            DataRow dr2 = dt2.NewRow();
                            dr2["ID"] = ID;
                            dr2["Master"] = MasterREchner;
                            dr2["Slave"] = SlaveRechner;

                            dt2.Rows.Add(dr2);
                        }
                    }

                    // Second pass: writes the collected ranks back, one UPDATE per row, keyed by
                    // IDHierarchie.
                    foreach (DataRow dr1 in dt2.Rows)
                    {
                        int pMaster = Convert.ToInt32(dr1["Master"]);
                        int pSlave = Convert.ToInt32(dr1["Slave"]);
                        int pID = Convert.ToInt32(dr1["ID"]);

                        this.Query("UPDATE tblhierarchie SET tblhierarchie.Master = " + pMaster.ToString() + ", tblhierarchie.SLave = " + pSlave.ToString() + " WHERE IDHierarchie=" + pID.ToString() + ";", true, false, false);
                    }
                }
            }
            catch (System.Exception e)
            {
                throw e;
            }
        }

        
         //----------------------------------------------------------------------------
        public override void QueryBehandlungConfig(string queryname, string param1, string param2)
        {
            // Treatment-hierarchy counterpart of QueryDiagnosisConfig on tblbehandlunghierarchie,
            // viewbehandlunglftrgt and tblworkingtreebehandlung, using the same single-session
            // pattern. Every case here rethrows, which skips the closing CloseSession.
            this.OpenSession();
            switch (queryname)
            {
                // Same steps as ConfinsRootElement, on the treatment tables and view.
                case "ConfInsBehandlungRoot":
                    #region ConfInsBehandlungRoot
                    try
                    {

                        string q1 = "SELECT Min(IDHIERARCHIE) as pTargetNodeID FROM tblbehandlunghierarchie WHERE Master=(Select Min(Master) From tblbehandlunghierarchie);";
                        DataTable dt1 = this.Query(q1, false, false, false);

                        if (dt1.Rows.Count > 0)
                        {
                            int pTargetNodeID = Convert.ToInt32(dt1.Rows[0]["pTargetNodeID"].ToString());
                            q1 = "SELECT Slave FROM tblbehandlunghierarchie WHERE IDHierarchie = " + pTargetNodeID.ToString() + ";";
                            dt1 = this.Query(q1, false, false, false);

                            int pTargetSlaveID = Convert.ToInt32(dt1.Rows[0]["Slave"].ToString());
                            q1 = "SELECT (MAX(Slave) + 1) as subtree_size FROM tblbehandlunghierarchie;";
                            dt1 = this.Query(q1, false, false, false);
                            int subtree_size = Convert.ToInt32(dt1.Rows[0]["subtree_size"].ToString());

                            this.Query("CALL ConfUpdtblBehandlungHierarchie(" + pTargetSlaveID.ToString() + "," + subtree_size.ToString() + ");", true, false, false);
                            // instblBehandlunghierarchie receives only the two bounds and param1,
                            // three arguments in total.
                            this.Query("CALL instblBehandlunghierarchie(" + pTargetSlaveID.ToString() + "," + (pTargetSlaveID + 1).ToString() + "," + param1 + ");", true, false, false);
                            dt1 = this.Query("SELECT COUNT(*) as Master FROM viewbehandlunglftrgt WHERE viewbehandlunglftrgt.i <= (select min(tblbehandlunghierarchie.Master) from tblbehandlunghierarchie);", false, false, false);
                            int liWoroMaster = Convert.ToInt32(dt1.Rows[0]["Master"]);
                            dt1 = this.Query("SELECT COUNT(*) as Slave FROM viewbehandlunglftrgt WHERE viewbehandlunglftrgt.i <= (select max(tblbehandlunghierarchie.Slave) from tblbehandlunghierarchie);", false, false, false);
                            int liWoroSlave = Convert.ToInt32(dt1.Rows[0]["Slave"]);

                            this.Query("UPDATE tblbehandlunghierarchie SET tblbehandlunghierarchie.Master = " + liWoroMaster.ToString() + ", tblbehandlunghierarchie.SLave = " + liWoroSlave.ToString() + " WHERE Master=(Select Min(Master) from tblbehandlunghierarchie);", true, false, false);
                        }

                    }
                    catch (System.Exception e)
                    {
                        throw e;
                    }
                    #endregion
                    break;
                // Same steps as ConfUpdateHierarchy: param1 is the node, param2 goes to
                // ConfUpdateBehandlungHierarchieOfNode, and errors are rethrown.
                case "ConfUpdBehandlungHierarchie":
                    #region ConfUpdBehandlungHierarchie
                    try
                    {
                        //Suche den Master Wert von dem Knoten welcher verschoben werden soll
                        string q1 = "SELECT Slave FROM tblbehandlunghierarchie WHERE IDHierarchie = " + Convert.ToInt32(param1).ToString() + ";";
                        DataTable dt1 = this.Query(q1, false, false, false);

                        if (dt1.Rows.Count > 0)
                        {
                            int pMasterID = Convert.ToInt32(dt1.Rows[0]["Slave"].ToString());

                            dt1 = this.Query("CALL ConfUpdtblBehandlungHierarchie(" + pMasterID.ToString() + ",2);", true, false, false);
                            this.Query("CALL ConfUpdateBehandlungHierarchieOfNode(" + pMasterID.ToString() + "," + param2 + ");", true, false, false);
                            this.UpdateBehandlungHierarchieMasterSlave();
                        }
                    }
                    catch (System.Exception e)
                    {
                        throw e;
                    }
                    #endregion
                    break;
                // Same as ConfUpdBehandlungHierarchie, but targets the root row, with param1
                // passed to ConfUpdateBehandlungHierarchieOfNode.
                case "ConfUpdBehandlungHierarchieRoot":
                    #region ConfUpdBehandlungHierarchieRoot
                    try
                    {
                        //Suche den pTargetMaster Wert von dem zuerstellenden Knoten
                        string q1 = "SELECT Min(IDHIERARCHIE) as pTargetNodeID FROM tblbehandlunghierarchie WHERE Master=(Select Min(Master) From tblbehandlunghierarchie);";
                        DataTable dt1 = this.Query(q1, false, false, false);
                        int pTargetNodeID = Convert.ToInt32(dt1.Rows[0]["pTargetNodeID"].ToString());
                        q1 = "SELECT Slave FROM tblbehandlunghierarchie WHERE IDHierarchie = " + pTargetNodeID.ToString() + ";";
                        dt1 = this.Query(q1, false, false, false);

                        if (dt1.Rows.Count > 0)
                        {
                            int pTargetSlaveID = Convert.ToInt32(dt1.Rows[0]["Slave"].ToString());

                            dt1 = this.Query("CALL ConfUpdtblBehandlungHierarchie(" + pTargetSlaveID.ToString() + ",2);", true, false, false);
                            this.Query("CALL ConfUpdateBehandlungHierarchieOfNode(" + pTargetSlaveID.ToString() + "," + param1 + ");", true, false, false);
                            this.UpdateBehandlungHierarchieMasterSlave();
                        }
                    }
                    catch (System.Exception e)
                    {
                        throw e;
                    }
                    #endregion
                    break;
                // Same sequence as ConfMoveSubtree, using the treatment working tree and
                // procedures.
                case "ConfMoveBehandlungSubtree":
                    #region ConfMoveBehandlungSubtree
                    try
                    {
                        this.Query("CALL deltblWorkingTreeBehandlung();", false, false, false);
                        //Einfügen der Knoten welche nicht verschoben werden sollen im WorkingTree
                        string q1 = "CALL insTblWorkingBehandlung('" + param2 + "','" + param1 + "');";
                        this.Query(q1, true, false, false);
                        DataTable dt1 = this.Query("SELECT * FROM tblworkingtreebehandlung;", false, false, false);

                        //Löschen der gesamten Einträge der hierarchie-Tabelle
                        q1 = "CALL deltbBehandlunglhierarchie()";
                        dt1 = this.Query(q1, true, false, false);

                        //Slave-Wert des zu verschiebenen Knotens
                        q1 = "SELECT Slave FROM tblbehandlunghierarchie WHERE IDHierarchie = " + Convert.ToInt32(param1).ToString() + ";";
                        dt1 = this.Query(q1, false, false, false);
                        int pMaster = Convert.ToInt32(dt1.Rows[0]["Slave"]);

                        //Slave-Wert des zu verschiebenden Knotens
                        q1 = "SELECT (MAX(Slave)+1) AS Slave1 FROM tblworkingtreebehandlung;";
                        dt1 = this.Query(q1, false, false, false);
                        int pMaster1 = Convert.ToInt32(dt1.Rows[0]["Slave1"]);

                        //tblhierarchie-Einträge breitmachen
                        this.Query("CALL ConfUpdtblBehandlungHierarchie(" + pMaster.ToString() + "," + pMaster1.ToString() + ");", true, false, false);

                        //Insertieren des WorkingTrees in die tblhierarchie_Tabelle
                        this.Query("CALL instblBehandlungHierarchiFromWorkingtbl(" + pMaster.ToString() + ");", true, false, false);

                        this.UpdateBehandlungHierarchieMasterSlave();
                        this.Query("CALL deltblWorkingTreeBehandlung();", false, false, false);
                    }
                    catch (System.Exception e)
                    {
                        throw e;
                    }
                    #endregion
                    break;
                // Same sequence as ConfMoveSubtreeRoot, on the treatment tables, with the root as
                // the target.
                case "ConfMoveBehandlungSubtreeRoot":
                    #region ConfMoveBehandlungSubtreeRoot
                    try
                    {
                        this.Query("CALL deltblWorkingTreeBehandlung();", false, false, false);
                        //Suche den pTargetMaster Wert von dem zuerstellenden Knoten
                        string q1 = "SELECT Min(IDHIERARCHIE) as pTargetNodeID FROM tblbehandlunghierarchie WHERE Master=(Select Min(Master) From tblbehandlunghierarchie);";
                        DataTable dt1 = this.Query(q1, false, false, false);
                        int pTargetNodeID = Convert.ToInt32(dt1.Rows[0]["pTargetNodeID"].ToString());

                        //Einfügen der Knoten welche nicht verschoben werden sollen im WorkingTree
                        q1 = "CALL insTblWorkingBehandlung('" + param1 + "','" + pTargetNodeID.ToString() + "');";
                        this.Query(q1, true, false, false);
                        dt1 = this.Query("SELECT * FROM tblworkingtreebehandlung;", false, false, false);

                        //Löschen der gesamten Einträge der hierarchie-Tabelle
                        q1 = "CALL deltbBehandlunglhierarchie()";
                        dt1 = this.Query(q1, true, false, false);

                        //Slave-Wert des zu verschiebenen Knotens
                        q1 = "SELECT Slave FROM tblbehandlunghierarchie WHERE IDHierarchie = " + pTargetNodeID.ToString() + ";";
                        dt1 = this.Query(q1, false, false, false);
                        int pMaster = Convert.ToInt32(dt1.Rows[0]["Slave"]);

                        //Slave-Wert des zu verschiebenden Knotens
                        q1 = "SELECT (MAX(Slave)+1) AS Slave1 FROM tblworkingtreebehandlung;";
                        dt1 = this.Query(q1, false, false, false);
                        int pMaster1 = Convert.ToInt32(dt1.Rows[0]["Slave1"]);

                        //tblhierarchie-Einträge breitmachen
                        this.Query("CALL ConfUpdtblBehandlungHierarchie(" + pMaster.ToString() + "," + pMaster1.ToString() + ");", true, false, false);

                        //Insertieren des WorkingTrees in die tblhierarchie_Tabelle
                        this.Query("CALL instblBehandlungHierarchiFromWorkingtbl(" + pMaster.ToString() + ");", true, false, false);

                        this.UpdateBehandlungHierarchieMasterSlave();
                        this.Query("CALL deltblWorkingTreeBehandlung();", false, false, false);

                    }
                    catch (System.Exception e)
                    {
                        throw e;
                    }
                    #endregion
                    break;
                // Same gap-of-2 insertion as ConfinsRootHierarchy; the parent must match a row in
                // tblbehandlungbegriffe.
                case "ConfInsBehandlungRootHierarchie":
                    #region ConfInsBehandlungRootHierarchie
                    try
                    {
                        //Master und Slave-Wert von dem Begriff welcher unter strRootID eingefügt werden soll
                        string q1 = "SELECT tblbehandlunghierarchie.Slave as Slave,tblbehandlunghierarchie.Master as Master FROM  tblbehandlunghierarchie,tblbehandlungbegriffe WHERE tblbehandlunghierarchie.BegriffeID LIKE tblbehandlungbegriffe.IDBegriffsliste AND tblbehandlunghierarchie.IDHIERARCHIE=" + Convert.ToInt32(param1).ToString() + ";";
                        DataTable dt1 = this.Query(q1, false, false, false);
                        int pMaster = Convert.ToInt32(dt1.Rows[0]["Slave"]);
                        int pMaster1 = Convert.ToInt32(dt1.Rows[0]["Master"]);

                        //Breit machen um 2 der selektieren Begriff ausgehend von seinem Slave-Wert
                        q1 = "UPDATE tblbehandlunghierarchie SET Slave = Slave + 2 WHERE SLave >=" + pMaster.ToString() + ";";
                        dt1 = this.Query(q1, true, false, false);

                        //Master + 2 alles break machen welcher über dem Slave-Wert des selektierten Begriffes
                        q1 = "UPDATE tblbehandlunghierarchie SET Master = Master + 2 WHERE Master > " + pMaster.ToString() + ";";
                        dt1 = this.Query(q1, true, false, false);

                        //Einfügen des neuen Knoten mit Master-Wert = selektierter Begriff.Slave-Wert + 1
                        pMaster = pMaster > pMaster1 ? pMaster : pMaster + 1;
                        // Same placement rule as ConfinsRootHierarchy, so normally the new node
                        // starts at the parent's old Slave.
                        dt1 = this.Query("CALL instblBehandlunghierarchie(" + pMaster.ToString() + "," + (pMaster + 1).ToString() + "," + param2 + ");", true, false, false);
                        this.UpdateBehandlungHierarchieMasterSlave();
                    }
                    catch (System.Exception e)
                    {
                        throw e;
                    }
                    #endregion
                    break;
                case "ConfDelBehandlungHierarchie":
                    #region ConfDelBehandlungHierarchie
                    try
                    {
                        // The width counts both bounds, so Master 2 and Slave 5 give 4, and
                        // everything above Slave 5 then shifts down by 4.
                        string q1 = "SELECT Master, Slave, (Slave - Master + 1) as Width FROM tblbehandlunghierarchie WHERE idHierarchie = " + Convert.ToInt32(param1).ToString() + ";";
                        DataTable dt1 = this.Query(q1, false, false, false);
                        int pMaster = Convert.ToInt32(dt1.Rows[0]["Master"]);
                        int pSlave = Convert.ToInt32(dt1.Rows[0]["Slave"]);
                        int width = Convert.ToInt32(dt1.Rows[0]["Width"]);

                        //Löschenvorgang
                        this.Query("CALL delBehandlungHierarchie(" + pMaster.ToString() + "," + pSlave.ToString() + ");", true, false, false);

                        //Alle Slave-Werte welche größer ist als der der zuletzt gelöschte Eintrag breitmachen
                        q1 = "UPDATE tblbehandlunghierarchie SET Slave  = Slave -  " + width.ToString() + " WHERE Slave > " + pSlave.ToString() + ";";
                        this.Query(q1, true, false, false);

                        //Alle Master-Werte welche größer ist als der der zuletzt gelöschte Eintrag breitmachen
                        q1 = "UPDATE tblbehandlunghierarchie SET Master  = Master -  " + width.ToString() + " WHERE Master > " + pSlave.ToString() + ";";
                        this.Query(q1, true, false, false);
                    }
                    catch (System.Exception e)
                    {
                        throw e;
                    }
                    #endregion
                    break;
            }
             

            this.CloseSession();
        }

        /// <summary>
        /// Die Master und Slave-Werte in der tblbehandlunghierarchie werden in den korrekten MasterSlave-Werte geändert
        /// </summary>
        private void UpdateBehandlungHierarchieMasterSlave()
        {
            // Same two-pass ranking as UpdateHierarchieMasterSlave, with the counts taken from
            // viewbehandlunglftrgt.
            try
            {
                string q1 = "SELECT * FROM tblbehandlunghierarchie;";
                DataTable dt1 = this.Query(q1, false, false, false);

                if (dt1.Rows.Count > 0)
                {
                    DataTable dt2 = new DataTable();
                    dt2.Columns.Add("ID");
                    dt2.Columns.Add("Master");
                    dt2.Columns.Add("Slave");

                    foreach (DataRow dr1 in dt1.Rows)
                    {
                        int ID = Convert.ToInt32(dr1["IDHierarchie"]);
                        int MasterHeute = Convert.ToInt32(dr1["Master"]);
                        int SlaveHeute = Convert.ToInt32(dr1["SLave"]);
                        DataTable dt3 = this.Query("SELECT COUNT(*) as Master FROM viewbehandlunglftrgt WHERE viewbehandlunglftrgt.i <= " + MasterHeute.ToString() + ";", false, false, false);
                        int MasterREchner = Convert.ToInt32(dt3.Rows[0]["Master"]);
                        dt3 = this.Query("SELECT COUNT(*) as Slave FROM viewbehandlunglftrgt WHERE viewbehandlunglftrgt.i <= " + SlaveHeute.ToString() + ";", false, false, false);
                        int SlaveRechner = Convert.ToInt32(dt3.Rows[0]["Slave"]);

                        if (MasterHeute != MasterREchner || SlaveHeute != SlaveRechner)
                        {
                            DataRow dr2 = dt2.NewRow();
                            dr2["ID"] = ID;
                            dr2["Master"] = MasterREchner;
                            dr2["Slave"] = SlaveRechner;

                            dt2.Rows.Add(dr2);
                        }
                    }

                    foreach (DataRow dr1 in dt2.Rows)
                    {
                        int pMaster = Convert.ToInt32(dr1["Master"]);
                        int pSlave = Convert.ToInt32(dr1["Slave"]);
                        int pID = Convert.ToInt32(dr1["ID"]);

                        this.Query("UPDATE tblbehandlunghierarchie SET tblbehandlunghierarchie.Master = " + pMaster.ToString() + ", tblbehandlunghierarchie.SLave = " + pSlave.ToString() + " WHERE IDHierarchie=" + pID.ToString() + ";", true, false, false);
                    }
                }
            }
            catch (System.Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Lets code holding the CDBAL base type tell which backend it has; this one always answers
        /// Access.
        /// </summary>
        public override string TypeOf()
        {
            return "Access";
        }

	}
}
