/*
 * Maps XML configuration files and XML-serialized booking carts to objects, and keeps
 * shopping-basket rows in an XPO session in step with a bookings object. The contact readers load
 * a file under rootpath's xml folder into a DataSet and copy one table's rows into a list,
 * returning an empty list when the file is absent. The cart methods find a basket row by known
 * user ID, temporary user ID or OrderID, and pass its OrderXML through Serialize or Deserialize.
 * They persist every change with Save on the caller's session. Most basket lookups skip processed
 * rows and rows whose OrderNote is "Teilnehmerregistrierungsdaten". Reading or resetting the cart
 * for a known user also reconciles that user's anonymous basket with their own.
 */
using static MITETOR.BookingFormatXML;
using DevExpress.Xpo;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Security.AccessControl;
using System.Threading.Tasks;
using System.Xml;
using System.Xml.Serialization;

namespace MITETOR
{
    public partial class XMLSerializerHelper
    {
        /// <summary>
        /// Builds a serializer for the static type T, so the XML root must match T's mapping or
        /// XmlSerializer throws InvalidOperationException, and a null input throws from the
        /// StringReader constructor. The cart readers use it to turn OrderXML back into a bookings
        /// object.
        /// </summary>
        public static T Deserialize<T>(string input) where T : class
        {
            System.Xml.Serialization.XmlSerializer ser = new System.Xml.Serialization.XmlSerializer(typeof(T));

            using (StringReader sr = new StringReader(input))
            {
                return (T)ser.Deserialize(sr);
            }
        }

        /// <summary>
        /// Serializes by the runtime type of the argument rather than by T, so a derived object
        /// keeps its own members; a null argument throws at GetType. The result is the full XML
        /// text, whose declaration names UTF-16 because that is the StringWriter's encoding, and
        /// every cart writer stores this text in OrderXML.
        /// </summary>
        public static string Serialize<T>(T ObjectToSerialize)
        {
            XmlSerializer xmlSerializer = new XmlSerializer(ObjectToSerialize.GetType());
            using (StringWriter textWriter = new StringWriter())
            {
                xmlSerializer.Serialize(textWriter, ObjectToSerialize);
                return textWriter.ToString();
            }
        }

