/*
 * Turns a shopping basket into one check row per participant of each booking item, and lets each
 * row look up in the target XPO session whether that participant is already booked. Each
 * CheckBaskets overload reads the order through getOrderClass, walks its BookingItems and their
 * Participants, and copies basket-level flags and item or participant data into
 * ShoppingBasketBookingCheck objects. Every row keeps both sessions. IsBooked then uses
 * SessionZiel to query tariff, course waiting-list or order tables, chosen by the row's kind
 * flags. Reading IsBooked also fills BookedBy, BookedOn and ISBookedPersistence when a match is
 * found, so those hold values only after IsBooked has been read.
 */
using DevExpress.Xpo;

using static MITETOR.BookingFormatXML;

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Web;
using DisplayNameAttribute = DevExpress.Xpo.DisplayNameAttribute;

namespace K3Daten
{
  /// <summary>
  /// Stateless overloads that flatten a basket into per-participant rows; they differ in the basket
  /// type, the session type and which row fields get filled.
  /// </summary>
  public class BasketChecker
  {
    
    /// <summary>
    /// Session-based overload for tblShoppingBasket; it fills the three acceptance flags but leaves
    /// IsRejected at false.
    /// </summary>
    public static List<ShoppingBasketBookingCheck> CheckBaskets(tblShoppingBasket basketIN, Session ziel, Session quelle)
    {
      bookings bl = basketIN.getOrderClass;

      // The single order is wrapped in a list so the loops below run at most once; a null order is
      // skipped by the check below and yields an empty result.
      List<bookings> bookingBasket = new List<bookings>();
      bookingBasket.Add(bl);

      List<ShoppingBasketBookingCheck> lsbroot = new List<ShoppingBasketBookingCheck>();

      foreach (bookings booking in bookingBasket)
      {
        // A missing order or item list gives no rows rather than an exception.
        if (booking != null && booking.BookingItems != null)
        {
          foreach (bookingsBookinbgItem bookin in booking.BookingItems)
          {
            // Items without participants contribute no rows, so an item appears in the result only
            // through its participants.
            if (bookin.Participants != null)
            {
              foreach (var part in bookin.Participants)
              {

                // One row per participant repeats the basket-level fields; for example, two items
                // with 3 and 1 participants give 4 rows sharing the same OrderID and flags.
                // IsAcceptedAllConditions is true only when AGB, insurance and privacy were all
                // accepted.
                ShoppingBasketBookingCheck bc = new ShoppingBasketBookingCheck()
                {
                  IsKurs = bookin.isKursItem,
                  SessionQuelle = quelle,
                  SessionZiel = ziel,
                  IsCompleted = basketIN.isCompleted,
                  IsProcessedByBookingBasket = basketIN.IsProcessedByBooking,
                  IsProcessedInXML = part.IsProcessedByBooking,
                  IsOnlineProduct = bookin.isProductItem,
                  IsTarif = bookin.isTarifItem,
                  InvoiceReceiver = basketIN.InvoiceReceiverClearName,
                  OrderID = basketIN.OrderID.ToString(),
                  ParticipantName = part.Vorname + " " + part.Nachname,
                  ParticipantRepGuid = part.Tnid,
                  ProductID = bookin.Guid,
                  ProductName = bookin.Beschreibung,
                  Privacy=basketIN.PrivacyPolicyAccepted,
                  AGB=basketIN.AGBAccepted,
                  Insurance=basketIN.InsuranceNotificationAccepted,
                  IsAcceptedAllConditions=basketIN.AGBAccepted && basketIN.InsuranceNotificationAccepted && basketIN.PrivacyPolicyAccepted
                };
                // Rows are appended in item order, then participant order, as given by the order
                // class.
                lsbroot.Add(bc);
              }
            }
          }
        }
      }

      return lsbroot;
    }

