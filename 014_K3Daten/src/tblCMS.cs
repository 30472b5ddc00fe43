/*
 * Persists one content record through DevExpress XPO and keeps an audit trail of its edits.
 * OnChanged adds each property change of an already stored object to the changes list: most values
 * as ToString text, and images plus a set of listed property names as BinaryFormatter bytes.
 * OnSaved and OnDeleting pass that list to UpdateAudit, which writes one Audit with a
 * ModificationInfo per entry, commits when the session is a UnitOfWork and then empties the list.
 * Several text properties read an entry for the chosen language from getLanguages, which is
 * deserialized lazily from languagesInformation, and fall back to their own column when that entry
 * is missing or empty. Derived getters turn the images into byte arrays and the RTF in
 * FormatierterText into HTML paragraphs or plain text.
 */
using DevExpress.Xpo;
using DevExpress.Xpo.Metadata;
using MITETOR.classes;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using Image = System.Drawing.Image;
using DevExpress.Xpo.DB.Helpers;
using DevExpress.Xpo.DB;
using DevExpress.Xpo.Helpers;
using DisplayNameAttribute = DevExpress.Xpo.DisplayNameAttribute;

namespace K3Daten
{
	public class tblCMS : XPCustomObject
	{
		#region changes
		/// <summary>
		/// Pending change entries since the last audit, per instance. OnChanged and OnDeleting add
		/// to it; UpdateAudit turns every entry into a ModificationInfo and then clears it, so
		/// entries never carry over into a second audit.
		/// </summary>
		List<Change> changes = new List<Change>();
		#endregion

		#region declarartions
		/// <summary>
		/// Backing field of the cmsImage property.
		/// </summary>
		private Image fKursIcon;
		private Image _cmsHeaderImage;
		private int _ID;
		private string _Text;
		private int _ElternID;
		private byte[] _MenuIcon;
		private string _Ueberschrift;
		private int _Order;
		private bool _Sichtbar;
		private string _Ersteller;
		private DateTime _ErstellDatum;
		private DateTime _UeberarbeitetDatum;
		private string _UeberArbeitetVon;
		private bool _Startseite;
		private string _Keywords;
		private string _MetaDescription;
		private string _RepGuid;
		private bool _IsComponent;
		private components _ComponentName;
		private string _SpecialFilterParameter;
		private bool _AutoExpandable;
		private bool _ShowItemOnContentPage;
		private string _ExternUrl;
		private string _MenuAssignment;
		private bool _IsNewsItem;
		/// <summary>
		/// Filled by the enumFilterMapper getter on its first read. The reference is readonly, but
		/// the contents are added at that point.
		/// </summary>
		readonly List<componentDefinitionMapper> _enumFilterMapper = new List<componentDefinitionMapper>();
		private byte[] _languages;
		/// <summary>
		/// Cache behind getLanguages; null means it has not been built yet. Once it is non-null,
		/// getLanguages returns it as is, so every multilingual getter reads this object.
		/// </summary>
		public CMSLanguages languages = null;
		private GalleryItems _GalleryItem;
		private bool _hasSubmenuTemplate;
		private SubMenuTemplates _SubMenuTemplate;
		private int _backgroundColor;
		private string _reducedHtmlText;
		#endregion

		#region initilizer
		public tblCMS(Session session) : base(session) { }
		/// <summary>
		/// Binds the object to XPO's default session instead of one passed in by the caller.
		/// </summary>
		public tblCMS() : base(Session.DefaultSession) { }

		protected tblCMS(Session session, XPClassInfo classInfo) : base(session, classInfo) { }
		#endregion
		#region functions

		/// <summary>
		/// One recorded change. Ordinary properties fill PrevValue and Value with text.
		/// Byte-tracked properties fill OldByte and NewByte. A deletion puts the key value in
		/// PrevValue and "&lt;DELETED&gt;" in Value.
		/// </summary>
		private struct Change
		{
			public string PropertyName;
			public string PrevValue;
			public string Value;
			public Byte[] OldByte;
			public Byte[] NewByte;
		}

		/// <summary>
		/// Writes the pending changes as one Audit row and its ModificationInfo rows. An Update
		/// with no pending changes returns before anything is created. For Insert or Delete the
		/// Audit is always built, but it is only saved when at least one change is pending.
		/// </summary>
		void UpdateAudit(Action act)
		{
			/* Caution: Changed property lists(May be fail by ordering during session committing 
			 * All Properties which are referring to table must be two levels deep
			 * by using UnitofWork and asigning parent and child records using save statements 
			 * 
			 */
			if ((act == Action.Update) && (changes.Count == 0))
			{
				// no change has occured.
				return;
			}

			// The Audit lives in the same session as this record. AuditedRecord joins the XPO
			// class full name and the key, for example "K3Daten.tblCMS(42)" for key 42.
			Audit newAudit = new Audit(Session);
			newAudit.Action = act;
			newAudit.Date = DateTime.Now;
			newAudit.AuditedRecord =
				String.Format("{0}({1})", ClassInfo.FullName, Session.GetKeyValue(this));
			newAudit.AuditedTableName = ClassInfo.TableName;
			newAudit.AuditedRecordID = Session.GetKeyValue(this).ToString();
			// Joins the operating-system user name and login_helper.GetUser with one space between
			// them.
			newAudit.User = String.Format("{0} {1}",
											Environment.UserName, login_helper.GetUser);
			// Version of the assembly that contains this class, read through reflection on every
			// audit.
			newAudit.K3Version = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();

			// Commit it, so that we won't 'reedit"
			// but only when there are changes
			if (changes.Count > 0)
				newAudit.Save();

			// Each pending change becomes its own ModificationInfo row. Every row points at
			// newAudit and is saved in the same session.
			foreach (K3Daten.tblCMS.Change change in changes)
			{
				ModificationInfo changedItem = new ModificationInfo(Session);
				changedItem.Audit = newAudit;
				changedItem.PropertyName = change.PropertyName;
				changedItem.OldValue = change.PrevValue;
				changedItem.NewValue = change.Value;
				changedItem.OldBytes = change.OldByte;
				changedItem.NewBytes = change.NewByte;
				changedItem.Save();
			}

			// The commit only runs when the session's type name contains "unitofwork", ignoring
			// case. Any other session is left for the caller to commit. A failing commit is
			// swallowed, and changes is still cleared after it.
			try
			{
				var t = Session.GetType();
				if (t.Name.ToLower().Contains("unitofwork"))
				{
					var uow = (UnitOfWork)Session;
					uow.CommitChanges();
				}
			}
			catch
			{
				// nothing to perform here
			}

			//Clear the Changes
			changes.Clear();
		}

		/// <summary>
		/// Runs after XPO has saved the object. The audit action is Insert while the session still
		/// reports the object as new, otherwise Update.
		/// </summary>
		protected override void OnSaved()
		{
			base.OnSaved();
			// Update the audit
			if (Session.IsNewObject(this))
				UpdateAudit(Action.Insert);
			else
				UpdateAudit(Action.Update);
		}

