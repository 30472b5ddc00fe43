/*
 * Defines the object model that XmlSerializer reads and writes for booking XML. A bookings root
 * holds an order note, common extra data (dynamic questions, form fields, documents), an invoice
 * receiver, an applicant, payment information and an array of booking items. Each booking item
 * carries its participants, cost rows, tax rows, tariff data and date settings, and a
 * CancelledBookings root reuses the same item type. The classes only store values, apart from two
 * read-only display helpers on the receiver and applicant. Element names come from property names
 * or attribute arguments, so renaming either changes the XML. Value-type members are always
 * written, while null strings and null arrays are left out.
 */
namespace MITETOR
{
	/// <summary>
	/// Acts only as a container and has no members of its own. Every XML type is nested here, so
	/// other code names them as BookingFormatXML.bookings, BookingFormatXML.bookingsBookinbgItem
	/// and so on.
	/// </summary>
	public class BookingFormatXML
	{
		/// <summary>
		/// Root of a booking document. XmlRoot names no element, so the root element takes the
		/// class name, bookings, in no namespace. AnonymousType keeps the type from appearing as a
		/// named type in a generated schema. The serializer relies on the implicit public
		/// parameterless constructor, which every class here has.
		/// </summary>
		[System.SerializableAttribute()]
		[System.ComponentModel.DesignerCategoryAttribute("code")]
		[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
		[System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
		public class bookings
		{
			/// <summary>
			/// These two auto-properties are serialized like the field-backed ones below. SegmentID
			/// is omitted when null, but HasParentInvoiceReceiver is always written, as false when
			/// unset.
			/// </summary>
			public string SegmentID { get; set; }
			public bool HasParentInvoiceReceiver { get; set; }

			private string orderNoteField;

			private bookingsCommonExtraData commonExtraDataField;

			private bookingsInvoiceReceiverData invoiceReceiverDataField;

			private bookingsApplicantData applicantDataField;

			private bookingsPaymentInformation paymentInformationField;

			/// <summary>
			/// The element type is spelled bookingsBookinbgItem. The same type is referenced here
			/// and in CancelledBookings.
			/// </summary>
			private bookingsBookinbgItem[] bookingItemsField;

			public string OrderNote
			{
				get
				{
					return this.orderNoteField;
				}
				set
				{
					this.orderNoteField = value;
				}
			}

			public bookingsCommonExtraData CommonExtraData
			{
				get
				{
					return this.commonExtraDataField;
				}
				set
				{
					this.commonExtraDataField = value;
				}
			}

			public bookingsInvoiceReceiverData InvoiceReceiverData
			{
				get
				{
					return this.invoiceReceiverDataField;
				}
				set
				{
					this.invoiceReceiverDataField = value;
				}
			}

			public bookingsApplicantData ApplicantData
			{
				get
				{
					return this.applicantDataField;
				}
				set
				{
					this.applicantDataField = value;
				}
			}

			public bookingsPaymentInformation PaymentInformation
			{
				get
				{
					return this.paymentInformationField;
				}
				set
				{
					this.paymentInformationField = value;
				}
			}

			/// <summary>
			/// Items inside the BookingItems wrapper use the element name BookinbgItem exactly as
			/// spelled, and items under any other name are not read into the array. With
			/// IsNullable=false, null entries in the array are skipped rather than written as nil
			/// elements.
			/// </summary>
			[System.Xml.Serialization.XmlArrayItemAttribute("BookinbgItem", IsNullable=false)]
			public bookingsBookinbgItem[] BookingItems
			{
				get
				{
					return this.bookingItemsField;
				}
				set
				{
					this.bookingItemsField = value;
				}
			}
		}

		/// <summary>
		/// Groups the order-wide extras into three optional arrays. Each array is wrapped in an
		/// element named after its property, with the item element names set by XmlArrayItem.
		/// </summary>
		[System.SerializableAttribute()]
		[System.ComponentModel.DesignerCategoryAttribute("code")]
		[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
		public class bookingsCommonExtraData
		{

			private bookingsCommonExtraDataDynamicExtension[] dynamicExtensionsField;

			private bookingsCommonExtraDataFromField[] fromFieldsField;

			private bookingsCommonExtraDataDocument[] documentsField;

			/// <summary>
			/// When the array is null, no DynamicExtensions element is written at all. When an
			/// empty wrapper element is read back, the result is an empty array rather than null,
			/// so readers should test for both. The same holds for FromFields and Documents.
			/// </summary>
			[System.Xml.Serialization.XmlArrayItemAttribute("DynamicExtension", IsNullable=false)]
			public bookingsCommonExtraDataDynamicExtension[] DynamicExtensions
			{
				get
				{
					return this.dynamicExtensionsField;
				}
				set
				{
					this.dynamicExtensionsField = value;
				}
			}

			[System.Xml.Serialization.XmlArrayItemAttribute("FromField", IsNullable=false)]
			public bookingsCommonExtraDataFromField[] FromFields
			{
				get
				{
					return this.fromFieldsField;
				}
				set
				{
					this.fromFieldsField = value;
				}
			}

			[System.Xml.Serialization.XmlArrayItemAttribute("Document", IsNullable=false)]
			public bookingsCommonExtraDataDocument[] Documents
			{
				get
				{
					return this.documentsField;
				}
				set
				{
					this.documentsField = value;
				}
			}
		}

		/// <summary>
		/// Describes one order-level dynamic question and its answer. Unlike the participant
		/// version further down, valueType and value are plain strings, and ID and orderID are
		/// bytes.
		/// </summary>
		[System.SerializableAttribute()]
		[System.ComponentModel.DesignerCategoryAttribute("code")]
		[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
		public class bookingsCommonExtraDataDynamicExtension
		{

			private string valueTypeField;

			private string descriptionField;

			private string valueField;

			private bool isRequiredField;

			private bool isMultiselectableField;

			/// <summary>
			/// Because it is a byte, ID only holds 0 through 255. A larger number in the XML makes
			/// deserialization fail rather than wrap; orderID has the same limit.
			/// </summary>
			private byte idField;

			/// <summary>
			/// The list choices are kept as one string, and nothing in this class splits them.
			/// </summary>
			private string listItemsField;

			private byte orderIDField;

			/// <summary>
			/// The element name is the lower-case valueType, taken from the property as written.
			/// The same holds for value, isRequired, isMultiselectable, listItems and orderID, so
			/// the XML must use these exact casings.
			/// </summary>
			public string valueType
			{
				get
				{
					return this.valueTypeField;
				}
				set
				{
					this.valueTypeField = value;
				}
			}

			public string Description
			{
				get
				{
					return this.descriptionField;
				}
				set
				{
					this.descriptionField = value;
				}
			}

			public string value
			{
				get
				{
					return this.valueField;
				}
				set
				{
					this.valueField = value;
				}
			}

			public bool isRequired
			{
				get
				{
					return this.isRequiredField;
				}
				set
				{
					this.isRequiredField = value;
				}
			}

			public bool isMultiselectable
			{
				get
				{
					return this.isMultiselectableField;
				}
				set
				{
					this.isMultiselectableField = value;
				}
			}

			public byte ID
			{
				get
				{
					return this.idField;
				}
				set
				{
					this.idField = value;
				}
			}

			public string listItems
			{
				get
				{
					return this.listItemsField;
				}
				set
				{
					this.listItemsField = value;
				}
			}

			public byte orderID
			{
				get
				{
					return this.orderIDField;
				}
				set
				{
					this.orderIDField = value;
				}
			}
		}

		/// <summary>
		/// Holds one name/value pair from a form. Nothing here keeps FieldName unique, so duplicate
		/// names are kept side by side in array order.
		/// </summary>
		[System.SerializableAttribute()]
		[System.ComponentModel.DesignerCategoryAttribute("code")]
		[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
		public class bookingsCommonExtraDataFromField
		{

			private string fieldNameField;

			private string fieldValueField;

			public string FieldName
			{
				get
				{
					return this.fieldNameField;
				}
				set
				{
					this.fieldNameField = value;
				}
			}

			public string FieldValue
			{
				get
				{
					return this.fieldValueField;
				}
				set
				{
					this.fieldValueField = value;
				}
			}
		}

		/// <summary>
		/// Describes one attached document. It is used both for order-level Documents and, through
		/// ParticipantDocuments, for each participant's documents.
		/// </summary>
		[System.SerializableAttribute()]
		[System.ComponentModel.DesignerCategoryAttribute("code")]
		[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
		public class bookingsCommonExtraDataDocument
		{

			private string nameField;

			private string extensionField;

			/// <summary>
			/// This field is typed as object, so XmlSerializer writes an xsi:type attribute for
			/// whatever runtime value it holds, and readers must cast the value. Nothing here
			/// encodes or decodes base64.
			/// </summary>
			private object base64EncodedDocumentField;
			/// <summary>
			/// Exposed and serialized as UniqueName, alongside Name and Extension.
			/// </summary>
			private string uniqueName;

			public string Name
			{
				get
				{
					return this.nameField;
				}
				set
				{
					this.nameField = value;
				}
			}

			public string Extension
			{
				get
				{
					return this.extensionField;
				}
				set
				{
					this.extensionField = value;
				}
			}

			public object Base64EncodedDocument
			{
				get
				{
					return this.base64EncodedDocumentField;
				}
				set
				{
					this.base64EncodedDocumentField = value;
				}
			}

			public string UniqueName
			{
				get
				{
					return uniqueName;
				}
				set
				{
					uniqueName = value;
				}
			}
		}

		/// <summary>
		/// Holds the person or organisation that receives the invoice. Its members match
		/// bookingsApplicantData one for one, but the two are separate types with their own address
		/// and contact classes. A member added to one therefore does not appear in the other's XML.
		/// </summary>
		[System.SerializableAttribute()]
		[System.ComponentModel.DesignerCategoryAttribute("code")]
		[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
		public class bookingsInvoiceReceiverData
		{

			/// <summary>
			/// Besides being serialized, Anrede selects the display form: the exact value "Firma"
			/// switches DisplayedName to the organisation name.
			/// </summary>
			private string anredeField;

			/// <summary>
			/// The title is stored in titelField but exposed and serialized as VorgestellterTitel.
			/// The element takes the property name, not the field name.
			/// </summary>
			private string titelField;

			private string vornameField;

			private string nachnameField;

			private string geburtsdatumField;

			private string tnidField;
			private string organisationName;
			private string zusatz;
			private string beruf;
			private string kundennummer;
			/// <summary>
			/// The bool is always serialized, so an unset value is written as false rather than
			/// left out.
			/// </summary>
			private bool knownUserField;
			private string ansprechpartner;
			private bookingsInvoiceReceiverDataAddress addressField;
			private bookingsInvoiceReceiverDataContact[] contactCollectionField;

			public string Anrede
			{
				get
				{
					return anredeField;
				}
				set
				{
					anredeField = value;
				}
			}

			/// <summary>
			/// This property is get-only, so XmlSerializer skips it, and it is recomputed on each
			/// read. The "Firma" test is a case-sensitive ordinal match, so "firma" or "Firma "
			/// takes the person branch. For example, Anrede "Herr" with Vorname "A" and Nachname
			/// "B" gives "A B". Anrede "Firma" returns OrganisationName, even when that is null.
			/// </summary>
			public string DisplayedName
			{
				get
				{
					if (Anrede == "Firma")
						return OrganisationName;
					else
					{
						// Null parts concatenate as empty strings. A missing Vorname with Nachname
						// "B" gives " B", and with both missing the result is a single space.
						return Vorname + " " + Nachname;
					}
				}
			}

			public string VorgestellterTitel
			{
				get
				{
					return titelField;
				}
				set
				{
					titelField = value;
				}
			}

			/// <summary>
			/// DisplayedName reads this only when Anrede is exactly "Firma".
			/// </summary>
			public string OrganisationName
			{
				get
				{
					return organisationName;
				}
				set
				{
					organisationName = value;
				}
			}

			public string Zusatz
			{
				get
				{
					return zusatz;
				}
				set
				{
					zusatz = value;
				}
			}

			public string Beruf
			{
				get
				{
					return beruf;
				}
				set
				{
					beruf = value;
				}
			}
			public string Kundennummer
			{
				get
				{
					return kundennummer;
				}
				set
				{
					kundennummer = value;
				}
			}
			public string Vorname
			{
				get
				{
					return this.vornameField;
				}
				set
				{
					this.vornameField = value;
				}
			}

			public string Nachname
			{
				get
				{
					return this.nachnameField;
				}
				set
				{
					this.nachnameField = value;
				}
			}

			public string Geburtsdatum
			{
				get
				{
					return this.geburtsdatumField;
				}
				set
				{
					this.geburtsdatumField = value;
				}
			}

			public string Tnid
			{
				get
				{
					return this.tnidField;
				}
				set
				{
					this.tnidField = value;
				}
			}

			public bool KnownUser
			{
				get
				{
					return this.knownUserField;
				}
				set
				{
					this.knownUserField = value;
				}
			}

			public string Ansprechpartner
			{
				get
				{
					return ansprechpartner;
				}
				set
				{
					ansprechpartner = value;
				}
			}

			/// <summary>
			/// Manchal später gebraucht
			/// </summary>
			public bookingsInvoiceReceiverDataAddress address
			{
				get
				{
					return this.addressField;
				}
				set
				{
					this.addressField = value;
				}
			}

			/// <summary>
			/// This property is get-only and not part of the XML. It builds a two-line postal
			/// string: street and house number, then an Environment.NewLine line break, then
			/// country code, postcode and town. The address Zusatz is not included. Example:
			/// Strasse "Weg", Hausnummer "5", Landeskennzeichen "D", PLZ "12345" and Wohnort
			/// "Stadt" give "Weg 5", a newline, then "D 12345 Stadt".
			/// </summary>
			public string getAdress
			{
				get
				{
					// When no address is set, the result is string.Empty instead of an exception.
					// Null parts inside a present address become empty text, but the separating
					// spaces stay.
					if (address != null)
					{
						string adr = string.Empty;
						adr = adr + address.Strasse + " " + address.Hausnummer + System.Environment.NewLine;
						adr = adr + address.Landeskennzeichen + " " + address.PLZ + " " + address.Wohnort;
						return adr;
					}
					else
						return string.Empty;
				}
			}

			/// <summary>
			/// Manchmal später gebraucht
			/// </summary>
			[System.Xml.Serialization.XmlArrayItemAttribute("contact", IsNullable = false)]
			public bookingsInvoiceReceiverDataContact[] ContactCollection
			{
				get
				{
					return this.contactCollectionField;
				}
				set
				{
					this.contactCollectionField = value;
				}
			}
		}

		/// <summary>
		/// Stores the receiver's postal address. Every part is free text, so a postcode keeps any
		/// leading zeros and no format is checked. The regions only group the source.
		/// </summary>
		[System.SerializableAttribute()]
		[System.ComponentModel.DesignerCategoryAttribute("code")]
		[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
		public class bookingsInvoiceReceiverDataAddress
		{
			#region Variablen
			private string pLZField;
			private string wohnortField;
			private string landeskennzeichenField;
			private string strasseField;
			private string hausnummerField;
			/// <summary>
			/// This extra address line is stored and serialized but left out of getAdress.
			/// </summary>
			private string zusatz;
			#endregion

			#region Eigenschaften
			public string PLZ
			{
				get
				{
					return this.pLZField;
				}
				set
				{
					this.pLZField = value;
				}
			}

			public string Wohnort
			{
				get
				{
					return this.wohnortField;
				}
				set
				{
					this.wohnortField = value;
				}
			}

			public string Landeskennzeichen
			{
				get
				{
					return this.landeskennzeichenField;
				}
				set
				{
					this.landeskennzeichenField = value;
				}
			}

			public string Strasse
			{
				get
				{
					return this.strasseField;
				}
				set
				{
					this.strasseField = value;
				}
			}

			public string Hausnummer
			{
				get
				{
					return this.hausnummerField;
				}
				set
				{
					this.hausnummerField = value;
				}
			}

			public string Zusatz
			{
				get
				{
					return this.zusatz;
				}
				set
				{
					this.zusatz = value;
				}
			}
			#endregion
		}

		/// <summary>
		/// Holds one contact entry of the receiver. type, content and ID are free strings, and
		/// nothing here restricts their values or keeps IDs unique.
		/// </summary>
		[System.SerializableAttribute()]
		[System.ComponentModel.DesignerCategoryAttribute("code")]
		[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
		public class bookingsInvoiceReceiverDataContact
		{

			private string typeField;

			private string contentField;

			private string idField;

			public string ID
			{
				get
				{
					return idField;
				}
				set
				{
					idField = value;
				}
			}

			/// <summary>
			/// The property is named type, and the element in the XML is the lower-case "type".
			/// Renaming the property alone does not change the XML.
			/// </summary>
			[System.Xml.Serialization.XmlElementAttribute("type")]
			public string type
			{
				get
				{
					return this.typeField;
				}
				set
				{
					this.typeField = value;
				}
			}

			public string content
			{
				get
				{
					return this.contentField;
				}
				set
				{
					this.contentField = value;
				}
			}
		}

		/// <summary>
		/// Holds the applicant, with the same members and the same two helpers as
		/// bookingsInvoiceReceiverData. Its address and contact properties use the
		/// applicant-specific classes below, so objects cannot be assigned directly between the
		/// receiver and the applicant.
		/// </summary>
		[System.SerializableAttribute()]
		[System.ComponentModel.DesignerCategoryAttribute("code")]
		[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
		public class bookingsApplicantData
		{
			private string anredeField;
			private string titelField;
			private string vornameField;
			private string nachnameField;
			private string geburtsdatumField;
			private string tnidField;
			private string organisationName;
			private string zusatz;
			private string beruf;
			private string kundennummer;
			private bool knownUserField;
			private string ansprechpartner;
			private bookingsApplicantDataAddress addressField;
			private bookingsApplicantDataContact[] contactCollectionField;

			public string Anrede
			{
				get
				{
					return anredeField;
				}
				set
				{
					anredeField = value;
				}
			}

			public string DisplayedName
			{
				get
				{
					// Uses the same exact, case-sensitive "Firma" test as the invoice receiver. If
					// one copy of the rule changes, the other keeps the old behaviour.
					if (Anrede == "Firma")
						return OrganisationName;
					else
					{
						// As in the receiver, null name parts become empty text, so a missing
						// Vorname gives a leading space.
						return Vorname + " " + Nachname;
					}
				}
			}
			public string VorgestellterTitel
			{
				get
				{
					return titelField;
				}
				set
				{
					titelField = value;
				}
			}

			public string OrganisationName
			{
				get
				{
					return organisationName;
				}
				set
				{
					organisationName = value;
				}
			}

			public string Zusatz
			{
				get
				{
					return zusatz;
				}
				set
				{
					zusatz = value;
				}
			}

			public string Beruf
			{
				get
				{
					return beruf;
				}
				set
				{
					beruf = value;
				}
			}
			public string Kundennummer
			{
				get
				{
					return kundennummer;
				}
				set
				{
					kundennummer = value;
				}
			}
			public string Vorname
			{
				get
				{
					return this.vornameField;
				}
				set
				{
					this.vornameField = value;
				}
			}

			public string Nachname
			{
				get
				{
					return this.nachnameField;
				}
				set
				{
					this.nachnameField = value;
				}
			}

			public string Geburtsdatum
			{
				get
				{
					return this.geburtsdatumField;
				}
				set
				{
					this.geburtsdatumField = value;
				}
			}

			public string Tnid
			{
				get
				{
					return this.tnidField;
				}
				set
				{
					this.tnidField = value;
				}
			}

			public bool KnownUser
			{
				get
				{
					return this.knownUserField;
				}
				set
				{
					this.knownUserField = value;
				}
			}

			public string Ansprechpartner
			{
				get
				{
					return ansprechpartner;
				}
				set
				{
					ansprechpartner = value;
				}
			}

			/// <summary>
			/// Manchmal später gebraucht
			/// </summary>
			public bookingsApplicantDataAddress address
			{
				get
				{
					return this.addressField;
				}
				set
				{
					this.addressField = value;
				}
			}

			/// <summary>
			/// Builds the same two-line text as the receiver's getAdress, from the applicant
			/// address. It returns string.Empty when no address is set and leaves out Zusatz.
			/// </summary>
			public string getAdress
			{
				get
				{
					if (address != null)
					{
						string adr = string.Empty;
						adr = adr + address.Strasse + " " + address.Hausnummer + System.Environment.NewLine;
						adr = adr + address.Landeskennzeichen + " " + address.PLZ + " " + address.Wohnort;
						return adr;
					}
					else
						return string.Empty;
				}
			}
			/// <summary>
			/// Manchmal später gebraucht
			/// </summary>
			[System.Xml.Serialization.XmlArrayItemAttribute("contact", IsNullable=false)]
			public bookingsApplicantDataContact[] ContactCollection
			{
				get
				{
					return this.contactCollectionField;
				}
				set
				{
					this.contactCollectionField = value;
				}
			}
		}

		/// <summary>
		/// Stores the applicant's postal address with the same free-text parts as the receiver
		/// address. It is a distinct type, so its objects cannot be assigned to the receiver's
		/// address.
		/// </summary>
		[System.SerializableAttribute()]
		[System.ComponentModel.DesignerCategoryAttribute("code")]
		[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
		public class bookingsApplicantDataAddress
		{

			private string pLZField;

			private string wohnortField;

			private string landeskennzeichenField;

			private string strasseField;

			private string hausnummerField;
			private string zusatz;

			public string PLZ
			{
				get
				{
					return this.pLZField;
				}
				set
				{
					this.pLZField = value;
				}
			}

			public string Wohnort
			{
				get
				{
					return this.wohnortField;
				}
				set
				{
					this.wohnortField = value;
				}
			}

			public string Landeskennzeichen
			{
				get
				{
					return this.landeskennzeichenField;
				}
				set
				{
					this.landeskennzeichenField = value;
				}
			}

			public string Strasse
			{
				get
				{
					return this.strasseField;
				}
				set
				{
					this.strasseField = value;
				}
			}

			public string Hausnummer
			{
				get
				{
					return this.hausnummerField;
				}
				set
				{
					this.hausnummerField = value;
				}
			}

			public string Zusatz
			{
				get
				{
					return zusatz;
				}
				set
				{
					zusatz = value;
				}
			}
		}

		/// <summary>
		/// Holds one contact entry of the applicant, with the same shape as the receiver contact.
		/// </summary>
		[System.SerializableAttribute()]
		[System.ComponentModel.DesignerCategoryAttribute("code")]
		[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
		public class bookingsApplicantDataContact
		{
			private string typeField;
			private string contentField;
			private string idField;

			public string ID
			{
				get
				{
					return idField;
				}
				set
				{
					idField = value;
				}
			}

			/// <summary>
			/// The element name is fixed to type, so renaming the property alone leaves the XML
			/// unchanged.
			/// </summary>
			[System.Xml.Serialization.XmlElementAttribute("type")]
			public string type
			{
				get
				{
					return this.typeField;
				}
				set
				{
					this.typeField = value;
				}
			}

			public string content
			{
				get
				{
					return this.contentField;
				}
				set
				{
					this.contentField = value;
				}
			}
		}

		/// <summary>
		/// Carries payment details as free strings. The Blz/Konto pair and the IBAN/BIC pair sit
		/// side by side, and nothing here checks which pair is filled or validates either format.
		/// </summary>
		[System.SerializableAttribute()]
		[System.ComponentModel.DesignerCategoryAttribute("code")]
		[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
		public class bookingsPaymentInformation
		{
			/// <summary>
			/// The payment method is plain text, and no set of allowed values is enforced here.
			/// </summary>
			private string paymentMethodField;
			private string kontoInhaberField;
			private string blzField;
			private string kontoField;
			private string iBANField;
			private string bICField;
			private string bankField;
			private bookingsPaymentInformationVoucher[] vouchersField;



			public string PaymentMethod
			{
				get
				{
					return this.paymentMethodField;
				}
				set
				{
					this.paymentMethodField = value;
				}
			}

			public string KontoInhaber
			{
				get
				{
					return this.kontoInhaberField;
				}
				set
				{
					this.kontoInhaberField = value;
				}
			}

			public string Blz
			{
				get
				{
					return this.blzField;
				}
				set
				{
					this.blzField = value;
				}
			}

			public string Konto
			{
				get
				{
					return this.kontoField;
				}
				set
				{
					this.kontoField = value;
				}
			}

			public string IBAN
			{
				get
				{
					return this.iBANField;
				}
				set
				{
					this.iBANField = value;
				}
			}

			public string BIC
			{
				get
				{
					return this.bICField;
				}
				set
				{
					this.bICField = value;
				}
			}

			public string Bank
			{
				get
				{
					return this.bankField;
				}
				set
				{
					this.bankField = value;
				}
			}

			/// <summary>
			/// The wrapper element is vouchers, with one voucher element per entry, and null
			/// entries are skipped.
			/// </summary>
			[System.Xml.Serialization.XmlArrayItemAttribute("voucher", IsNullable=false)]
			public bookingsPaymentInformationVoucher[] vouchers
			{
				get
				{
					return this.vouchersField;
				}
				set
				{
					this.vouchersField = value;
				}
			}
		}

		/// <summary>
		/// Holds one order-level voucher. voucherValue is text, so any arithmetic on it needs the
		/// caller to parse it first.
		/// </summary>
		[System.SerializableAttribute()]
		[System.ComponentModel.DesignerCategoryAttribute("code")]
		[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
		public class bookingsPaymentInformationVoucher
		{

			private string voucherOriginField;

			private string voucherCodeField;

			private string voucherValueField;

			public string voucherOrigin
			{
				get
				{
					return this.voucherOriginField;
				}
				set
				{
					this.voucherOriginField = value;
				}
			}

			public string voucherCode
			{
				get
				{
					return this.voucherCodeField;
				}
				set
				{
					this.voucherCodeField = value;
				}
			}

			public string voucherValue
			{
				get
				{
					return this.voucherValueField;
				}
				set
				{
					this.voucherValueField = value;
				}
			}
		}

		/// <summary>
		/// Describes one booked entry, flagged as course, product or tariff, with its prices,
		/// participants, extra cost and tax rows, and date settings. The same type serves both
		/// bookings and CancelledBookings.
		/// </summary>
		[System.SerializableAttribute()]
		[System.ComponentModel.DesignerCategoryAttribute("code")]
		[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
		public class bookingsBookinbgItem
		{

			/// <summary>
			/// Guid is kept as a string, so no GUID format is checked when reading or writing.
			/// </summary>
			private string guidField;

			private string seminarNrField;

			private string KursNrField;

			private string beschreibungField;

			private string datumField;

			private string zeitField;

			private string ortField;

			private string locationField;

			/// <summary>
			/// Preis and PreisExt are strings, while VAT and Discount are decimals. Nothing in this
			/// class combines them or picks between the two prices, not even from
			/// UseAlternatePrice.
			/// </summary>
			private string preisField;

			private string preisExtField;

			/// <summary>
			/// Exposed and serialized as UseAlternatePrice, and always written, as false when
			/// unset.
			/// </summary>
			private bool useAltPrice;

			/// <summary>
			/// The three type flags are independent bools. Nothing stops several, or none, of them
			/// from being true at once.
			/// </summary>
			private bool isKursItemField;

			private bool isProductItemField;

			private bool isTarifItemField;

			private string imageUrlField;
			private string kursgruppe;

			private string kursCategory;

			private string approvalStatus;

			private string gutscheinCode;
			/// <summary>
			/// As a decimal, Discount is always written, as 0 when unset, so a missing discount and
			/// a zero discount look the same in the XML.
			/// </summary>
			private decimal discount;
			private string mitteilung;
			private string guidKurspool;

			/// <summary>
			/// XmlSerializer writes decimals in invariant form, with a dot as the decimal separator
			/// whatever the thread culture. A VAT of 7.5 is therefore always written as 7.5.
			/// </summary>
			private decimal vAT;

			private string kursleiter;

			private bookingsBookinbgItemTarifItemsFromProducts tarifItemsFromProductsField;

			private bookingsBookinbgItemParticipant[] participantsField;

			private bookingItemUmsatzsteuer[] dtextraKostenData;

			private bookingsBookinbgItemExtendedDateTypes extendedInquiryDates;

			public string Guid
			{
				get
				{
					return this.guidField;
				}
				set
				{
					this.guidField = value;
				}
			}

			public string SeminarNr
			{
				get
				{
					return this.seminarNrField;
				}
				set
				{
					this.seminarNrField = value;
				}
			}

			public string KursNr
			{
				get
				{
					return this.KursNrField;
				}
				set
				{
					this.KursNrField = value;
				}
			}

			public string Beschreibung
			{
				get
				{
					return this.beschreibungField;
				}
				set
				{
					this.beschreibungField = value;
				}
			}

			public string Datum
			{
				get
				{
					return this.datumField;
				}
				set
				{
					this.datumField = value;
				}
			}

			public string Zeit
			{
				get
				{
					return this.zeitField;
				}
				set
				{
					this.zeitField = value;
				}
			}

			public string Ort
			{
				get
				{
					return this.ortField;
				}
				set
				{
					this.ortField = value;
				}
			}

			/// <summary>
			/// Backed by locationField but serialized under the property name AddressLocation.
			/// </summary>
			public string AddressLocation
			{
				get
				{
					return this.locationField;
				}
				set
				{
					this.locationField = value;
				}
			}

			public string Preis
			{
				get
				{
					return this.preisField;
				}
				set
				{
					this.preisField = value;
				}
			}

			public string PreisExt
			{
				get
				{
					return this.preisExtField;
				}
				set
				{
					this.preisExtField = value;
				}
			}

			public bool UseAlternatePrice
			{
				get
				{
					return this.useAltPrice;
				}
				set
				{
					this.useAltPrice = value;
				}
			}

			public decimal VAT
			{
				get
				{
					return this.vAT;
				}
				set
				{
					this.vAT = value;
				}
			}

			public bool isKursItem
			{
				get
				{
					return this.isKursItemField;
				}
				set
				{
					this.isKursItemField = value;
				}
			}

			public bool isProductItem
			{
				get
				{
					return this.isProductItemField;
				}
				set
				{
					this.isProductItemField = value;
				}
			}

			public bool isTarifItem
			{
				get
				{
					return this.isTarifItemField;
				}
				set
				{
					this.isTarifItemField = value;
				}
			}

			public string ImageUrl
			{
				get
				{
					return this.imageUrlField;
				}
				set
				{
					this.imageUrlField = value;
				}
			}
			public string Kursgruppe
			{
				get
				{
					return kursgruppe;
				}
				set
				{
					kursgruppe = value;
				}
			}

			public string KursCategory
			{
				get
				{
					return kursCategory;
				}
				set
				{
					kursCategory = value;
				}
			}

			public string Kursleiter
			{
				get
				{
					return kursleiter;
				}
				set
				{
					kursleiter = value;
				}
			}

			public string ApprovalStatus
			{
				get
				{
					return approvalStatus;
				}
				set
				{
					approvalStatus = value;
				}
			}

			public string GutscheinCode
			{
				get
				{
					return gutscheinCode;
				}
				set
				{
					gutscheinCode = value;
				}
			}

			public decimal Discount
			{
				get { return discount; }
				set { discount = value; }
			}

			public string Mitteilung
			{
				get
				{
					return mitteilung;
				}
				set
				{
					mitteilung = value;
				}
			}

			/// <summary>
			/// Uses expression-bodied accessors. The element name is GuidKursPool, with a capital
			/// P, while the field is spelled guidKurspool.
			/// </summary>
			public string GuidKursPool { get => guidKurspool; set => guidKurspool = value; }

			/// <summary>
			/// With IsNullable=true, a null entry is written as an element carrying xsi:nil and
			/// read back as null, so code that walks this array must expect null items. The wrapper
			/// and item elements share the name dtExtraKostenData.
			/// </summary>
			[System.Xml.Serialization.XmlArrayItemAttribute("dtExtraKostenData", IsNullable = true)]
			public bookingItemUmsatzsteuer[] dtExtraKostenData
			{
				get
				{
					return this.dtextraKostenData;
				}
				set
				{
					this.dtextraKostenData = value;
				}
			}

			/// <summary>
			/// This is a single nested object, not an array, so each booking item holds at most one
			/// TarifItemFromProduct.
			/// </summary>
			public bookingsBookinbgItemTarifItemsFromProducts TarifItemsFromProducts
			{
				get
				{
					return this.tarifItemsFromProductsField;
				}
				set
				{
					this.tarifItemsFromProductsField = value;
				}
			}

			/// <summary>
			/// The wrapper is Participants, with one Participant element per entry, and null
			/// entries are skipped.
			/// </summary>
			[System.Xml.Serialization.XmlArrayItemAttribute("Participant", IsNullable=false)]
			public bookingsBookinbgItemParticipant[] Participants
			{
				get
				{
					return this.participantsField;
				}
				set
				{
					this.participantsField = value;
				}
			}

			/// <summary>
			/// Holds the extended date settings as one nested element, or none when null.
			/// </summary>
			public bookingsBookinbgItemExtendedDateTypes ExtendedInquiryDates
			{
				get
				{
					return this.extendedInquiryDates;
				}
				set
				{
					this.extendedInquiryDates = value;
				}
			}
		}

		/// <summary>
		/// Wraps one TarifItemFromProduct element and adds nothing else.
		/// </summary>
		[System.SerializableAttribute()]
		[System.ComponentModel.DesignerCategoryAttribute("code")]
		[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
		public class bookingsBookinbgItemTarifItemsFromProducts
		{

			private bookingsBookinbgItemTarifItemsFromProductsTarifItemFromProduct tarifItemFromProductField;


			public bookingsBookinbgItemTarifItemsFromProductsTarifItemFromProduct TarifItemFromProduct
			{
				get
				{
					return this.tarifItemFromProductField;
				}
				set
				{
					this.tarifItemFromProductField = value;
				}
			}
		}

		/// <summary>
		/// Holds a sequence of ID and ProductName elements in document order through the
		/// XmlSerializer choice pattern. Items carries the text, and ItemsElementName at the same
		/// index says which element name each entry uses.
		/// </summary>
		[System.SerializableAttribute()]
		[System.ComponentModel.DesignerCategoryAttribute("code")]
		[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
		public class bookingsBookinbgItemTarifItemsFromProductsTarifItemFromProduct
		{

			private string[] itemsField;

			private ItemsChoiceType[] itemsElementNameField;

			/// <summary>
			/// Both arrays must have the same length when serializing, or serialization fails.
			/// Example: Items {"7", "Name"} with ItemsElementName {ID, ProductName} is written as
			/// &lt;ID&gt;7&lt;/ID&gt;&lt;ProductName&gt;Name&lt;/ProductName&gt;. Reading that back
			/// fills both arrays in the same order.
			/// </summary>
			[System.Xml.Serialization.XmlElementAttribute("ID", typeof(string))]
			[System.Xml.Serialization.XmlElementAttribute("ProductName", typeof(string))]
			[System.Xml.Serialization.XmlChoiceIdentifierAttribute("ItemsElementName")]
			public string[] Items
			{
				get
				{
					return this.itemsField;
				}
				set
				{
					this.itemsField = value;
				}
			}

			/// <summary>
			/// XmlIgnore keeps this array out of the XML, so its XmlElement attribute does not
			/// produce an element. The serializer fills the array only as the partner of Items.
			/// </summary>
			[System.Xml.Serialization.XmlElementAttribute("ItemsElementName")]
			[System.Xml.Serialization.XmlIgnoreAttribute()]
			public ItemsChoiceType[] ItemsElementName
			{
				get
				{
					return this.itemsElementNameField;
				}
				set
				{
					this.itemsElementNameField = value;
				}
			}
		}

		/// <summary>
		/// Holds one participant of a booking item: personal data, address, contacts, answers to
		/// dynamic questions, vouchers, chosen single dates, extra cost rows and documents. Unlike
		/// the applicant and receiver, it has no DisplayedName or getAdress helper.
		/// </summary>
		[System.SerializableAttribute()]
		[System.ComponentModel.DesignerCategoryAttribute("code")]
		[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
		public class bookingsBookinbgItemParticipant
		{
			/// <summary>
			/// This is a public read/write property, so its value is serialized and travels with
			/// the XML like any other member.
			/// </summary>
			private bool isProcessedByBooking;
			private string itemIDField;

			/// <summary>
			/// The flag starts false, so ItemID is left out of the XML until a caller sets
			/// ItemIDSpecified.
			/// </summary>
			private bool itemIDFieldSpecified;

			private string anredeField;

			private string titelField;

			private string vornameField;

			private string nachnameField;

			private string zusatz;

			private string beruf;

			private string kundennummer;

			private string geburtsdatumField;

			private string tnidField;

			private bool knownUserField;

			private string email;
			/// <summary>
			/// Serialized under the property name AdditionalPricesPerProduct as a single string,
			/// and no structure inside it is parsed here.
			/// </summary>
			private string addidionalPricesPerProduct;
			private bookingsBookinbgItemParticipantExtraCosten[] extraCostenData;
			private bookingsBookinbgItemParticipantAddress addressField;

			private bookingsBookinbgItemParticipantContact[] contactCollectionField;

			private bookingsBookinbgItemParticipantDynamicExtension[] dynamicExtensionsField;

			private bookingsBookinbgItemParticipantVoucher[] vouchersField;

			private bookingsBookinbgItemParticipantSingleDate[] singleDatesField;

			private string organisationName;

			/// <summary>
			/// Exposed as ParticipantDocuments, using the same document type as the order-level
			/// Documents.
			/// </summary>
			private bookingsCommonExtraDataDocument[] participantDoks;
			private string multiplikatorBeschreibung;
			private string firstCustomerContactDetails;

			public string ItemID
			{
				get
				{
					return this.itemIDField;
				}
				set
				{
					this.itemIDField = value;
				}
			}

			/// <summary>
			/// Follows the XmlSerializer Specified pattern for ItemID. While this flag is false,
			/// ItemID is not written even if it holds a value. On reading, the serializer sets the
			/// flag to true when an ItemID element was present. XmlIgnore keeps the flag itself out
			/// of the XML.
			/// </summary>
			[System.Xml.Serialization.XmlIgnoreAttribute()]
			public bool ItemIDSpecified
			{
				get
				{
					return this.itemIDFieldSpecified;
				}
				set
				{
					this.itemIDFieldSpecified = value;
				}
			}

			public string Anrede
			{
				get
				{
					return this.anredeField;
				}
				set
				{
					this.anredeField = value;
				}
			}

			public string VorgestellterTitel
			{
				get
				{
					return this.titelField;
				}
				set
				{
					this.titelField = value;
				}
			}

			public string Vorname
			{
				get
				{
					return this.vornameField;
				}
				set
				{
					this.vornameField = value;
				}
			}

			public string Nachname
			{
				get
				{
					return this.nachnameField;
				}
				set
				{
					this.nachnameField = value;
				}
			}

			public string OrganisationName
			{
				get
				{
					return organisationName;
				}
				set
				{
					organisationName = value;
				}
			}

			public string MultiplikatorBeschreibung
			{
				get
				{
					return multiplikatorBeschreibung;
				}
				set
				{
					multiplikatorBeschreibung = value;
				}
			}
			public string FirstCustomerContactDetails
			{
				get
				{
					return firstCustomerContactDetails;
				}
				set
				{
					firstCustomerContactDetails = value;
				}
			}
			public string Zusatz
			{
				get
				{
					return zusatz;
				}
				set
				{
					zusatz = value;
				}
			}

			public string Beruf
			{
				get
				{
					return beruf;
				}
				set
				{
					beruf = value;
				}
			}
			public string Kundennummer
			{
				get
				{
					return kundennummer;
				}
				set
				{
					kundennummer = value;
				}
			}
			public string Geburtsdatum
			{
				get
				{
					return this.geburtsdatumField;
				}
				set
				{
					this.geburtsdatumField = value;
				}
			}

			public string Tnid
			{
				get
				{
					return this.tnidField;
				}
				set
				{
					this.tnidField = value;
				}
			}

			public bool KnownUser
			{
				get
				{
					return this.knownUserField;
				}
				set
				{
					this.knownUserField = value;
				}
			}

			public string Email
			{
				get
				{
					return this.email;
				}
				set
				{
					this.email = value;
				}
			}

			public bool IsProcessedByBooking { get => isProcessedByBooking; set => isProcessedByBooking = value; }

			public string AdditionalPricesPerProduct
			{
				get
				{
					return addidionalPricesPerProduct;
				}
				set
				{
					addidionalPricesPerProduct = value;
				}
			}
			/// <summary>
			/// The wrapper element is ExtraCostenData and each item is ExtraKostenTabelle. The two
			/// names are spelled differently, and both must match the XML exactly.
			/// </summary>
			[System.Xml.Serialization.XmlArrayItemAttribute("ExtraKostenTabelle", IsNullable = false)]
			public bookingsBookinbgItemParticipantExtraCosten[] ExtraCostenData
			{
				get
				{
					return this.extraCostenData;
				}
				set
				{
					this.extraCostenData = value;
				}
			}
			/// <summary>
			/// Uses the participant-specific address type, which is distinct from the applicant and
			/// receiver address classes.
			/// </summary>
			public bookingsBookinbgItemParticipantAddress address
			{
				get
				{
					return this.addressField;
				}
				set
				{
					this.addressField = value;
				}
			}

			[System.Xml.Serialization.XmlArrayItemAttribute("contact", IsNullable=false)]
			public bookingsBookinbgItemParticipantContact[] ContactCollection
			{
				get
				{
					return this.contactCollectionField;
				}
				set
				{
					this.contactCollectionField = value;
				}
			}

			[System.Xml.Serialization.XmlArrayItemAttribute("DynamicExtension", IsNullable=false)]
			public bookingsBookinbgItemParticipantDynamicExtension[] DynamicExtensions
			{
				get
				{
					return this.dynamicExtensionsField;
				}
				set
				{
					this.dynamicExtensionsField = value;
				}
			}

			[System.Xml.Serialization.XmlArrayItemAttribute("voucher", IsNullable=false)]
			public bookingsBookinbgItemParticipantVoucher[] vouchers
			{
				get
				{
					return this.vouchersField;
				}
				set
				{
					this.vouchersField = value;
				}
			}

			/// <summary>
			/// Items are singleDate elements of type bookingsBookinbgItemParticipantSingleDate,
			/// each with ID and Date children. The choice-based
			/// bookingsBookinbgItemParticipantSingleDatesSingleDate class is not the item type
			/// here.
			/// </summary>
			[System.Xml.Serialization.XmlArrayItemAttribute("singleDate", IsNullable=false)]
			public bookingsBookinbgItemParticipantSingleDate[] singleDates
			{
				get
				{
					return this.singleDatesField;
				}
				set
				{
					this.singleDatesField = value;
				}
			}
			/// <summary>
			/// Each item element is named ParticipantDocuments, the same as its wrapper, so the XML
			/// nests ParticipantDocuments inside ParticipantDocuments.
			/// </summary>
			[System.Xml.Serialization.XmlArrayItemAttribute("ParticipantDocuments", IsNullable = false)]
			public bookingsCommonExtraDataDocument[] ParticipantDocuments
			{
				get
				{
					return participantDoks;
				}
				set
				{
					participantDoks = value;
				}
			}
		}

		/// <summary>
		/// Holds three free strings for extended dates. ExtendedDates and ExtendedWeekDays stay
		/// single strings, and any list inside them is not split here.
		/// </summary>
		[System.SerializableAttribute()]
		[System.ComponentModel.DesignerCategoryAttribute("code")]
		[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
		public class bookingsBookinbgItemExtendedDateTypes
		{
			private string extDateType;
			private string extDates;
			private string extWeekDays;

			public string ExtendedDateType
			{
				get
				{
					return extDateType;
				}
				set
				{
					extDateType = value;
				}
			}

			public string ExtendedDates
			{
				get
				{
					return extDates;
				}
				set
				{
					extDates = value;
				}
			}

			public string ExtendedWeekDays
			{
				get
				{
					return extWeekDays;
				}
				set
				{
					extWeekDays = value;
				}
			}
		}

		/// <summary>
		/// Describes one extra cost row. Every amount is a stored decimal, and none is computed
		/// from another in this class. KostenJeEinheit times AnzahlEinheiten, NettoGesamtPreis,
		/// Umsatzsteuer, BruttoKosten and Gesamtkosten agree only if whoever fills them keeps them
		/// so.
		/// </summary>
		[System.SerializableAttribute()]
		[System.ComponentModel.DesignerCategoryAttribute("code")]
		[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
		public class bookingsBookinbgItemParticipantExtraCosten
		{
			private string kostenstelle;
			private string erloesKonto;
			private string beschreibungField;
			/// <summary>
			/// All six decimals are always written, with 0 when unset, in invariant number format.
			/// </summary>
			private decimal kostenJeEinheitField;
			private decimal bruttoKostenField;
			private decimal umsatzsteuerField;
			private decimal gesamtkostenField;
			private decimal anzahlEinheitenField;
			private decimal nettoGesamtPreisField;
			/// <summary>
			/// Selected and anzahlMinus1 are always written, as false when unset.
			/// </summary>
			private bool selectedField;
			private bool anzahlMinus1Field;

			/// <summary>
			/// Uses expression-bodied accessors. Both values are serialized as elements named after
			/// the properties.
			/// </summary>
			public string ErloesKonto { get => erloesKonto; set => erloesKonto = value; }
			public string Kostenstelle { get => kostenstelle; set => kostenstelle = value; }

			public string Beschreibung
			{
				get
				{
					return this.beschreibungField;
				}
				set
				{
					this.beschreibungField = value;
				}
			}
			public decimal KostenJeEinheit
			{
				get
				{
					return this.kostenJeEinheitField;
				}
				set
				{
					this.kostenJeEinheitField = value;
				}
			}

			public decimal BruttoKosten
			{
				get
				{
					return this.bruttoKostenField;
				}
				set
				{
					this.bruttoKostenField = value;
				}
			}

			public decimal Umsatzsteuer
			{
				get
				{
					return this.umsatzsteuerField;
				}
				set
				{
					this.umsatzsteuerField = value;
				}
			}

			public decimal Gesamtkosten
			{
				get
				{
					return this.gesamtkostenField;
				}
				set
				{
					this.gesamtkostenField = value;
				}
			}

			public decimal AnzahlEinheiten
			{
				get
				{
					return this.anzahlEinheitenField;
				}
				set
				{
					this.anzahlEinheitenField = value;
				}
			}

			public decimal NettoGesamtPreis
			{
				get
				{
					return this.nettoGesamtPreisField;
				}
				set
				{
					this.nettoGesamtPreisField = value;
				}
			}

			public bool Selected
			{
				get
				{
					return this.selectedField;
				}
				set
				{
					this.selectedField = value;
				}
			}

			/// <summary>
			/// The element name is anzahlMinus1, starting lower-case. The flag is only stored and
			/// does not change AnzahlEinheiten here.
			/// </summary>
			public bool anzahlMinus1
			{
				get
				{
					return this.anzahlMinus1Field;
				}
				set
				{
					this.anzahlMinus1Field = value;
				}
			}
		}

		/// <summary>
		/// Holds the participant's postal address with the same free-text parts as the other
		/// address classes.
		/// </summary>
		[System.SerializableAttribute()]
		[System.ComponentModel.DesignerCategoryAttribute("code")]
		[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
		public class bookingsBookinbgItemParticipantAddress
		{
			private string pLZField;
			private string wohnortField;
			private string landeskennzeichenField;
			private string strasseField;
			private string hausnummerField;
			private string zusatz;
			public string PLZ
			{
				get
				{
					return this.pLZField;
				}
				set
				{
					this.pLZField = value;
				}
			}

			public string Wohnort
			{
				get
				{
					return this.wohnortField;
				}
				set
				{
					this.wohnortField = value;
				}
			}

			public string Landeskennzeichen
			{
				get
				{
					return this.landeskennzeichenField;
				}
				set
				{
					this.landeskennzeichenField = value;
				}
			}

			public string Strasse
			{
				get
				{
					return this.strasseField;
				}
				set
				{
					this.strasseField = value;
				}
			}

			public string Hausnummer
			{
				get
				{
					return this.hausnummerField;
				}
				set
				{
					this.hausnummerField = value;
				}
			}

			public string Zusatz
			{
				get
				{
					return zusatz;
				}
				set
				{
					zusatz = value;
				}
			}
		}

		/// <summary>
		/// Holds one participant contact. ID is backed by the field id and is serialized as ID.
		/// </summary>
		[System.SerializableAttribute()]
		[System.ComponentModel.DesignerCategoryAttribute("code")]
		[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
		public class bookingsBookinbgItemParticipantContact
		{
			private string typeField;
			private string contentField;
			private string id;

			public string ID
			{
				get
				{
					return id;
				}
				set
				{
					id = value;
				}
			}

			[System.Xml.Serialization.XmlElementAttribute("type")]
			public string type
			{
				get
				{
					return this.typeField;
				}
				set
				{
					this.typeField = value;
				}
			}

			public string content
			{
				get
				{
					return this.contentField;
				}
				set
				{
					this.contentField = value;
				}
			}
		}

		/// <summary>
		/// Holds a participant-level answer to a dynamic question. Unlike the order-level version,
		/// valueType is the datatypes enum, value is object, and ID and orderID are int, so numbers
		/// above 255 fit here.
		/// </summary>
		[System.SerializableAttribute()]
		[System.ComponentModel.DesignerCategoryAttribute("code")]
		[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
		public class bookingsBookinbgItemParticipantDynamicExtension
		{
			/// <summary>
			/// The enum default is its first member, number, so an unset valueType is written as
			/// number rather than left out.
			/// </summary>
			private datatypes valueTypeField;
			private string descriptionField;
			/// <summary>
			/// Typed as object, so the serializer writes an xsi:type attribute for the runtime
			/// value, and readers must cast it.
			/// </summary>
			private object valueField;
			private bool isRequiredField;
			private bool isMultiselectableField;
			private int idField;
			private string listItemsField;
			private int orderIDField;

			public datatypes valueType
			{
				get
				{
					return this.valueTypeField;
				}
				set
				{
					this.valueTypeField = value;
				}
			}

			public string Description
			{
				get
				{
					return this.descriptionField;
				}
				set
				{
					this.descriptionField = value;
				}
			}

			public object value
			{
				get
				{
					return this.valueField;
				}
				set
				{
					this.valueField = value;
				}
			}

			public bool isRequired
			{
				get
				{
					return this.isRequiredField;
				}
				set
				{
					this.isRequiredField = value;
				}
			}

			/// <summary>
			/// The element name is isMutliSelectable, spelled as the property is. It differs from
			/// isMultiselectable in the order-level class, so XML written for one type does not
			/// fill this flag in the other.
			/// </summary>
			public bool isMutliSelectable
			{
				get
				{
					return this.isMultiselectableField;
				}
				set
				{
					this.isMultiselectableField = value;
				}
			}

			public int ID
			{
				get
				{
					return this.idField;
				}
				set
				{
					this.idField = value;
				}
			}

			public string listItems
			{
				get
				{
					return this.listItemsField;
				}
				set
				{
					this.listItemsField = value;
				}
			}

			public int orderID
			{
				get
				{
					return this.orderIDField;
				}
				set
				{
					this.orderIDField = value;
				}
			}
			/// <summary>
			/// Values are serialized by member name, for example yesNoWithText, and an unknown name
			/// in the XML makes deserialization fail. The members take the values 0 to 9 in
			/// declared order, so inserting a member shifts the numbers of those after it.
			/// </summary>
			public enum datatypes
			{
				number,
				text,
				list,
				yesNo,
				date,
				rating,
				information,
				none,
				yesNoWithText,
				radioGroup
			}
		}

		/// <summary>
		/// Holds one participant voucher: the same fields as the order-level voucher plus
		/// OriginName, all stored as text.
		/// </summary>
		[System.SerializableAttribute()]
		[System.ComponentModel.DesignerCategoryAttribute("code")]
		[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
		public class bookingsBookinbgItemParticipantVoucher
		{

			private string voucherOriginField;

			private string originNameField;

			private string voucherCodeField;

			private string voucherValueField;

			public string voucherOrigin
			{
				get
				{
					return this.voucherOriginField;
				}
				set
				{
					this.voucherOriginField = value;
				}
			}

			public string OriginName
			{
				get
				{
					return this.originNameField;
				}
				set
				{
					this.originNameField = value;
				}
			}

			public string voucherCode
			{
				get
				{
					return this.voucherCodeField;
				}
				set
				{
					this.voucherCodeField = value;
				}
			}

			public string voucherValue
			{
				get
				{
					return this.voucherValueField;
				}
				set
				{
					this.voucherValueField = value;
				}
			}
		}

		/// <summary>
		/// Holds one chosen single date as two strings, ID and Date. No date parsing happens here.
		/// </summary>
		[System.SerializableAttribute()]
		[System.ComponentModel.DesignerCategoryAttribute("code")]
		[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
		public class bookingsBookinbgItemParticipantSingleDate
		{

			private string idfield;

			private string datefield;

			public string ID
			{
				get
				{
					return this.idfield;
				}
				set
				{
					this.idfield = value;
				}
			}

			public string Date
			{
				get
				{
					return this.datefield;
				}
				set
				{
					this.datefield = value;
				}
			}
		}

		/// <summary>
		/// Carries ID and Date values through the choice pattern, with ItemsChoiceType1 naming the
		/// element for each entry.
		/// </summary>
		[System.SerializableAttribute()]
		[System.ComponentModel.DesignerCategoryAttribute("code")]
		[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
		public class bookingsBookinbgItemParticipantSingleDatesSingleDate
		{

			private string[] itemsField;

			private ItemsChoiceType1[] itemsElementNameField;

			/// <summary>
			/// Each Items[i] is written as Date or ID according to ItemsElementName[i], so both
			/// arrays need the same length. For example, {"3", "x"} with {ID, Date} gives
			/// &lt;ID&gt;3&lt;/ID&gt;&lt;Date&gt;x&lt;/Date&gt;.
			/// </summary>
			[System.Xml.Serialization.XmlElementAttribute("Date", typeof(string))]
			[System.Xml.Serialization.XmlElementAttribute("ID", typeof(string))]
			[System.Xml.Serialization.XmlChoiceIdentifierAttribute("ItemsElementName")]
			public string[] Items
			{
				get
				{
					return this.itemsField;
				}
				set
				{
					this.itemsField = value;
				}
			}

			[System.Xml.Serialization.XmlElementAttribute("ItemsElementName")]
			[System.Xml.Serialization.XmlIgnoreAttribute()]
			public ItemsChoiceType1[] ItemsElementName
			{
				get
				{
					return this.itemsElementNameField;
				}
				set
				{
					this.itemsElementNameField = value;
				}
			}
		}

		/// <summary>
		/// Second root element, CancelledBookings, in no namespace. It carries only a BookingItems
		/// array, with the same item type and the BookinbgItem element name used under bookings.
		/// </summary>
		[System.SerializableAttribute()]
		[System.ComponentModel.DesignerCategoryAttribute("code")]
		[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
		[System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
		public class CancelledBookings
		{

			private bookingsBookinbgItem[] bookingItemsField;
			[System.Xml.Serialization.XmlArrayItemAttribute("BookinbgItem", IsNullable=false)]
			public bookingsBookinbgItem[] BookingItems
			{
				get
				{
					return this.bookingItemsField;
				}
				set
				{
					this.bookingItemsField = value;
				}
			}
		}

		/// <summary>
		/// Holds one tax breakdown row as four decimals, stored as given and always written. The
		/// class does not compute USTBetrag or BruttoBetrag from the other values.
		/// </summary>
		[System.SerializableAttribute()]
		[System.ComponentModel.DesignerCategoryAttribute("code")]
		[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
		public class bookingItemUmsatzsteuer
		{
			private decimal _UST;
			private decimal _NettoBetrag;
			private decimal _USTBetrag;
			private decimal _BruttoBetrag;

			public decimal UST
			{
				get
				{
					return _UST;
				}
				set
				{
					_UST = value;
				}
			}

			public decimal NettoBetrag
			{
				get
				{
					return _NettoBetrag;
				}
				set
				{
					_NettoBetrag = value;
				}
			}

			public decimal USTBetrag
			{
				get
				{
					return _USTBetrag;
				}
				set
				{
					_USTBetrag = value;
				}
			}

			public decimal BruttoBetrag
			{
				get
				{
					return _BruttoBetrag;
				}
				set
				{
					_BruttoBetrag = value;
				}
			}
		}

		/// <summary>
		/// IncludeInSchema=false keeps this enum out of generated schemas, and it only tells the
		/// serializer which element name a choice entry uses. Its member names must match the
		/// XmlElement names on Items, ID and ProductName, exactly.
		/// </summary>
		[System.SerializableAttribute()]
		[System.Xml.Serialization.XmlTypeAttribute(IncludeInSchema=false)]
		public enum ItemsChoiceType
		{

			ID,

			ProductName,
		}

		/// <summary>
		/// Plays the same role for the single-date choice. Its members Date and ID must match the
		/// XmlElement names on that class's Items exactly.
		/// </summary>
		[System.SerializableAttribute()]
		[System.Xml.Serialization.XmlTypeAttribute(IncludeInSchema=false)]
		public enum ItemsChoiceType1
		{

			Date,

			ID,
		}
	}
}
