using System;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using DevExpress.Xpo;
using K3Daten;

namespace KursOrganizer
{
    /// <summary>
    /// The company's payment methods, kept with BinaryFormatter as a PaymentMethodList in the
    /// central storage (centralStorageEngine, DocName "PaymentMethods").
    /// </summary>
    public class globalPaymentMethods
    {
        public const string StorageDocName = "PaymentMethods";

        private static globalPaymentMethods _instance;
        private IDataLayer _loadedFrom;

        public PaymentMethodList PaymentClient { get; private set; } = new PaymentMethodList();

        /// <summary>
        /// The payment methods as stored in the database of the given session; read again when
        /// the session belongs to another database than before.
        /// </summary>
        public static globalPaymentMethods Instance(Session session)
        {
            if (_instance == null)
                _instance = new globalPaymentMethods();
            if (session != null && (_instance._loadedFrom == null || _instance._loadedFrom != session.DataLayer))
                _instance.loadPaymentMethods(session);
            return _instance;
        }

        public void loadPaymentMethods(Session session)
        {
            var found = new XPQuery<centralStorageEngine>(session).Where(c => c.DocName == StorageDocName).FirstOrDefault();

            PaymentMethodList list = null;
            if (found != null && found.doc != null && found.doc.Length > 0)
            {
                using (MemoryStream memoryStream = new MemoryStream(found.doc))
                {
                    list = new BinaryFormatter().Deserialize(memoryStream) as PaymentMethodList;
                }
            }
            PaymentClient = list ?? new PaymentMethodList();
            _loadedFrom = session.DataLayer;
        }
    }
}