		/// <summary>
		/// The key is read here, before the delete, and added as a "&lt;DELETED&gt;" change. Any
		/// edits still pending in changes are written into the same Delete audit.
		/// </summary>
		protected override void OnDeleting()
		{
			base.OnDeleting();

			// The ID of the object will not exist after deletion
			// anymore, so we need to log it here.
			K3Daten.tblCMS.Change change = new K3Daten.tblCMS.Change();

			change.PropertyName = ClassInfo.KeyProperty.Name;
			change.PrevValue = Session.GetKeyValue(this).ToString();
			change.Value = "<DELETED>";

			changes.Add(change);

			// Update the audit
			UpdateAudit(Action.Delete);
		}

		/// <summary>
		/// Compares two arrays element by element rather than by reference. For example {1,2} and a
		/// separate {1,2} count as equal.
		/// </summary>
		private static bool ByteArrayCompare(byte[] a1, byte[] a2)
		{
			return System.Collections.StructuralComparisons.StructuralEqualityComparer.Equals(a1, a2);
		}
		#endregion
		
		#region datahandling
		/// <summary>
		/// Audit hook for every property change made through SetPropertyValue or
		/// SetDelayedPropertyValue. Names are matched with Contains, so a name only has to include
		/// one of the listed substrings.
		/// </summary>
		protected override void OnChanged(string propertyName, object oldValue, object newValue)
		{
			base.OnChanged(propertyName, oldValue, newValue);
			// Objects that are still new are skipped, so values set before the first save leave no
			// change entries.
			if (Session.IsNewObject(this)) return;
			// Skips XPO's optimistic-lock member and any other name containing that text.
			if (propertyName.Contains("OptimisticLock")) return;
			// These names are audited as serialized bytes instead of text.
			if (propertyName.Contains("cmsHeaderImage") || propertyName.Contains("cmsImage") ||
			propertyName.Contains("KursGruppenIconForHeader") || propertyName.Contains("StundenZuordnungFachgebiete") ||
			propertyName.Contains("AbweichendeHonorareJeLocation") || propertyName.Contains("paymentMethods") ||
			propertyName.Contains("ToDoListInformation") || propertyName.Contains("additionalPriceInformation") ||
			propertyName.Contains("languageItems"))
			{
				// A change away from null is not recorded for these names, for example the first
				// header image given to a stored record.
				if (oldValue == null) return;
				// ObjectToByteArray yields null for null input or when serialization throws.
				var oldImage = ObjectToByteArray(oldValue);
				var newImage = ObjectToByteArray(newValue);
				// Image changes are always recorded here. Any other listed value is compared byte
				// by byte at equal positions, and the change is dropped when no position differs.
				// For example, old {1,2,3} and new {1,2,4} give one difference, so the change is
				// recorded.
				if (!propertyName.Contains("cmsHeaderImage") && !propertyName.Contains("cmsImage"))
				{
					int differences = oldImage.Where((x, i) => x != newImage[i]).Count();
					if (differences == 0) return;
				}
				tblCMS.Change change = new tblCMS.Change();
				change.PropertyName = propertyName;
				// The values are serialized again for storage. PrevValue and Value stay null for
				// byte-tracked entries.
				change.OldByte = oldValue == null ? null : ObjectToByteArray(oldValue);
				change.NewByte = newValue == null ? null : ObjectToByteArray(newValue);
				changes.Add(change);
			}
			else
			{
				// Text branch: both values are stored through ToString, with null written as
				// "<NULL>". For example, sichtbar going from false to true is stored as "False"
				// and "True".
				tblCMS.Change change = new tblCMS.Change();
				change.PropertyName = propertyName;
				change.PrevValue = oldValue == null ? "<NULL>" : oldValue.ToString();
				change.Value = newValue == null ? "<NULL>" : newValue.ToString();
				changes.Add(change);
			}
		}

		/// <summary>
		/// Serializes any object graph with BinaryFormatter into a fresh memory stream and returns
		/// its bytes. Null input returns null, and any exception, such as a type that cannot be
		/// serialized, also returns null.
		/// </summary>
		byte[] ObjectToByteArray(Object obj)
		{
			if (obj == null)
				return null;
			try
			{
				System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bf = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
				using (var ms = new System.IO.MemoryStream())
				{
					ms.Position = 0;
					bf.Serialize(ms, obj);
					return ms.ToArray();
				}
			}
			catch
			{
				return null;
			}
		}
		#endregion

		#region properties

		public override void AfterConstruction()
		{
			base.AfterConstruction();
		}
		/// <summary>
		/// Reads or writes a member by its name through the XPO class metadata, for example
		/// this["ID"], without a typed property access.
		/// </summary>
		public object this[string propertyName]
		{
			get { return ClassInfo.GetMember(propertyName).GetValue(this); }
			set { ClassInfo.GetMember(propertyName).SetValue(this, value); }
		}

		/// <summary>
		/// Stored through ImageValueConverter. Setting it goes through OnChanged, where it is
		/// audited as bytes.
		/// </summary>
		[ValueConverter(typeof(ImageValueConverter))]
		[DisplayName("CMS Image")]
		public Image cmsImage
		{
			get { return fKursIcon; }
			set { SetPropertyValue("cmsImage", ref fKursIcon, value); }
		}

		/// <summary>
		/// Not stored: it is converted by streamHelper on every read, and returns null when no
		/// image is set.
		/// </summary>
		[NonPersistent]
		[DisplayName("CMS Image as ByteArray")]
		public byte[] cmsImageByte
		{
			get
			{
				if (cmsImage != null)
					return streamHelper.imageToByteArray(cmsImage);
				return null;
			}
		}

		[NonPersistent]
		[DisplayName("CMS Image as Png")]
		public byte[] cmsImageBytePng
		{
			get
			{
				if (cmsImage != null)
					return streamHelper.imageToPngByteArray(cmsImage);
				return null;
			}
		}

		/// <summary>
		/// Second image column, stored and audited the same way as cmsImage.
		/// </summary>
		[ValueConverter(typeof(ImageValueConverter))]
		[DisplayName("CMS Header Image")]
		public Image cmsHeaderImage
		{
			get { return _cmsHeaderImage; }
			set { SetPropertyValue("cmsHeaderImage", ref _cmsHeaderImage, value); }
		}

		/// <summary>
		/// Converted on every read, like cmsImageByte, and null without a header image.
		/// </summary>
		[NonPersistent]
		public byte[] cmsHeaderImageByte
		{
			get
			{
				if (cmsHeaderImage != null)
					return streamHelper.imageToByteArray(cmsHeaderImage);
				return null;
			}
		}

		[NonPersistent]
		public byte[] cmsHeaderImageBytePng
		{
			get
			{
				if (cmsHeaderImage != null)
					return streamHelper.imageToPngByteArray(cmsHeaderImage);
				return null;
			}
		}