        /// <summary>
        /// Reads xml\KontaktInfo.xml under rootpath and maps each row of the table built from its
        /// Kontakt elements to a BookingKontaktTypes, taking Type from the Method column. A missing
        /// file gives an empty list; a file with no Kontakt elements leaves the table lookup null
        /// and the loop throws.
        /// </summary>
        public static List<BookingKontaktTypes> GetKontaktArt(string rootpath)
        {
            List<BookingKontaktTypes> ret = new List<BookingKontaktTypes>();
            var kontaktsplit = Path.Combine(rootpath, @"xml\KontaktInfo.xml");
            if (File.Exists(kontaktsplit))
            {
                DataSet dskontaktArt = new DataSet();
                // ReadXml infers tables from element names, so each repeated Kontakt element
                // becomes one row and its child elements become columns.
                dskontaktArt.ReadXml(kontaktsplit);
                DataTable dtkontaktArt = dskontaktArt.Tables["Kontakt"];

                foreach (DataRow dr in dtkontaktArt.Rows)
                {
                    BookingKontaktTypes kontaktArt = new BookingKontaktTypes();
                    // A row that lacks a value holds DBNull, whose ToString is an empty string, so
                    // these properties are empty rather than null; a column missing from the whole
                    // file makes the indexer throw ArgumentException.
                    kontaktArt.Type = dr["Method"].ToString();
                    kontaktArt.Required = dr["Required"].ToString();
                    ret.Add(kontaktArt);
                }
            }
            return ret;
        }
        /// <summary>
        /// Same pattern over xml\Adresszuatzdaten.xml and its Info table; the source columns are
        /// Methode and lowercase items, not the property names they fill.
        /// </summary>
        public static List<AdresszuatzInfo> GetAdresszuatz(string rootpath)
        {
            List<AdresszuatzInfo> ret = new List<AdresszuatzInfo>();
            var kontaktsplit = Path.Combine(rootpath, @"xml\Adresszuatzdaten.xml");
            if (File.Exists(kontaktsplit))
            {
                DataSet dskontaktArt = new DataSet();
                dskontaktArt.ReadXml(kontaktsplit);
                DataTable dtkontaktArt = dskontaktArt.Tables["Info"];

                foreach (DataRow dr in dtkontaktArt.Rows)
                {
                    AdresszuatzInfo Info_1 = new AdresszuatzInfo();
                    Info_1.Method = dr["Methode"].ToString();
                    Info_1.Required = dr["Required"].ToString();
                    Info_1.Function = dr["Function"].ToString();
                    Info_1.Items = dr["items"].ToString();
                    ret.Add(Info_1);
                }
            }
            return ret;
        }
        /// <summary>
        /// Reads xml\ExtKontaktInfo.xml into one KontaktInfos per Kontakt row, adding a numeric ID
        /// and Name to the usual fields; value always starts as an empty string.
        /// </summary>
        public static List<KontaktInfos> GetExtendedKontaktInformations(string rootpath)
        {
            List<KontaktInfos> ret = new List<KontaktInfos>();
            var kontaktsplit = Path.Combine(rootpath, @"xml\ExtKontaktInfo.xml");
            if (File.Exists(kontaktsplit))
            {
                DataSet dskontaktArt = new DataSet();
                dskontaktArt.ReadXml(kontaktsplit);
                DataTable dtkontaktArt = dskontaktArt.Tables["Kontakt"];

                foreach (DataRow dr in dtkontaktArt.Rows)
                {
                    KontaktInfos Info_1 = new KontaktInfos();
                    // The ID text must parse as an Int32: an empty or non-numeric cell makes
                    // Convert.ToInt32 throw FormatException, which aborts the whole list.
                    Info_1.ID = Convert.ToInt32(dr["ID"].ToString());
                    Info_1.Name = dr["Name"].ToString();
                    Info_1.Method = dr["Method"].ToString();
                    Info_1.Required= dr["Required"].ToString();
                    Info_1.Function = dr["Function"].ToString();
                    Info_1.Items = dr["Items"].ToString();
                    Info_1.value = "";
                    ret.Add(Info_1);
                }
            }
            return ret;
        }

        /// <summary>
        /// Picks the file by theme, so theme "Blue" gives xml\KontaktArt_Blue.xml, and reads its
        /// Kontak table, also copying the Enabled column into isEnabled. A theme with no matching
        /// file gives an empty list.
        /// </summary>
        public static List<AdresszuatzInfo> GetKontaktCustomData(string rootpath, string theme)
        {
            List<AdresszuatzInfo> ret = new List<AdresszuatzInfo>();
            var kontaktsplit = Path.Combine(rootpath, @"xml\KontaktArt_" + theme + ".xml");
            if (File.Exists(kontaktsplit))
            {
                DataSet dskontaktArt = new DataSet();
                dskontaktArt.ReadXml(kontaktsplit);
                // The table name is Kontak, so the file's row elements must use exactly that name
                // for any rows to be read.
                DataTable dtkontaktArt = dskontaktArt.Tables["Kontak"];

                foreach (DataRow dr in dtkontaktArt.Rows)
                {
                    AdresszuatzInfo Info_1 = new AdresszuatzInfo();
                    Info_1.Method = dr["Methode"].ToString();
                    Info_1.Required = dr["Required"].ToString();
                    Info_1.Function = dr["Function"].ToString();
                    Info_1.Items = dr["items"].ToString();
                    Info_1.isEnabled = dr["Enabled"].ToString();
                    ret.Add(Info_1);
                }
            }
            return ret;
        }