    /// <summary>
    /// UnitOfWork overload; UnitOfWork derives from XPO Session, so it can be stored in the Session
    /// fields. It also marks rows rejected when the basket's OrderLog contains "Rejected", a
    /// case-sensitive substring match.
    /// </summary>
    public static List<ShoppingBasketBookingCheck> CheckBaskets(tblShoppingBasket basketIN, UnitOfWork ziel, UnitOfWork quelle)
    {
      bookings bl = basketIN.getOrderClass;

      List<bookings> bookingBasket = new List<bookings>();
      bookingBasket.Add(bl);

      List<ShoppingBasketBookingCheck> lsbroot = new List<ShoppingBasketBookingCheck>();

      foreach (bookings booking in bookingBasket)
      {
        if (booking != null && booking.BookingItems != null)
        {
          foreach (bookingsBookinbgItem bookin in booking.BookingItems)
          {
            if (bookin.Participants != null)
            {
              foreach (var part in bookin.Participants)
              {

                ShoppingBasketBookingCheck bc = new ShoppingBasketBookingCheck()
                {
                  IsKurs = bookin.isKursItem,
                  SessionQuelle = quelle,
                  SessionZiel = ziel,
                  IsCompleted = basketIN.isCompleted,
                  IsProcessedByBookingBasket = basketIN.IsProcessedByBooking,
                  IsProcessedInXML = part.IsProcessedByBooking,
                  IsOnlineProduct = bookin.isProductItem,
                  IsTarif = bookin.isTarifItem,
                  InvoiceReceiver = basketIN.InvoiceReceiverClearName,
                  OrderID = basketIN.OrderID.ToString(),
                  ParticipantName = part.Vorname + " " + part.Nachname,
                  ParticipantRepGuid = part.Tnid,
                  ProductID = bookin.Guid,
                  ProductName = bookin.Beschreibung,
                  Privacy=basketIN.PrivacyPolicyAccepted,
                  AGB=basketIN.AGBAccepted,
                  Insurance=basketIN.InsuranceNotificationAccepted,
                  IsAcceptedAllConditions=basketIN.AGBAccepted && basketIN.InsuranceNotificationAccepted && basketIN.PrivacyPolicyAccepted,
                  IsRejected =basketIN.OrderLog.Contains("Rejected")
                };
                lsbroot.Add(bc);
              }
            }
          }
        }
      }

      return lsbroot;
    }

    /// <summary>
    /// Overload for reservation baskets: the acceptance flags and IsRejected are not set and keep
    /// their false defaults. The invoice receiver is resolved from KnownUserID per row; when no
    /// participant is found, the null-conditional access leaves InvoiceReceiver null.
    /// </summary>
    public static List<ShoppingBasketBookingCheck> CheckBaskets(tblShoppingBasketReservations basketIN, Session ziel, Session quelle)
    {
      bookings bl = basketIN.getOrderClass;

      List<bookings> bookingBasket = new List<bookings>();
      bookingBasket.Add(bl);

      List<ShoppingBasketBookingCheck> lsbroot = new List<ShoppingBasketBookingCheck>();

      foreach (bookings booking in bookingBasket)
      {
        if (booking != null && booking.BookingItems != null)
        {
          foreach (bookingsBookinbgItem bookin in booking.BookingItems)
          {
            if (bookin.Participants != null)
            {
              foreach (var part in bookin.Participants)
              {

                ShoppingBasketBookingCheck bc = new ShoppingBasketBookingCheck()
                {
                  IsKurs = bookin.isKursItem,
                  SessionQuelle = quelle,
                  SessionZiel = ziel,
                  IsCompleted = basketIN.isCompleted,
                  IsProcessedByBookingBasket = basketIN.IsProcessedByBooking,
                  IsProcessedInXML = part.IsProcessedByBooking,
                  IsOnlineProduct = bookin.isProductItem,
                  IsTarif = bookin.isTarifItem,
                  InvoiceReceiver = dbLookUp.getTeilnehmerByRepID(basketIN.KnownUserID)?.DisplayName,
                  OrderID = basketIN.OrderID.ToString(),
                  ParticipantName = part.Vorname + " " + part.Nachname,
                  ParticipantRepGuid = part.Tnid,
                  ProductID = bookin.Guid,
                  ProductName = bookin.Beschreibung,
                 
                };
                lsbroot.Add(bc);
              }
            }
          }
        }
      }

      return lsbroot;
    }
  }