		/// <summary>
		/// The database generates this key. It is the key that audits record and that selfReference
		/// puts into the page link.
		/// </summary>
		[Key(autoGenerate: true)]
		public int ID
		{
			get { return _ID; }
			set { SetPropertyValue("ID", ref _ID, value); }
		}

		/// <summary>
		/// Size(100) caps the column length. Under multi-language support the getter takes the
		/// first getLanguages.data entry whose language text equals the chosen language's text,
		/// matching by name. It returns that entry's Text, or _Text when there is no entry or its
		/// Text is empty.
		/// </summary>
		[Size(100)]
		[DisplayName("Beschreibungstext")]
		public string Text
		{ //multilanguage - overoading setter & getter especially designed and choosen for this strategy
			get
			{
				if (languageChoise.useMultiLanguageSupport)
				{
					var val = getLanguages.data.Where(c => c.language.ToString() == languageChoise.ChoosenLanguageForCMSSystem.ToString()).FirstOrDefault();
					if (val == null || string.IsNullOrEmpty(val.Text))
						return _Text;
					else
						return val.Text;
				}
				else
				{
					return _Text;
				}
			}
			// With multi-language support off, or while original values are loaded, the value goes
			// to the column. Otherwise it is written only during a save and only when the chosen
			// language has no non-empty Text. Any other assignment is dropped, so the column keeps
			// its previous value.
			set
			{
				if (!languageChoise.useMultiLanguageSupport || languageChoise.loadOriginalValues)
				{ //loadOriginalValues jobsended.infoletter - only TR is required
					SetPropertyValue("Text", ref _Text, value);
				}
				else
				{
					if (languageChoise.useMultiLanguageSupport && IsSaving) //true during save
					{
						var val = getLanguages.data.Where(c => c.language.ToString() == languageChoise.ChoosenLanguageForCMSSystem.ToString()).FirstOrDefault();
						if (val == null || string.IsNullOrEmpty(val.Text))
							SetPropertyValue("Text", ref _Text, value);
					}
				}
			}
		}

		[DisplayName("Eltern ID")]
		public int ElternID
		{
			get
			{
				return _ElternID;
			}
			set { SetPropertyValue("ElternID", ref _ElternID, value); }
		}

		/// <summary>
		/// Delayed means the unlimited-length RTF is only loaded on first access. Under
		/// multi-language support, unless original values are loaded, the getter returns the DE,
		/// EN, FR or IT column for the chosen language. An empty column is returned as it is, and
		/// any other language gives an empty string. The setter always writes the base column.
		/// </summary>
		[DisplayName("Formattierter Text")]
		[Size(-1)]
		[Delayed]
		public string FormatierterText
		{
			get
			{
				string returnText = string.Empty;
				if (languageChoise.useMultiLanguageSupport && !languageChoise.loadOriginalValues)
				{
					switch (languageChoise.ChoosenLanguageForCMSSystem)
					{
						case languageChoise.languages.deutsch:
							returnText = FormatierterTextDE;
							break;

						case languageChoise.languages.english:
							returnText = FormatierterTextEN;
							break;

						case languageChoise.languages.francaise:
							returnText = FormatierterTextFR;
							break;

						case languageChoise.languages.italiano:
							returnText = FormatierterTextIT;
							break;

						default:
							break;
					}
					return returnText;
				}
				else
				return GetDelayedPropertyValue<string>("FormatierterText");
			}
			set { SetDelayedPropertyValue<string>("FormatierterText", value); }
		}

		/// <summary>
		/// One of the per-language RTF columns that FormatierterText selects from. Each is loaded
		/// on its own, on first access.
		/// </summary>
		[DisplayName("Deutsch formatierter Text")]
		[Size(-1)]
		[Delayed]
		public string FormatierterTextDE
		{
			get
			{ return GetDelayedPropertyValue<string>("FormatierterTextDE"); }
			set { SetDelayedPropertyValue<string>("FormatierterTextDE", value); }
		}

		[DisplayName("Italienisch formatierter Text")]
		[Size(-1)]
		[Delayed]
		public string FormatierterTextIT
		{
			get
			{ return GetDelayedPropertyValue<string>("FormatierterTextIT"); }
			set { SetDelayedPropertyValue<string>("FormatierterTextIT", value); }
		}

		[DisplayName("Französisch formatierter Text")]
		[Size(-1)]
		[Delayed]
		public string FormatierterTextFR
		{
			get
			{ return GetDelayedPropertyValue<string>("FormatierterTextFR"); }
			set { SetDelayedPropertyValue<string>("FormatierterTextFR", value); }
		}

		[DisplayName("Englisch formatierter Text")]
		[Size(-1)]
		[Delayed]
		public string FormatierterTextEN
		{
			get
			{ return GetDelayedPropertyValue<string>("FormatierterTextEN"); }
			set { SetDelayedPropertyValue<string>("FormatierterTextEN", value); }
		}


		/// <summary>
		/// Raw bytes. Its name is not in OnChanged's byte-tracked list, so its changes go through
		/// the text branch.
		/// </summary>
		[DisplayName("Menü Icon")]
		public byte[] MenuIcon
		{
			get
			{
				return _MenuIcon;
			}

			set
			{
				SetPropertyValue("MenuIcon", ref _MenuIcon, value);
			}
		}

		/// <summary>
		/// Heading column with the same language lookup, fallback and guarded setter as Text, using
		/// the entry's Ueberschrift.
		/// </summary>
		[DisplayName("Überschrift")]
		[Size(100)]
		public string Ueberschrift
		{
			get
			{
				if (languageChoise.useMultiLanguageSupport)
				{
					var val = getLanguages.data.Where(c => c.language.ToString() == languageChoise.ChoosenLanguageForCMSSystem.ToString()).FirstOrDefault();
					if (val == null || string.IsNullOrEmpty(val.Ueberschrift))
						return _Ueberschrift;
					else
					{ return val.Ueberschrift; }							
				} else
					return _Ueberschrift;			
			}
			set
			{
				if (!languageChoise.useMultiLanguageSupport || languageChoise.loadOriginalValues)
				{ //loadOriginalValues jobsended.infoletter - only TR is required
					SetPropertyValue("Ueberschrift", ref _Ueberschrift, value);
				}
				else
				{
					if (languageChoise.useMultiLanguageSupport && IsSaving) //true during save
					{
						var val = getLanguages.data.Where(c => c.language.ToString() == languageChoise.ChoosenLanguageForCMSSystem.ToString()).FirstOrDefault();
						if (val == null || string.IsNullOrEmpty(val.Ueberschrift))
							SetPropertyValue("Ueberschrift", ref _Ueberschrift, value);
					}
				}
			}
		}

		/// <summary>
		/// Stored under the property name "order". SetPropertyValue uses that name, so audits list
		/// it as "order".
		/// </summary>
		[DisplayName("laufende Nummer")]
		public int order
		{
			get
			{
				return _Order;
			}

			set
			{
				SetPropertyValue("order", ref _Order, value);
			}
		}