        /// <summary>
        /// Reads the fixed file xml\KontaktArt_Kids.xml with the same Kontak table layout as
        /// GetKontaktCustomData; the path does not depend on theme.
        /// </summary>
        public static List<AdresszuatzInfo> GetKontaktKids(string rootpath, string theme)
        {
            List<AdresszuatzInfo> ret = new List<AdresszuatzInfo>();
            var kontaktsplit = Path.Combine(rootpath, @"xml\KontaktArt_Kids.xml");
            if (File.Exists(kontaktsplit))
            {
                DataSet dskontaktArt = new DataSet();
                dskontaktArt.ReadXml(kontaktsplit);
                DataTable dtkontaktArt = dskontaktArt.Tables["Kontak"];

                foreach (DataRow dr in dtkontaktArt.Rows)
                {
                    AdresszuatzInfo Info_1 = new AdresszuatzInfo();
                    Info_1.Method = dr["Methode"].ToString();
                    Info_1.Required = dr["Required"].ToString();
                    Info_1.Function = dr["Function"].ToString();
                    Info_1.Items = dr["items"].ToString();
                    Info_1.isEnabled = dr["Enabled"].ToString();
                    ret.Add(Info_1);
                }
            }
            return ret;
        }


        /// <summary>
        /// Stores xmlObj as the user's open basket, creating the basket when none is found. A known
        /// user's basket is looked up by KnownUserID, then by userTempID when that is non-empty; a
        /// temporary user's basket only by TempUserID. An existing basket only gets its OrderXML
        /// replaced; specialText and the invoice name are set only on a new basket.
        /// </summary>
        public static void WriteKursCartItems(string userGuid, BookingFormatXML.bookings xmlObj, bool isTempUser, string userTempID, DevExpress.Xpo.Session session, string specialText = null)
        {
            XPQuery<K3Daten.tblShoppingBasket> SearchOrder = new XPQuery<K3Daten.tblShoppingBasket>(session);
            K3Daten.tblShoppingBasket cartItemDbObj = null;
            if (!isTempUser)
            {
                // The OrderNote condition reduces to OrderNote != "Teilnehmerregistrierungsdaten",
                // keeping baskets with no note or any other note; FirstOrDefault takes one row if
                // several match.
                cartItemDbObj = SearchOrder.Where(c => c.KnownUserID == userGuid && c.isProcessed == false && (string.IsNullOrEmpty(c.OrderNote) || c.OrderNote != "Teilnehmerregistrierungsdaten")).FirstOrDefault();
                // This fallback lets a known user who only has an anonymous basket update that row
                // instead of creating a second one; the row keeps its existing owner columns.
                if (cartItemDbObj == null && !string.IsNullOrEmpty(userTempID))
                    cartItemDbObj = SearchOrder.Where(c => c.TempUserID == userTempID && c.isProcessed == false && (string.IsNullOrEmpty(c.OrderNote) || c.OrderNote != "Teilnehmerregistrierungsdaten")).FirstOrDefault();
            }
            else
                cartItemDbObj = SearchOrder.Where(c => c.TempUserID == userTempID && c.isProcessed == false && (string.IsNullOrEmpty(c.OrderNote) || c.OrderNote != "Teilnehmerregistrierungsdaten")).FirstOrDefault();

            if (cartItemDbObj == null)
            {
                string xmlsChilds = XMLSerializerHelper.Serialize<bookings>(xmlObj);
                K3Daten.tblShoppingBasket basketItem = new K3Daten.tblShoppingBasket(session);
                // Each new basket gets a fresh GUID as OrderID, and the cartID overloads find
                // baskets by the string form of this value.
                basketItem.OrderID = Guid.NewGuid();
                basketItem.OrderXML = xmlsChilds;
                basketItem.OrderNote = specialText;
                basketItem.OrderDate = DateTime.Now;
                basketItem.isProcessed = false;
                basketItem.isCompleted = false;
                // Exactly one owner column is set: TempUserID for anonymous users, KnownUserID
                // otherwise.
                if (isTempUser)
                    basketItem.TempUserID = userTempID;
                else
                {
                    basketItem.KnownUserID = userGuid;
                    // The invoice receiver defaults to the participant whose repGuid equals
                    // userGuid, or to that participant's group representative when one is
                    // referenced and found.
                    if (string.IsNullOrEmpty(basketItem.InvoiceReceiverClearName))
                    {
                        XPQuery<K3Daten.tblTeilnehmer> getTN = new XPQuery<K3Daten.tblTeilnehmer>(session);
                        var teil = getTN.Where(c => c.repGuid == userGuid).FirstOrDefault();
                        if (teil != null)
                        {
                            
                            // When GroupIndexRepGuid is empty or equals Guid.Empty's text, the
                            // participant's own DisplayName is used.
                            if (!string.IsNullOrEmpty(teil.GroupIndexRepGuid) && teil.GroupIndexRepGuid!= Guid.Empty.ToString())
                            {
                                var teilR = getTN.Where(c => c.repGuid == teil.GroupIndexRepGuid).FirstOrDefault();
                                // If the referenced representative row is not found, the
                                // participant's own name is the fallback.
                                if (teilR!=null)
                                    basketItem.InvoiceReceiverClearName = teilR.DisplayName;
                                else
                                    basketItem.InvoiceReceiverClearName = teil.DisplayName;
                            }
                            else
                            {
                                basketItem.InvoiceReceiverClearName = teil.DisplayName;
                            }
                        }
                    }
                }
                // With a UnitOfWork the row is written on CommitChanges; with a plain Session,
                // Save writes it directly.
                basketItem.Save();
            }
            else
            {
                string xmlsChilds = XMLSerializerHelper.Serialize<bookings>(xmlObj);
                cartItemDbObj.OrderXML = xmlsChilds;

                cartItemDbObj.Save();
            }
        }