  /// <summary>
  /// One row of a basket check; the German DisplayName attributes supply the captions of its
  /// properties.
  /// </summary>
  public class ShoppingBasketBookingCheck
  {
    /// <summary>
    /// SessionZiel must be set before IsBooked is read for course, online-product or tariff rows,
    /// since all its queries run against it. SessionQuelle is only stored and is not read in this
    /// class.
    /// </summary>
    public Session SessionZiel = null;
    public Session SessionQuelle = null;
    bool isRejected = false;

    public bool IsRejected
    {
      get { return isRejected; }
      set { isRejected = value; }
    }
    bool privacy = false;
    bool insurance = false;
    bool aGB = false;
    bool isAcceptedAllConditions;
    /// <summary>
    /// Set to true only inside IsBooked when a matching record is found; it never resets to false.
    /// </summary>
    bool iSBookedPersistence = false;
    DateTime? bookedOn = null;
    string bookedBy = null;

    [DisplayName("AGBs sind bestätigt")]
    public bool AGB
    {
      get { return aGB; }
      set { aGB = value; }
    }


    [DisplayName("Ist Versichert")]
    public bool Insurance
    {
      get { return insurance; }
      set { insurance = value; }
    }


    [DisplayName("Hat Datenschutz akzeptiert")]
    public bool Privacy
    {
      get { return privacy; }
      set { privacy = value; }
    }
    string orderID;

    [DisplayName("Bestell ID")]
    public string OrderID
    {
      get { return orderID; }
      set { orderID = value; }
    }
    string invoiceReceiver;

    [DisplayName("Rechnungempfänger")]
    public string InvoiceReceiver
    {
      get { return invoiceReceiver; }
      set { invoiceReceiver = value; }
    }
    bool isProcessedInXML;

    
    bool isCompleted;
    bool isProcessedByBookingBasket;
    string productID;
    string participantRepGuid;

    [DisplayName("Wurde verarbeitet durch Buchungsbasket")]
    public bool IsProcessedByBookingBasket
    {
      get { return isProcessedByBookingBasket; }
      set { isProcessedByBookingBasket = value; }
    }

    [DisplayName("Wurde verarbeitet als XML")]
    public bool IsProcessedInXML
    {
      get { return isProcessedInXML; }
      set { isProcessedInXML = value; }
    }

    [DisplayName("Ist abgeschlossen")]
    public bool IsCompleted
    {
      get { return isCompleted; }
      set { isCompleted = value; }
    }
    /// <summary>
    /// Only the final branch of IsBooked returns it, so rows that are not course, online product or
    /// tariff report its default, false.
    /// </summary>
    bool isBooked;
    bool isOnlineProdct;
    bool isKurs;
    bool isTarif;
    string productName;
    string participantName;



    [DisplayName("Teilnehmer Name")]
    public string ParticipantName
    {
      get { return participantName; }
      set { participantName = value; }
    }

    [DisplayName("Teilnehmer Guid")]
    public string ParticipantRepGuid
    {
      get { return participantRepGuid; }
      set { participantRepGuid = value; }
    }

    [DisplayName("Produkt ID")]
    public string ProductID
    {
      get { return productID; }
      set { productID = value; }
    }

    [DisplayName("Produkt Name")]
    public string ProductName
    {
      get { return productName; }
      set { productName = value; }
    }

    [DisplayName("Ist Tarif")]
    public bool IsTarif
    {
      get { return isTarif; }
      set { isTarif = value; }
    }

    [DisplayName("Ist Kurs")]
    public bool IsKurs
    {
      get { return isKurs; }
      set { isKurs = value; }
    }

    [DisplayName("Ist Online Produkt")]
    public bool IsOnlineProduct
    {
      get { return isOnlineProdct; }
      set { isOnlineProdct = value; }
    }

    [DisplayName("Alle Konditionen wurden akzeptiert")]
    public bool IsAcceptedAllConditions
    {
      get { return isAcceptedAllConditions; }
      set { isAcceptedAllConditions = value; }
    }