		[DisplayName("Ist sichtbar")]
		public bool sichtbar
		{
			get
			{
				return _Sichtbar;
			}

			set
			{
				SetPropertyValue("sichtbar", ref _Sichtbar, value);
			}
		}

		[DisplayName("Ersteller")]
		public string ersteller
		{
			get
			{
				return _Ersteller;
			}

			set
			{
				SetPropertyValue("ersteller", ref _Ersteller, value);
			}
		}

		[DisplayName("Erstelldatum")]
		public DateTime erstellDatum
		{
			get
			{
				return _ErstellDatum;
			}

			set
			{
				SetPropertyValue("erstellDatum", ref _ErstellDatum, value);
			}
		}

		[DisplayName("Datum der Überarbeitung")]
		public DateTime ueberarbeitetDatum
		{
			get
			{
				return _UeberarbeitetDatum;
			}

			set
			{
				SetPropertyValue("ueberarbeitetDatum", ref _UeberarbeitetDatum, value);
			}
		}

		[DisplayName("Überarbeitet von")]
		public string ueberArbeitetVon
		{
			get
			{
				return _UeberArbeitetVon;
			}

			set
			{
				SetPropertyValue("ueberArbeitetVon", ref _UeberArbeitetVon, value);
			}
		}

		[DisplayName("Startseite")]
		public bool startseite
		{
			get
			{
				return _Startseite;
			}

			set
			{
				SetPropertyValue("startseite", ref _Startseite, value);
			}
		}

		/// <summary>
		/// Unlimited-length column with the same language pattern as Text, using the entry's
		/// Keywords.
		/// </summary>
		[Size(-1)]
		[DisplayName("Schlagwörter")]
		public string Keywords
		{
			get
			{
				if (languageChoise.useMultiLanguageSupport)
				{
					var val = getLanguages.data.Where(c => c.language.ToString() == languageChoise.ChoosenLanguageForCMSSystem.ToString()).FirstOrDefault();
					if (val == null || string.IsNullOrEmpty(val.Keywords))
						return _Keywords;
					else
						return val.Keywords;
				}
				else
				{
					return _Keywords;
				}
			}
			set
			{
				if (!languageChoise.useMultiLanguageSupport || languageChoise.loadOriginalValues)
				{ //loadOriginalValues jobsended.infoletter - only TR is required
					SetPropertyValue("Keywords", ref _Keywords, value);
				}
				else
				{
					if (languageChoise.useMultiLanguageSupport && IsSaving) //true during save
					{
						var val = getLanguages.data.Where(c => c.language.ToString() == languageChoise.ChoosenLanguageForCMSSystem.ToString()).FirstOrDefault();
						if (val == null || string.IsNullOrEmpty(val.Keywords))
							SetPropertyValue("Keywords", ref _Keywords, value);
					}
				}
			}
		}

		/// <summary>
		/// Unlimited-length column with the same language pattern as Text, using the entry's
		/// MetaDescription.
		/// </summary>
		[Size(-1)]
		[DisplayName("Meta Description")]
		public string MetaDescription
		{
			get
			{
				if (languageChoise.useMultiLanguageSupport)
				{
					var val = getLanguages.data.Where(c => c.language.ToString() == languageChoise.ChoosenLanguageForCMSSystem.ToString()).FirstOrDefault();
					if (val == null || string.IsNullOrEmpty(val.MetaDescription))
						return _MetaDescription;
					else
						return val.MetaDescription;
				}
				else
				{
					return _MetaDescription;
				}
				
			}
			set
			{
				if (!languageChoise.useMultiLanguageSupport || languageChoise.loadOriginalValues)
				{ //loadOriginalValues jobsended.infoletter - only TR is required
					SetPropertyValue("MetaDescription", ref _MetaDescription, value);
				}
				else
				{
					if (languageChoise.useMultiLanguageSupport && IsSaving) //true during save
					{
						var val = getLanguages.data.Where(c => c.language.ToString() == languageChoise.ChoosenLanguageForCMSSystem.ToString()).FirstOrDefault();
						if (val == null || string.IsNullOrEmpty(val.MetaDescription))
							SetPropertyValue("MetaDescription", ref _MetaDescription, value);
					}
				}
			}

		}

		/// <summary>
		/// Indexed makes XPO create a database index on this column.
		/// </summary>
		[Indexed]
		[DisplayName("Guid")]
		public string repGuid
		{
			get
			{
				return _RepGuid;
			}

			set
			{
				SetPropertyValue("repGuid", ref _RepGuid, value);
			}
		}

		[DisplayName("Ist Komponente")]
		public bool isComponent
		{
			get
			{
				return _IsComponent;
			}

			set
			{
				SetPropertyValue("isComponent", ref _IsComponent, value);
			}
		}

		/// <summary>
		/// Stored as the enum's integer value. enumFilterMapper pairs some of these values with
		/// table names.
		/// </summary>
		[DisplayName("Name der Komponente")]
		public components ComponentName
		{
			get
			{
				return _ComponentName;
			}

			set
			{
				SetPropertyValue("ComponentName", ref _ComponentName, value);
			}
		}

		/// <summary>
		/// Uses the same language lookup and guarded setter as Text, reading the entry's
		/// specialFilterParameter.
		/// </summary>
		[DisplayName("spezieller Filter Parameter")]
		//multilanguage
		public string specialFilterParameter
		{
			get
			{
				if (languageChoise.useMultiLanguageSupport)
				{
					var val = getLanguages.data.Where(c => c.language.ToString() == languageChoise.ChoosenLanguageForCMSSystem.ToString()).FirstOrDefault();
					if (val == null || string.IsNullOrEmpty(val.specialFilterParameter))
						return _SpecialFilterParameter;
					else
						return val.specialFilterParameter;
				}
				else
				{
					return _SpecialFilterParameter;
				}
			}
			set
			{
				if (!languageChoise.useMultiLanguageSupport || languageChoise.loadOriginalValues)
				{ //loadOriginalValues jobsended.infoletter - only TR is required
					SetPropertyValue("specialFilterParameter", ref _SpecialFilterParameter, value);
				}
				else
				{
					if (languageChoise.useMultiLanguageSupport && IsSaving) //true during save
					{
						var val = getLanguages.data.Where(c => c.language.ToString() == languageChoise.ChoosenLanguageForCMSSystem.ToString()).FirstOrDefault();
						if (val == null || string.IsNullOrEmpty(val.specialFilterParameter))
							SetPropertyValue("specialFilterParameter", ref _SpecialFilterParameter, value);
					}
				}
			}
		}

		[DisplayName("auto expandierbar")]
		public bool autoExpandable
		{
			get
			{
				return _AutoExpandable;
			}
			set
			{
				SetPropertyValue("autoExpandable", ref _AutoExpandable, value);
			}
		}