        /// <summary>
        /// Upsert on the reservations table: an open reservation basket whose OrderID string equals
        /// cartID gets new OrderXML and IsProcessedByBooking; otherwise a new row is created with
        /// isCompleted true and KnownUserID set to KnownUser. ProcessedByBooking is only applied on
        /// update.
        /// </summary>
        public static void WriteKursCartItemsForReservations(BookingFormatXML.bookings xmlObj, string cartID, DevExpress.Xpo.Session session, string KnownUser, bool ProcessedByBooking = false)
        {
            XPQuery<K3Daten.tblShoppingBasketReservations> SearchOrder = new XPQuery<K3Daten.tblShoppingBasketReservations>(session);
            K3Daten.tblShoppingBasketReservations cartItemDbObj = null;
            cartItemDbObj = SearchOrder.Where(c => c.OrderID.ToString() == cartID && c.isProcessed == false && (string.IsNullOrEmpty(c.OrderNote) || c.OrderNote != "Teilnehmerregistrierungsdaten")).FirstOrDefault();
            if (cartItemDbObj == null)
            {

                string xmlsChilds = XMLSerializerHelper.Serialize<bookings>(xmlObj);
                K3Daten.tblShoppingBasketReservations basketItem = new K3Daten.tblShoppingBasketReservations(session);
                // The new row gets its own GUID rather than cartID, so a later call with the same
                // cartID finds it only if cartID is that GUID's string.
                basketItem.OrderID = Guid.NewGuid();
                basketItem.OrderXML = xmlsChilds;
                basketItem.OrderNote = string.Empty;
                basketItem.OrderDate = DateTime.Now;
                basketItem.isProcessed = false;
                basketItem.isCompleted = true;
                basketItem.KnownUserID = KnownUser;
                basketItem.Save();
            }
            else
            {
                string xmlsChilds = XMLSerializerHelper.Serialize<bookings>(xmlObj);
                cartItemDbObj.OrderXML = xmlsChilds;
                cartItemDbObj.IsProcessedByBooking = ProcessedByBooking;
                cartItemDbObj.Save();
            }
        }

