/*
 * Describes one participant's product selection as a map from product Guid to its additional
 * prices, along with a note, a voucher code and Selected and Processed flags. The participant is
 * stored as a repGuid and resolved on each read of Person through a new query on
 * BookingMethods.SessionToUse.
 */
using DevExpress.Xpo;
using K3Daten;
using System;
using System.Collections.Generic;
using System.Linq;

namespace K3Daten
{
    [Serializable]
    public class SelectedProductBookings
    {
        private string noteToSet;
        public string NoteToSet {
            get
            {
                return noteToSet;
            }
            set
            {
                noteToSet = value;
            }
        }

        private Dictionary<Guid, K3Daten.AdditionalPricesPerProducts> productID;
        /// <summary>
        /// The getter creates the dictionary on first read. Each product Guid can appear only once,
        /// so Add with an existing key throws, while the indexer replaces that key's prices.
        /// </summary>
        public Dictionary<Guid, K3Daten.AdditionalPricesPerProducts> ProductID
        {
            get
            {
                if (productID == null)
                    productID = new Dictionary<Guid, K3Daten.AdditionalPricesPerProducts>();
                return productID;
            }
            set
            {
                productID = value;
            }
        }

        /// <summary>
        /// This is allocated eagerly for every instance and is separate from the per-product
        /// entries in ProductID.
        /// </summary>
        public AdditionalPricesPerProducts additionalPrices = new AdditionalPricesPerProducts();

        private string personRepGuid;
        public string PersonRepGuid
        {
            get
            {
                return personRepGuid;
            }
            set
            {
                personRepGuid = value;
            }
        }
        /// <summary>
        /// A null or empty PersonRepGuid yields null without a query. Otherwise the first
        /// tblTeilnehmer with a matching repGuid is returned, or null if there is none.
        /// </summary>
        public tblTeilnehmer Person
        {
            get
            {
                if (string.IsNullOrEmpty(this.PersonRepGuid))
                    return null;
                else
                {
                    var personTmp = from c in new XPQuery<tblTeilnehmer>(BookingMethods.SessionToUse)
                                    where c.repGuid == this.PersonRepGuid
                                    select c;

                    return personTmp.FirstOrDefault();
                }
            }
        }

        private bool selected = false;
        public bool Selected
        {
            get
            {
                return selected;
            }
            set
            {
                selected = value;
            }
        }

        private bool processed = false;
        /// <summary>
        /// This starts false and is never changed inside this class, so it records only what
        /// callers set.
        /// </summary>
        public bool Processed
        {
            get
            {
                return processed;
            }
            set
            {
                processed = value;
            }
        }

        private bool propertyName = false;

        private string voucherCode = null;
        public string VoucherCode
        {
            get
            {
                return voucherCode;
            }
            set
            {
                voucherCode = value;
            }
        }
    }
}