		[DisplayName("Item ist sichtbar in treeview")]
		public bool showItemOnContentPage
		{
			get
			{
				return _ShowItemOnContentPage;
			}
			set
			{
				SetPropertyValue("showItemOnContentPage", ref _ShowItemOnContentPage, value);
			}
		}

		[DisplayName("externe Url")]
		public string externUrl
		{
			get
			{
				return _ExternUrl;
			}
			set
			{
				SetPropertyValue("externUrl", ref _ExternUrl, value);
			}
		}

		/// <summary>
		/// Built on first read with 22 pairs of a component and a table name. Later reads return
		/// the same list instance, so changes made by callers persist. It is only rebuilt if the
		/// list becomes empty. For example, KursListeBasedOnCouses is paired with "tblKursPool".
		/// </summary>
		public List<componentDefinitionMapper> enumFilterMapper
		{
			get
			{
				if (_enumFilterMapper.Count > 0)
					return _enumFilterMapper;
				else
				{
					//special
					componentDefinitionMapper m = new componentDefinitionMapper(components.SpecialCourseGroupMenuItemWithParameter, "tblKursGruppen");
					_enumFilterMapper.Add(m);
					m = new componentDefinitionMapper(components.SpecialCourseCategoryMenuItemWithParameter, "tblCourseCategory");
					_enumFilterMapper.Add(m);
					m = new componentDefinitionMapper(components.SpecialDetailedCourseGroupMenuItemWithParameter, "tblCoursGroupingDetailed");
					_enumFilterMapper.Add(m);
					m = new componentDefinitionMapper(components.SpecialCourseGroupMenuItemWithParameterAsDataView, "tblKursGruppen");
					_enumFilterMapper.Add(m);
					m = new componentDefinitionMapper(components.SpecialCourseCategoryMenuItemWithParameterAsDataView, "tblCourseCategory");
					_enumFilterMapper.Add(m);
					m = new componentDefinitionMapper(components.SpecialDetailedCourseGroupMenuItemWithParameterAsDataView, "tblCoursGroupingDetailed");
					_enumFilterMapper.Add(m);

					//detailed Listing
					m = new componentDefinitionMapper(components.DetailedKursListeBasedOnCourseCategoryWithParameter, "tblCourseCategory");
					_enumFilterMapper.Add(m);

					// special article to be used with parameterized value
					m = new componentDefinitionMapper(components.BeitragWithParameterFromCourseGroup, "tblKursGruppen");
					_enumFilterMapper.Add(m);
					m = new componentDefinitionMapper(components.BeitragWithParameterFromCourseGroupDetails, "tblCoursGroupingDetailed");
					_enumFilterMapper.Add(m);
					m = new componentDefinitionMapper(components.BeitragWithParameterFromtblCourseCategory, "tblCourseCategory");
					_enumFilterMapper.Add(m);
					m = new componentDefinitionMapper(components.BeitragWithParameterFromtblKursPool, "tblKursPool");
					_enumFilterMapper.Add(m);

					//Detailed CourseList based on Course fitlers
					m = new componentDefinitionMapper(components.DetailedKursListeDynamicBasedOnCourseCategory, "tblCourseCategory");
					_enumFilterMapper.Add(m);
					m = new componentDefinitionMapper(components.DetailedKursListeDynamicBasedOnCourseGroup, "tblKursGruppen");
					_enumFilterMapper.Add(m);
					m = new componentDefinitionMapper(components.DetailedKursListeDynamicBasedOnCourseDetailedGroup, "tblCoursGroupingDetailed");
					_enumFilterMapper.Add(m);

					//CourseList based on course filters
					m = new componentDefinitionMapper(components.KursListeBasedOnCouses, "tblKursPool");
					_enumFilterMapper.Add(m);
					m = new componentDefinitionMapper(components.KursListeBasedOnCourseCategory, "tblCourseCategory");
					_enumFilterMapper.Add(m);
					m = new componentDefinitionMapper(components.KursListeBasedOnCousegroupdetail, "tblCoursGroupingDetailed");
					_enumFilterMapper.Add(m);

					//News view
					m = new componentDefinitionMapper(components.CourseGroupsToShowCoursesBasedOnFilterAsNewsView, "tblKursGruppen");
					_enumFilterMapper.Add(m);
					m = new componentDefinitionMapper(components.CourseCategoryToShowCoursesBasedOnFilterAsNewsView, "tblCourseCategory");
					_enumFilterMapper.Add(m);
					m = new componentDefinitionMapper(components.CourseGroupingDetailedToShowCoursesBasedOnFilterAsNewsView, "tblCoursGroupingDetailed");
					_enumFilterMapper.Add(m);
					m = new componentDefinitionMapper(components.CourseCategoryToShowCourseGroupsBasedOnFilterAsNewsView, "tblCourseCategory");
					_enumFilterMapper.Add(m);
					m = new componentDefinitionMapper(components.SpecialCourseCategoryMenuItemWithParameterAsNewsView, "tblCourseCategory");
					_enumFilterMapper.Add(m);

					return _enumFilterMapper;
				}
			}
		}

		/// <summary>
		/// Stored BinaryFormatter form of a CMSLanguages object. setINITLanguage writes it and
		/// getLanguages reads it.
		/// </summary>
		[DisplayName("Sprachinformationen")]
		public byte[] languagesInformation
		{
			get
			{
				return _languages;
			}

			set
			{
				SetPropertyValue("languages", ref _languages, value);
			}
		}
		/// <summary>
		/// A cached object is returned directly. Without a cache, stored bytes are deserialized
		/// into the cache, and a deserialization error is not caught here. With no bytes, an empty
		/// CMSLanguages is cached instead. Either way, later reads reuse that same object.
		/// </summary>
		[DisplayName("Sprachen")]
		public CMSLanguages getLanguages
		{
			get
			{
				if (languages != null)
					return languages;
				else
				{
					if (languages == null && languagesInformation != null)
					{
						var ms = new System.IO.MemoryStream(languagesInformation);
						ms.Position = 0;
						System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bf = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
						languages = (CMSLanguages)bf.Deserialize(ms);
						ms.Close();
					}
					else
					{
						CMSLanguages l = new CMSLanguages();
						languages = l;
					}
					return languages;
				}
			}
		}

		/// <summary>
		/// Serializes val with BinaryFormatter and stores the bytes in languagesInformation. A
		/// failure is swallowed and leaves the column unchanged. Only languagesInformation is
		/// written, so getLanguages keeps returning any CMSLanguages already cached in languages.
		/// </summary>
		public void setINITLanguage(CMSLanguages val)
		{
			try
			{
				MemoryStream stream = new MemoryStream();
				System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bf = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
				bf.Serialize(stream, val);
				byte[] byteArray = stream.GetBuffer();
				stream.Close();
				languagesInformation = byteArray;
			}
			catch
			{
			}
		}