        /// <summary>
        /// Runs the bool overload of WriteKursCartItems on a thread-pool thread and completes when
        /// it finishes; an exception from the write surfaces when the task is awaited, and the
        /// passed session is accessed from that other thread.
        /// </summary>
        public static async Task WriteKursCartItemsAsync(BookingFormatXML.bookings xmlObj, string cartID, DevExpress.Xpo.Session session, bool ProcessedByBooking = false)
        {
            await Task.Run(() => WriteKursCartItems(xmlObj, cartID, session, ProcessedByBooking));
        }
        /// <summary>
        /// Upserts by cartID: an open basket whose OrderID string equals cartID gets the new XML
        /// and IsProcessedByBooking; otherwise a new basket with a fresh OrderID and no owner
        /// column is saved.
        /// </summary>
        public static void WriteKursCartItems(BookingFormatXML.bookings xmlObj, string cartID, DevExpress.Xpo.Session session, bool ProcessedByBooking = false)
        {
            XPQuery<K3Daten.tblShoppingBasket> SearchOrder = new XPQuery<K3Daten.tblShoppingBasket>(session);
            K3Daten.tblShoppingBasket cartItemDbObj = null;
            cartItemDbObj = SearchOrder.Where(c => c.OrderID.ToString() == cartID && c.isProcessed == false && (string.IsNullOrEmpty(c.OrderNote) || c.OrderNote != "Teilnehmerregistrierungsdaten")).FirstOrDefault();

            if (cartItemDbObj == null)
            {
                string xmlsChilds = XMLSerializerHelper.Serialize<bookings>(xmlObj);
                K3Daten.tblShoppingBasket basketItem = new K3Daten.tblShoppingBasket(session);
                basketItem.OrderID = Guid.NewGuid();
                basketItem.OrderXML = xmlsChilds;
                basketItem.OrderNote = string.Empty;
                basketItem.OrderDate = DateTime.Now;
                basketItem.isProcessed = false;
                basketItem.isCompleted = false;
                basketItem.Save();
            }
            else
            {
                string xmlsChilds = XMLSerializerHelper.Serialize<bookings>(xmlObj);
                // Reload refreshes the row from the database before the two fields are assigned,
                // so the save applies them to the current stored values rather than to a stale
                // cached copy.
                session.Reload(cartItemDbObj);
                cartItemDbObj.OrderXML = xmlsChilds;
                cartItemDbObj.IsProcessedByBooking = ProcessedByBooking;
                cartItemDbObj.Save();
            }
        }


        /// <summary>
        /// Same upsert as the overload above, but the lookup matches OrderID alone, so a processed
        /// basket or one carrying the registration note is updated too.
        /// </summary>
        public static void WriteKursCartItems(BookingFormatXML.bookings xmlObj, string cartID, DevExpress.Xpo.Session session, string isDirect, bool ProcessedByBooking = false)
        {
            XPQuery<K3Daten.tblShoppingBasket> SearchOrder = new XPQuery<K3Daten.tblShoppingBasket>(session);
            K3Daten.tblShoppingBasket cartItemDbObj = null;
            cartItemDbObj = SearchOrder.Where(c => c.OrderID.ToString() == cartID).FirstOrDefault();

            if (cartItemDbObj == null)
            {
                string xmlsChilds = XMLSerializerHelper.Serialize<bookings>(xmlObj);
                K3Daten.tblShoppingBasket basketItem = new K3Daten.tblShoppingBasket(session);
                basketItem.OrderID = Guid.NewGuid();
                basketItem.OrderXML = xmlsChilds;
                basketItem.OrderNote = string.Empty;
                basketItem.OrderDate = DateTime.Now;
                basketItem.isProcessed = false;
                basketItem.isCompleted = false;
                basketItem.Save();
            }
            else
            {
                string xmlsChilds = XMLSerializerHelper.Serialize<bookings>(xmlObj);
                cartItemDbObj.OrderXML = xmlsChilds;
                cartItemDbObj.IsProcessedByBooking = ProcessedByBooking;
                cartItemDbObj.Save();
            }
        }