    [DisplayName("Gebucht von")]
    public string BookedBy
    {
      get { return bookedBy; }
      set { bookedBy = value; }
    }

    [DisplayName("Gebucht am")]
    public DateTime? BookedOn
    {
      get { return bookedOn; }
      set { bookedOn = value; }
    }

    [DisplayName("Ist persistent gebucht")]
    public bool ISBookedPersistence
    {
      get { return iSBookedPersistence; }
      set { iSBookedPersistence = value; }
    }

    /// <summary>
    /// The kind flags are tested in order course, online product, tariff; if several are true, the
    /// first wins. Each read issues new queries and may overwrite BookedBy and BookedOn.
    /// </summary>
    [DisplayName("Wurde gebucht")]
    public bool IsBooked {
      get {
        if (IsKurs)
        {
          // Course rows first look for a tariff-participant record whose course guid, in string
          // form, equals ProductID and whose participant matches the row's repGuid.
          XPQuery<tblTarifeTeilnehmer> ldat = new XPQuery<tblTarifeTeilnehmer>(SessionZiel);
          tblTarifeTeilnehmer l = ldat.Where(c => c.GuidIDFromCourse.ToString() == ProductID && c.RefToTeilnehmer.repGuid == participantRepGuid).FirstOrDefault();

          if (l != null)
          {
            BookedBy = l.Creator;
            // Writing the field directly has the same effect as the BookedOn setter, which only
            // stores the value.
            bookedOn = l.dateCreate;
            ISBookedPersistence = true;
            return true;
          }
          else
          {
            // Fallback: a course entry counts as booked here only if it sits on the waiting list,
            // and then the creator is reported as the fixed text "Warteliste".
            XPQuery<tblNMKurseTeilnehmer> ldk = new XPQuery<tblNMKurseTeilnehmer>(SessionZiel);
            tblNMKurseTeilnehmer lK = ldk.Where(c => c.RefIDtblKursTimeline.GuidKursID.GuidKursID.ToString() == ProductID && c.RefIDtblTeilnehmer.repGuid == participantRepGuid && c.WarteListe).FirstOrDefault();
            if (lK != null)
            {
              BookedBy = "Warteliste";
              bookedOn = lK.BookingDate;
              ISBookedPersistence = true;
              return true;
            }
            else
              return false;
          }
        }
        else if (IsOnlineProduct)
        {

          XPQuery<tblOrders> ldat = new XPQuery<tblOrders>(SessionZiel);
          var lc = ldat.Where(c => c.ProductID.ToString() == ProductID && c.TarifReference.RefToTeilnehmer.repGuid == participantRepGuid).Count();
          // The first order for this product whose tariff reference points to the participant
          // decides the result.
          tblOrders lc2 = ldat.Where(c => c.ProductID.ToString() == ProductID && c.TarifReference.RefToTeilnehmer.repGuid == participantRepGuid).FirstOrDefault();

          if (lc2 != null)
          {
            // Null-conditional access means a match without a tariff reference still returns true
            // but leaves BookedBy and BookedOn null.
            BookedBy = lc2.TarifReference?.Creator;
            bookedOn = lc2.TarifReference?.dateCreate;
            ISBookedPersistence = true;
            return true;
          }
          else
            return false;
        }
        else if (IsTarif)
        {
          XPQuery<tblTarifeTeilnehmer> ldat = new XPQuery<tblTarifeTeilnehmer>(SessionZiel);
          // For tariff rows ProductID is compared with the string form of the tariff's repGuid
          // rather than a course guid.
          tblTarifeTeilnehmer l = ldat.Where(c => c.RefIDToTarif.repGuid.ToString() == ProductID && c.RefToTeilnehmer.repGuid == participantRepGuid).FirstOrDefault();
          if (l != null)
          {
            BookedBy = l.Creator;
            bookedOn = l.dateCreate;
            ISBookedPersistence = true;
            return true;
          }
          else
            return false;
        }
        else
        {

          // Other item kinds run no query and fall back to the stored field.
          return isBooked;
        }

      }  
    }

  }
}