		/// <summary>
		/// The attribute does not assign anything; the field's own default, 0, is already none.
		/// </summary>
		[DefaultValue(GalleryItems.none)]
		[DisplayName("Itemtypen")]
		public GalleryItems GalleryItem
		{
			get
			{
				return _GalleryItem;
			}

			set
			{
				SetPropertyValue("GalleryItem", ref _GalleryItem, value);
			}
		}
		[DisplayName("Hat Untermenü template")]
		public bool hasSubmenuTemplate
		{
			get
			{
				return _hasSubmenuTemplate;
			}
			set
			{
				SetPropertyValue("hasSubmenuTemplate", ref _hasSubmenuTemplate, value);
			}
		}

		[DisplayName("Untermenü template")]
		public SubMenuTemplates SubMenuTemplate
		{
			get
			{
				return _SubMenuTemplate;
			}

			set
			{
				SetPropertyValue("SubmenuTemplate", ref _SubMenuTemplate, value);
			}
		}

		public int BackgroundColor
		{
			get
			{
				return _backgroundColor;
			}
			set
			{
				SetPropertyValue("BackgroundColor", ref _backgroundColor, value);
			}
		}

		/// <summary>
		/// Treats FormatierterText, as chosen by the language rules, as RTF in UTF-8.
		/// RichEditDocumentServer converts it to HTML, and the outer HTML of every p element is
		/// joined together. Two paragraphs give "&lt;p&gt;…&lt;/p&gt;&lt;p&gt;…&lt;/p&gt;", while
		/// content outside p elements is dropped. A null text or a result with no paragraphs gives
		/// an empty string.
		/// </summary>
		public string getReducedHtmlMarkupText
		{
			get
			{
				if (FormatierterText == null)
					return string.Empty;
				HtmlAgilityPack.HtmlDocument doc = new HtmlAgilityPack.HtmlDocument();
				byte[] byteArray = System.Text.Encoding.UTF8.GetBytes(FormatierterText);
				MemoryStream stream = new MemoryStream(byteArray);
				using (DevExpress.XtraRichEdit.RichEditDocumentServer server = new DevExpress.XtraRichEdit.RichEditDocumentServer())
				{
					server.LoadDocument(stream, DevExpress.XtraRichEdit.DocumentFormat.Rtf);
					doc.LoadHtml(server.HtmlText);					
				}
				HtmlAgilityPack.HtmlNode node = doc.DocumentNode;
				HtmlAgilityPack.HtmlNodeCollection links = node.SelectNodes("//p");
				_reducedHtmlText = string.Empty;
				if (links != null)
				{
					foreach (var link in links)
					{
						_reducedHtmlText += link.OuterHtml;
					}
				}
				return _reducedHtmlText;
			}
		}

		/// <summary>
		/// Passes the language-selected FormatierterText to HTMLHelper.getHTMLForLiteralUse on
		/// every read.
		/// </summary>
		[NonPersistent]
		public string getFormattedEmbedableCMSText
		{
			get
			{
				return HTMLHelper.getHTMLForLiteralUse(FormatierterText);
			}
		}

		/// <summary>
		/// Loads the same RTF as getReducedHtmlMarkupText, but returns the document's plain text. A
		/// null text gives an empty string.
		/// </summary>
		public string getNonFormattedItemText
		{
			get 
			{
				if (FormatierterText == null)
					return string.Empty;
				byte[] byteArray = System.Text.Encoding.UTF8.GetBytes(FormatierterText);
				MemoryStream stream = new MemoryStream(byteArray);
				using (DevExpress.XtraRichEdit.RichEditDocumentServer server = new DevExpress.XtraRichEdit.RichEditDocumentServer())
				{
					server.LoadDocument(stream, DevExpress.XtraRichEdit.DocumentFormat.Rtf);					
					return server.Text;
				}				
			}
		}
		#endregion

		#region additional declarations or instructions

		/// <summary>
		/// Size(500) caps the stored length.
		/// </summary>
		[Size(500)]
		public string MenuAssignment
		{
			get
			{
				return _MenuAssignment;
			}
			set
			{
				SetPropertyValue("MenuAssignment", ref _MenuAssignment, value);
			}
		}

		public bool isNewsItem
		{
			get
			{
				return _IsNewsItem;
			}
			set
			{
				SetPropertyValue("isNewsItem", ref _IsNewsItem, value);
			}
		}

		/// <summary>
		/// Built from ID on each read. With ID 42, the Routing setting gives "/CMS.aspx?textid=42"
		/// and any other setting gives "CMS.aspx?textid=42".
		/// </summary>
		public string selfReference
		{
			get
			{
				if(publicProperties.Instance().PropertiesClass.routingSettings == KursOrganizer.CProperties.routingMethods.Routing)
					return "/" + "CMS.aspx?textid=" + ID.ToString();
				else
				return "CMS.aspx?textid=" + ID.ToString();

			}
		}

		/// <summary>
		/// Reference to a tblTeilnehmer record. OnChanged audits it through the text branch, so it
		/// is stored as ToString text.
		/// </summary>
		[DisplayName("Veranstalter Adresse")]
		public tblTeilnehmer VeranstalterAdresse
		{
			get
			{
				return _VeranstalterAdresse;
			}
			set
			{
				SetPropertyValue<tblTeilnehmer>("VeranstalterAdresse", ref _VeranstalterAdresse, value);
			}
		}
		tblTeilnehmer _VeranstalterAdresse;
		/// <summary>
		/// XPO evaluates this expression. It gives 0 when no address is set, otherwise the
		/// referenced record's TNID; the getter casts the result to int.
		/// </summary>
		[PersistentAlias("Iif (IsNullOrEmpty([VeranstalterAdresse]), 0, [VeranstalterAdresse].[TNID])")]
		[DisplayName("Veranstalter TNID")]
		public int VeranstalterTNID
		{
			get
			{
				return (int)(EvaluateAlias("VeranstalterTNID"));
			}
		}

		/// <summary>
		/// Gives an empty string when no address is set, otherwise the referenced record's
		/// DisplayName.
		/// </summary>
		[PersistentAlias("Iif (IsNullOrEmpty([VeranstalterAdresse]), '', [VeranstalterAdresse].[DisplayName])")]
		[DisplayName("Veranstalter Name")]
		public string VeranstalterDisplayName
		{
			get
			{
				return (string)(EvaluateAlias("VeranstalterDisplayName"));
			}
		}