        /// <summary>
        /// Returns a user's current cart, or an empty bookings when there is no basket or no XML.
        /// For a known user with a usable userTempID ("0" counts as none), the anonymous basket is
        /// first adopted when the user has none, merged when both hold XML, or copied when only it
        /// does. InvoiceReceiverClearName is then filled if empty.
        /// </summary>
        public static bookings ReadKursCartItems(string userGuid, bool isTempUser, string userTempID, DevExpress.Xpo.Session session)
        {
            XPQuery<K3Daten.tblShoppingBasket> SearchOrder = new XPQuery<K3Daten.tblShoppingBasket>(session);
            K3Daten.tblShoppingBasket cartItemDbObj = null;
            if (!isTempUser)
            {
                cartItemDbObj = SearchOrder.Where(c => c.KnownUserID == userGuid && c.isProcessed == false && (string.IsNullOrEmpty(c.OrderNote) || c.OrderNote != "Teilnehmerregistrierungsdaten")).FirstOrDefault();
                if (!string.IsNullOrEmpty(userTempID) && userTempID != "0")
                {
                    var tempObject = SearchOrder.Where(c => c.TempUserID == userTempID && c.isProcessed == false && (string.IsNullOrEmpty(c.OrderNote) || c.OrderNote != "Teilnehmerregistrierungsdaten")).FirstOrDefault();
                    if (cartItemDbObj == null && tempObject != null)
                    {
                        // Adopting the anonymous basket sets both owner columns to userGuid, so
                        // later lookups by the old temp ID no longer find it.
                        tempObject.KnownUserID = userGuid;
                        tempObject.TempUserID = userGuid;
                        tempObject.Save();
                        cartItemDbObj = tempObject;
                    }
                    else if (cartItemDbObj != null && tempObject != null)
                    {
                        // Only non-empty XML on both sides triggers a merge; if the user's basket
                        // has XML and the temp one is empty, nothing changes.
                        if (!string.IsNullOrEmpty(cartItemDbObj.OrderXML))
                        {
                            if (!string.IsNullOrEmpty(tempObject.OrderXML))
                            {
                                string cartXML = cartItemDbObj.OrderXML;
                                bookings cartItems = XMLSerializerHelper.Deserialize<bookings>(cartXML);
                                string tempXML = tempObject.OrderXML;
                                bookings tempItems = XMLSerializerHelper.Deserialize<bookings>(tempXML);
                                // The size is computed up front: all items of both carts minus
                                // temp items whose Guid already exists in the user's cart. Cart
                                // A,B and temp B,C give 2 + 2 - 1 = 3 slots, filled as A,B,C. Both
                                // carts need a BookingItems array, since Length is read directly.
                                int itemCount = cartItems.BookingItems.Length + tempItems.BookingItems.Length;
                                foreach (var item in tempItems.BookingItems)
                                {
                                    var equalItem = cartItems.BookingItems.Where(b => b.Guid == item.Guid).FirstOrDefault();
                                    if (equalItem != null)
                                    {
                                        itemCount--;
                                    }
                                }
                                BookingFormatXML.bookingsBookinbgItem[] newItems = new BookingFormatXML.bookingsBookinbgItem[itemCount];
                                int Idx = 0;
                                foreach (var item in cartItems.BookingItems)
                                {
                                    newItems[Idx] = item;
                                    Idx++;
                                }
                                // The user's items come first in order, then temp items not
                                // already present by Guid; both loops test against the unchanged
                                // cart array, so the number added matches the count above.
                                foreach (var item in tempItems.BookingItems)
                                {
                                    var equalItem = cartItems.BookingItems.Where(b => b.Guid == item.Guid).FirstOrDefault();
                                    if (equalItem == null)
                                    {
                                        newItems[Idx] = item;
                                        Idx++;
                                    }
                                }
                                cartItems.BookingItems = newItems;
                                string xmlsChilds = XMLSerializerHelper.Serialize<bookings>(cartItems);
                                cartItemDbObj.OrderXML = xmlsChilds;
                                cartItemDbObj.Save();
                                // After its items are moved, the temp basket is detached by
                                // clearing TempUserID and OrderXML, but it stays in the table
                                // unprocessed.
                                tempObject.TempUserID = "";
                                tempObject.OrderXML = "";
                                tempObject.Save();
                            }
                        } else if (!string.IsNullOrEmpty(tempObject.OrderXML))
                        {
                            // When the user's basket has no XML, the temp XML is copied over
                            // verbatim instead of merged.
                            cartItemDbObj.OrderXML = tempObject.OrderXML;
                            cartItemDbObj.Save();
                            tempObject.TempUserID = "";
                            tempObject.OrderXML = "";
                            tempObject.Save();
                        }
                    }
                }
                if (cartItemDbObj != null && string.IsNullOrEmpty(cartItemDbObj.InvoiceReceiverClearName))
                {
                    XPQuery<K3Daten.tblTeilnehmer> getTN = new XPQuery<K3Daten.tblTeilnehmer>(session);
                    var teil = getTN.Where(c => c.repGuid == userGuid).FirstOrDefault();
                    if(teil!=null)
                    {
                        // && binds tighter than ||, so the own DisplayName is used when
                        // GroupIndexRepGuid equals userGuid or is empty. Otherwise the
                        // representative's name is used if that row exists, and the basket is
                        // saved even when no name was set.
                        if (teil!=null && teil.GroupIndexRepGuid == userGuid || string.IsNullOrEmpty(teil.GroupIndexRepGuid))
                        {
                            cartItemDbObj.InvoiceReceiverClearName = teil.DisplayName;
                        }
                        else if (teil != null)
                        {
                            var teilR = getTN.Where(c => c.repGuid == teil.GroupIndexRepGuid).FirstOrDefault();
                            if (teilR != null)
                            {
                                cartItemDbObj.InvoiceReceiverClearName = teilR.DisplayName;
                            }
                        }
                        cartItemDbObj.Save();
                    }
                }
            }
            else
                cartItemDbObj = SearchOrder.Where(c => c.TempUserID == userTempID && c.isProcessed == false && (string.IsNullOrEmpty(c.OrderNote) || c.OrderNote != "Teilnehmerregistrierungsdaten")).FirstOrDefault();

            // An empty OrderXML, as left by a reset, yields a new empty bookings instead of
            // reaching Deserialize.
            if (cartItemDbObj != null && !string.IsNullOrEmpty(cartItemDbObj.OrderXML))
            {
                return XMLSerializerHelper.Deserialize<bookings>(cartItemDbObj.OrderXML);
            }
            else
                return new bookings();
        }