		#endregion
		#region enums
		/// <summary>
		/// Type of GalleryItem, stored as its integer. The explicit numbers keep stored values
		/// stable if members are reordered.
		/// </summary>
		public enum GalleryItems
		{
			[LocalizedEnumDescription("none")]
			none = 0,
			[LocalizedEnumDescription("tblKursPool")]
			tblKursPool = 1,
			[LocalizedEnumDescription("tblKursGruppen")]
			tblKursGruppen = 2,
			[LocalizedEnumDescription("tblCourseCategory")]
			tblCourseCategory = 3,
			[LocalizedEnumDescription("tblTeilnehmer")]
			tblTeilnehmer = 4,
			[LocalizedEnumDescription("location Map")]
			locationMap = 5,
			[LocalizedEnumDescription("tblCoursGrouping Detailed")]
			tblCoursGroupingDetailed = 6,
			[LocalizedEnumDescription("tblKursPool Based On Kursgruppen")]
			tblKursPoolBasedOnKursgruppen = 7,
			[LocalizedEnumDescription("tblKursPool Based On Category")]
			tblKursPoolBasedOnCategory = 8,
			[LocalizedEnumDescription("tblKursPool Based On Detailed Group")]
			tblKursPoolBasedOnDetailedGroup = 9,
			[LocalizedEnumDescription("Image Slider")]
			ImageSlider = 10,
			[LocalizedEnumDescription("Start Search")]
			StartSearch = 11,
			[LocalizedEnumDescription("Q Slider")]
			QSlider = 12,
			[LocalizedEnumDescription("tblKursPool Selected")]
			tblKursPoolSelected = 13,
			[LocalizedEnumDescription("Action to Banner Counter")]
			ActiontoBannerCounter = 14,
			[LocalizedEnumDescription("Coursetypes")]
			Coursetypes = 15,
			[LocalizedEnumDescription("Newsletter")]
			Newsletter = 16,
			[LocalizedEnumDescription("Header Banner")]
			HeaderBanner = 17,
			[LocalizedEnumDescription("Booklet")]
			Booklet = 18,
			[LocalizedEnumDescription("Course Types Based On Kursgruppen")]
			CourseTypesBasedOnKursgruppen = 19,
			[LocalizedEnumDescription("Course Types Based On Category")]
			CourseTypesBasedOnCategory = 20,
			[LocalizedEnumDescription("Course Types Based On Detailed Group")]
			CourseTypesBasedOnDetailedGroup = 21,
			[LocalizedEnumDescription("Coursetypes CardView")]
			CoursetypesCardView = 22,
			[LocalizedEnumDescription("KursGruppen CardView")]
			KursGruppenCardView = 23,
			[LocalizedEnumDescription("CourseCategory CardView")]
			CourseCategoryCardView = 24,
			[LocalizedEnumDescription("DetailedGroup Cardview")]
			DetailedGroupCardview = 25,
			[LocalizedEnumDescription("Next Courses As Course List Template")]
			NextCoursesAsCourseListTemplate = 26,
			[LocalizedEnumDescription("Premoted Courses As Course List Template")]
			PramotedCoursesAsCourseListTemplate = 27,
			[LocalizedEnumDescription("Premoted CourseType Widget")]
			PramotedCourseTypeWidget = 28,
		}

		/// <summary>
		/// Type of SubMenuTemplate, stored as its integer, with explicit values for the same
		/// reason.
		/// </summary>
		public enum SubMenuTemplates
		{
			[LocalizedEnumDescription("Normal")]
			Normal = 0,
			[LocalizedEnumDescription("MnuTemplateSitemap")]
			MnuTemplateSitemap = 1,
			[LocalizedEnumDescription("MnuTemplateGroupView")]
			MnuTemplateGroupView = 2,
			[LocalizedEnumDescription("WasserMenuTemplate")]
			WasserMenuTemplate = 3,
			[LocalizedEnumDescription("SelririoMenuTemplate")]
			SelririoMenuTemplate = 4,
			[LocalizedEnumDescription("GroupMnuTemplateSitemap")]
			GroupMnuTemplateSitemap = 5,
			[LocalizedEnumDescription("MnuTemplateSitemapWba")]
			MnuTemplateSitemapWba = 6
		}


		/// <summary>
		/// Type of ComponentName, and the first half of every enumFilterMapper pair. Stored rows
		/// hold these numbers, so existing values must not be renumbered. KursGruppenDetail carries
		/// no description attribute.
		/// </summary>
		public enum components
		{
			[LocalizedEnumDescription("content item")]
			Beitrag = 0,
			[LocalizedEnumDescription("grouping of courses - string from tblKursGruppen saved in tblKursPool")]
			KursgruppenUebersicht = 1,
			KursGruppenDetail = 2,
			[LocalizedEnumDescription("location overview")]
			KursortUebersicht = 3,
			[LocalizedEnumDescription("location detail")]
			KursortDetail = 4,
			[LocalizedEnumDescription("courses")]
			KursartUebersicht = 5,
			[LocalizedEnumDescription("course detail")]
			KursartDetail = 6,
			[LocalizedEnumDescription("trainer - courseleader overview")]
			TrainerUebersicht = 7,
			[LocalizedEnumDescription("trainer - courseleader detail")]
			TrainerDetail = 8,
			[LocalizedEnumDescription("contact item")]
			Kontakt = 9,
			[LocalizedEnumDescription("newsletter item")]
			NewsletterAnmeldung = 10,
			[LocalizedEnumDescription("search for courses (list)")]
			Kurssuche = 11,