        /// <summary>
        /// Empties a user's cart by clearing OrderXML, using the same known/temp lookup as
        /// ReadKursCartItems. Where that read would merge or copy the anonymous basket, this clears
        /// the user's basket and detaches the temp one; an anonymous basket adopted by a known user
        /// is emptied as it is taken over.
        /// </summary>
        public static void ResetKursCartItems(string userGuid, bool isTempUser, string userTempID, DevExpress.Xpo.Session session)
        {
            XPQuery<K3Daten.tblShoppingBasket> SearchOrder = new XPQuery<K3Daten.tblShoppingBasket>(session);
            K3Daten.tblShoppingBasket cartItemDbObj = null;
            if (!isTempUser)
            {
                cartItemDbObj = SearchOrder.Where(c => c.KnownUserID == userGuid && c.isProcessed == false && (string.IsNullOrEmpty(c.OrderNote) || c.OrderNote != "Teilnehmerregistrierungsdaten")).FirstOrDefault();
                if (!string.IsNullOrEmpty(userTempID) && userTempID != "0")
                {
                    var tempObject = SearchOrder.Where(c => c.TempUserID == userTempID && c.isProcessed == false && (string.IsNullOrEmpty(c.OrderNote) || c.OrderNote != "Teilnehmerregistrierungsdaten")).FirstOrDefault();
                    // The adopted row is not assigned to cartItemDbObj, so the final clearing step
                    // does not see it; its XML is emptied here instead.
                    if (cartItemDbObj == null && tempObject != null)
                    {
                        tempObject.KnownUserID = userGuid;
                        tempObject.TempUserID = userGuid;
                        tempObject.OrderXML = string.Empty;
                        tempObject.Save();
                    }
                    else if (cartItemDbObj != null && tempObject != null)
                    {
                        if (!string.IsNullOrEmpty(cartItemDbObj.OrderXML))
                        {
                            if (!string.IsNullOrEmpty(tempObject.OrderXML))
                            {
                                cartItemDbObj.OrderXML = string.Empty;
                                cartItemDbObj.Save();
                                tempObject.TempUserID = "";
                                tempObject.OrderXML = "";
                                tempObject.Save();
                            }
                        }
                        else if (!string.IsNullOrEmpty(tempObject.OrderXML))
                        {
                            cartItemDbObj.OrderXML = string.Empty;
                            cartItemDbObj.Save();
                            tempObject.TempUserID = "";
                            tempObject.OrderXML = "";
                            tempObject.Save();
                        }
                    }
                }
            }
            else
                cartItemDbObj = SearchOrder.Where(c => c.TempUserID == userTempID && c.isProcessed == false && (string.IsNullOrEmpty(c.OrderNote) || c.OrderNote != "Teilnehmerregistrierungsdaten")).FirstOrDefault();

            // Final clearing for whichever basket was found; a basket whose XML is already empty
            // is not saved again.
            if (cartItemDbObj != null && !string.IsNullOrEmpty(cartItemDbObj.OrderXML))
            {
                cartItemDbObj.OrderXML = string.Empty;
                cartItemDbObj.Save();
            }
        }