			[LocalizedEnumDescription("location detail")]
			KursortOhneSubMenu = 12,
			[LocalizedEnumDescription("login Control")]
			LoginControl = 13,
			[LocalizedEnumDescription("courselist without submenu")]
			KursartenOhneSubMenu = 14,
			[LocalizedEnumDescription("courseleaders without submenu")]
			KursleiterOhneSubMenu = 15,
			[LocalizedEnumDescription("AllgemeinesAnfrageFormular")]
			AllgemeinesAnfrageFormular = 16,
			[LocalizedEnumDescription("Registration Menu")]
			Register = 17,
			[LocalizedEnumDescription("Account Main Menu")]
			Account = 18,
			[LocalizedEnumDescription("courses list with coursegroup")]
			KursgruppenListe = 19,
			[LocalizedEnumDescription("coursegroup items - Items from tblKursGruppen")]
			KursGruppen = 20,
			[LocalizedEnumDescription("course info tree view items")]
			TreeViewItems = 21,
			[LocalizedEnumDescription("Detailed course groupping")]
			DetailedKursGruppen = 22,
			[LocalizedEnumDescription("Special menu item for displaying Promoted courses")]
			SpecialPromotionCourses = 23,
			[LocalizedEnumDescription("Special menu item for displaying defined course group")]
			SpecialCourseGroupMenuItemWithParameter = 24,
			[LocalizedEnumDescription("Special menu item for displaying defined course category")]
			SpecialCourseCategoryMenuItemWithParameter = 25,
			[LocalizedEnumDescription("Special menu item for displaying defiened detailed course group")]
			SpecialDetailedCourseGroupMenuItemWithParameter = 26,
			[LocalizedEnumDescription("Special menu item for displaying defined course group as DataView")]
			SpecialCourseGroupMenuItemWithParameterAsDataView = 27,
			[LocalizedEnumDescription("Special menu item for displaying defined course category as DataView")]
			SpecialCourseCategoryMenuItemWithParameterAsDataView = 28,
			[LocalizedEnumDescription("Special menu item for displaying defiened detailed course group as DataView")]
			SpecialDetailedCourseGroupMenuItemWithParameterAsDataView = 29,
			[LocalizedEnumDescription("Course Groups To Show CourseList - Based On CourseGroup")]
			CourseGroupsToShowCourseListeBasedOnCourseGroups = 30,
			[LocalizedEnumDescription("Detailed CourseList - Based On CourseGroup")]
			DetailedKursListeBasedOnCourseCategory = 31,
			[LocalizedEnumDescription("Detailed CourseList - Based On Groups, DetailedCourseGrouping and not assigned courses")]
			DetailedKursListeBasedOnCategoryDetailedGroupingAndNonAssignedCourses = 32,
			[LocalizedEnumDescription("Special menu item for displaying defined course category as NewsView")]
			SpecialCourseCategoryMenuItemWithParameterAsNewsView = 33,
			[LocalizedEnumDescription("Special menu item for displaying all Courseleaders as List")]
			SpecialCourseLeadersListAsPureListing = 34,
			[LocalizedEnumDescription("Special menu item for displaying all CourseTemplates as List")]
			SpecialCourseTemplateListAsPureListing = 35,
			[LocalizedEnumDescription("Special menu item for displaying all Course Detailed Group as Titelindex list")]
			SpecialCourseDetailedGroupListAsTitelIndexListing = 36,
			[LocalizedEnumDescription("creates a Link to a given url")]
			LinkComponent = 37,
			[LocalizedEnumDescription("Detailed CourseList - Based On CourseGroup and parameter")]
			DetailedKursListeBasedOnCourseCategoryWithParameter = 38,
			[LocalizedEnumDescription("special article to be used with parameterized value from coursegroupDetails")]
			BeitragWithParameterFromCourseGroupDetails = 39,
			[LocalizedEnumDescription("special article to be used with parameterized value from coursegroup")]
			BeitragWithParameterFromCourseGroup = 40,
			[LocalizedEnumDescription("Detailed Dynamic CourseList - Based On Coursecategory")]
			DetailedKursListeDynamicBasedOnCourseCategory = 41,
			[LocalizedEnumDescription("Detailed Dynamic CourseList - Based On CourseGroup")]
			DetailedKursListeDynamicBasedOnCourseGroup = 42,
			[LocalizedEnumDescription("Detailed Dynamic CourseList - Based On Course Detailed Group")]
			DetailedKursListeDynamicBasedOnCourseDetailedGroup = 43,
			[LocalizedEnumDescription("Startseite content item")]
			StartseiteContent = 44,
			[LocalizedEnumDescription("Startseite Page")]
			StartseitePage = 45,
			[LocalizedEnumDescription("Special Signed Promoted Courses")]
			SpecialPromotedCourses = 46,
			[LocalizedEnumDescription("EmptyMenuHolder")]
			EmptyMenuPlaceholder = 47,
			[LocalizedEnumDescription("News Item")]
			NewsItem = 48,
			[LocalizedEnumDescription("NewsComponentList")]
			NewsComponentList = 49,
			[LocalizedEnumDescription("InternalEmployeeComponentList")]
			InternalEmployeeComponentList = 50,
			[LocalizedEnumDescription("KursgruppenKursListe")]
			KursgruppenKursListe = 51,
			[LocalizedEnumDescription("KursCategoryListe")]
			KursCategoryListe = 52,
			[LocalizedEnumDescription("Mixed items menu item from cms")]
			MixedMenu = 53,
			[LocalizedEnumDescription("Every course of the cousecategory")]
			MixedItemKurslist = 54,
			[LocalizedEnumDescription("individual lessons")]
			MixedItemIndividualLessons = 55,
			[LocalizedEnumDescription("show Tariff")]
			MixedItemShowTariff = 56,
			[LocalizedEnumDescription("show location page")]
			MixedItemStandorte = 57,
			[LocalizedEnumDescription("show trainer/coaches page")]
			MixedItemTrainer = 58,
			[LocalizedEnumDescription("AboutUs")]
			MixedItemAboutUs = 59,
			[LocalizedEnumDescription("show AboutUs page")]
			MixedItemAboutUsPages = 60,
			[LocalizedEnumDescription("CourseList - Based On couses")]
			KursListeBasedOnCouses = 61,
			[LocalizedEnumDescription("CourseList - Based On cousegroupdetail")]
			KursListeBasedOnCousegroupdetail = 62,
			[LocalizedEnumDescription("CourseList - Based On cousecategory")]
			KursListeBasedOnCourseCategory = 63,
			[LocalizedEnumDescription("special article to be used with parameterized value from tblKurspool")]
			BeitragWithParameterFromtblKursPool = 64,
			[LocalizedEnumDescription("special article to be used with parameterized value from tblCourseCategory")]
			BeitragWithParameterFromtblCourseCategory = 65,
			[LocalizedEnumDescription("Menu item for displaying Prospekt in book effect")]
			ProspektBooklet = 66,
			[LocalizedEnumDescription("Course Groups To Show Courses As Newsview- Based On CourseGroup")]
			CourseGroupsToShowCoursesBasedOnFilterAsNewsView = 67,
			[LocalizedEnumDescription("Course Category To Show Courses As Newsview- Based On CourseCategory")]
			CourseCategoryToShowCoursesBasedOnFilterAsNewsView = 68,
			[LocalizedEnumDescription("Course Grouping Detailed To Show Courses As Newsview- Based On CourseGroupingDetailed")]
			CourseGroupingDetailedToShowCoursesBasedOnFilterAsNewsView = 69,
			[LocalizedEnumDescription("Course Category To Show Course Groups As Newsview- Based On CourseCategory")]
			CourseCategoryToShowCourseGroupsBasedOnFilterAsNewsView = 70,
			[LocalizedEnumDescription("Multi level link items")]
			MultiLevelLinkItems = 71,
			[LocalizedEnumDescription("Load Course groups under a home page")]
			Kursangebote = 72,
			[LocalizedEnumDescription("Load Course Types under a home page")]
			KursangeboteVonKurspool = 73,
			[LocalizedEnumDescription("Menu Item For Showing All Active Course Groups")]
			KursgruppenOhneSubMenu = 96, //jeweils einen ID Bereich freigelassen 
			[LocalizedEnumDescription("KontaktOhneNewsletter - Contact menu without newsletter")]
			KontaktOhneNewsletter = 97,
			[LocalizedEnumDescription("Produktübersicht - To show all course groups and course details")]
			Produktübersicht = 98,
			[LocalizedEnumDescription("JobApplicants - To show all applicant details")]
			JobApplicants = 99,
			[LocalizedEnumDescription("JobAnnouncementSystemAsNewsView - Based On CourseCategory and Organisationseinheit")]
			JobAnnouncementSystemAsNewsView = 100
		}
		#endregion
	}
}