        /// <summary>
        /// Loads an open basket by the string form of its OrderID, skipping processed rows and the
        /// registration note, and returns its items or an empty bookings.
        /// </summary>
        public static bookings ReadKursCartItems(string cartID, DevExpress.Xpo.Session session)
        {
            XPQuery<K3Daten.tblShoppingBasket> SearchOrder = new XPQuery<K3Daten.tblShoppingBasket>(session);
            K3Daten.tblShoppingBasket cartItemDbObj = null;
            cartItemDbObj = SearchOrder.Where(c => c.OrderID.ToString() == cartID && c.isProcessed == false && (string.IsNullOrEmpty(c.OrderNote) || c.OrderNote != "Teilnehmerregistrierungsdaten")).FirstOrDefault();
            if (cartItemDbObj != null && !string.IsNullOrEmpty(cartItemDbObj.OrderXML))
            {
                // The filter checked the cached XML; Reload then fetches the stored row, so the
                // returned items reflect the database rather than the session cache.
                session.Reload(cartItemDbObj);
                return XMLSerializerHelper.Deserialize<bookings>(cartItemDbObj.OrderXML);
            }
            else
                return new bookings();
        }

        /// <summary>
        /// Returns the user's open inhouse basket, found by an OrderNote containing "Inhouse:",
        /// after clearing its OrderXML, or creates one when none exists, so the caller gets a
        /// basket with no order XML in either case.
        /// </summary>
        public static K3Daten.tblShoppingBasket ReadInhouseKursCartItems(string userID, DevExpress.Xpo.Session session)
        {

            XPQuery<K3Daten.tblShoppingBasket> SearchOrder = new XPQuery<K3Daten.tblShoppingBasket>(session);
            K3Daten.tblShoppingBasket cartItemDbObj = null;
            cartItemDbObj = SearchOrder.Where(c => c.KnownUserID == userID && c.isProcessed == false && !string.IsNullOrEmpty(c.OrderNote) && c.OrderNote.Contains("Inhouse:")).FirstOrDefault();
            if (cartItemDbObj != null )
            {
                cartItemDbObj.OrderXML = string.Empty;
                cartItemDbObj.Save();
                session.Reload(cartItemDbObj);
                return cartItemDbObj;
            }
            else
            {
                var inhouse = new K3Daten.tblShoppingBasket(session);
                // The note puts the creation time, formatted in the current culture, after the
                // "Inhouse: " prefix that the lookup above matches.
                inhouse.OrderNote = "Inhouse: " + DateTime.Now.ToString();
                inhouse.OrderID = Guid.NewGuid();
                inhouse.KnownUserID = userID;
                inhouse.Save();
                return inhouse;
            }
        }

        /// <summary>
        /// Like the cartID reader, but matches OrderID alone, without the processed or note filter
        /// and without Reload, so it also returns the items of processed baskets.
        /// </summary>
        public static bookings ReadKursCartItemsWC(string cartID, DevExpress.Xpo.Session session)
        {
            XPQuery<K3Daten.tblShoppingBasket> SearchOrder = new XPQuery<K3Daten.tblShoppingBasket>(session);
            K3Daten.tblShoppingBasket cartItemDbObj = null;
            cartItemDbObj = SearchOrder.Where(c => c.OrderID.ToString() == cartID).FirstOrDefault();
            if (cartItemDbObj != null && !string.IsNullOrEmpty(cartItemDbObj.OrderXML))
            {
                return XMLSerializerHelper.Deserialize<bookings>(cartItemDbObj.OrderXML);
            }
            else
                return new bookings();
        }
    }
}
