/*
 * Holds the connection settings for an EWV point-of-sale ident-media client adapter, and builds
 * that adapter and connects it. Callers use the shared object from Instance() and fill in the
 * settings before they read ClientAdapter. The first read connects with IPAdresse, Port,
 * CashDeskNo, sourceID and SystemID. Depending on Standort it may pause, and then it registers one
 * device chosen by PrinterSystem. The clientAdapterIsSet flag records whether that registration
 * succeeded. getAdapter hands out extra connected adapters that do not touch the cached one.
 */
using System;
using System.Linq;

using DevExpress.Xpo;
using DevExpress.XtraEditors;
using System.Threading;

namespace K3Daten
{
    /// <summary>
    /// stellt die Schnittstelle zu DBA EWV dar
    /// </summary>
    public class EWVAdapter : IDisposable
    {
        /// <summary>
        /// Local device choice. PrinterSystemEWV maps it to the library's DeviceType, and
        /// createAdapter() registers a device only for TicketPrinter and RFIDReader.
        /// </summary>
        public enum DeviceType{
            TicketPrinter,
            RFIDReader,
            NoPrinter
        }

        /// <summary>
        /// Milliseconds for Thread.Sleep in createAdapter(); a value of 0 is replaced there by 4000
        /// and stored.
        /// </summary>
        int _SleepTimeIntervall;
        /// <summary>
        /// A value of 0 makes createAdapter() call Devices.AddNew without a port argument.
        /// </summary>
        int _PrinterPort;
        DateTime _SpaetesteEndZeit;
        DateTime _FruehesteAnfangszeit;
        string _Standort;
        int _Nachlauf;
        int _Vorlauf;
        string _Produktname;
        /// <summary>
        /// Shared object returned by Instance(); createAdapter() writes clientAdapterIsSet through
        /// Instance() rather than this, so the flag always lands on this shared object.
        /// </summary>
        static EWVAdapter _instance;
        bool _NutzeSchnittstelle;
        bool _NutzeEineTicket;
        /// <summary>
        /// Set to true after a device is registered or after createAdapter(bool), and to false when
        /// registering fails; createAdapter() leaves it unchanged when PrinterSystem is NoPrinter.
        /// </summary>
        bool _ClientAdapterIsSet;
        DeviceType _PrinterSystem;

        EWV.macX.Interfaces.POS.IdentMediaClientAdapter _ClientAdapter;

        string _SystemID;
        string _SourceID;
        int _CashDeskNo;
         
        public void Dispose()
        { 
        }

        /// <summary>
        /// Creates the object on the first call and returns that same object on every later call.
        /// </summary>
        public static EWVAdapter Instance()
        { 
            if (_instance == null)
            { 
                _instance = new EWVAdapter();
            }

            return _instance;
        }


        string _ipAdresse;
        int _port;
        int _ProductNumber;



        #region Properties

        public int SleepTimeIntervall
        {
            get
            {
                return _SleepTimeIntervall;
            }
            set
            {
                _SleepTimeIntervall = value;
            }
        }

        public bool clientAdapterIsSet
        {
            get
            {
                return _ClientAdapterIsSet;
            }
            set
            {
                _ClientAdapterIsSet = value;
            }
        }

        public EWV.macX.Interfaces.POS.IdentMediaClientAdapter ClientAdapter
        {
            get
            {
                // The first read connects by calling createAdapter(), and exceptions from Connect
                // reach the caller; assigning through the setter replaces the adapter without
                // connecting.
                if(_ClientAdapter == null)
                    createAdapter();

                return _ClientAdapter;
            }
            set
            {
                _ClientAdapter = value;
            }

        }


        /// <summary>
        /// Steps run in a fixed order: construct, connect, optional pause, then register a device;
        /// all connection properties must be assigned first because Connect reads them.
        /// </summary>
        public void createAdapter()
        {
            _ClientAdapter = new EWV.macX.Interfaces.POS.IdentMediaClientAdapter();
            
            string infotext = string.Empty;
            infotext += string.Format("STandort: {0}{1}", Standort, Environment.NewLine);
            infotext += string.Format("PrinterSystem {0}{1}", PrinterSystemEWV, Environment.NewLine);
			infotext += string.Format("ewv IP: {0}{1}", IPAdresse, Environment.NewLine);
			infotext += string.Format("PrinterPort: {0}{1}", PrinterPort, Environment.NewLine);
			infotext += string.Format("cashDeskno: {0}{1}", CashDeskNo, Environment.NewLine);
			infotext += string.Format("System ID: {0}{1}", SystemID, Environment.NewLine);
			infotext += string.Format("source ID: {0}{1}", sourceID, Environment.NewLine);
			infotext += string.Format("Port: {0}{1}", Port, Environment.NewLine);
            
            // Connect errors are rethrown and leave this method. _ClientAdapter is reset to null
            // when Connect throws, so the next read of ClientAdapter connects again.
            try
            {
                _ClientAdapter.Connect(IPAdresse, Port, CashDeskNo, sourceID, SystemID);
            }
            catch
            {
                _ClientAdapter = null;
                throw;
            }
            
            // Pauses only when Standort is non-empty and contains neither "bbp" nor "ww", ignoring
            // case; for example "WW-Sued" lowers to "ww-sued", so no wait, and a null Standort
            // also skips the wait.
            if (!string.IsNullOrEmpty(Standort) && !Standort.ToLower().Contains("bbp") && !Standort.ToLower().Contains("ww"))
            {
                // Writing 4000 back through the property means later calls also wait 4000 ms
                // instead of seeing 0.
                if (SleepTimeIntervall == 0)
                    SleepTimeIntervall = 4000;
                Thread.Sleep(SleepTimeIntervall);
            }
			try
            {
                // A registration error is shown in a message box and not rethrown, so the adapter
                // stays connected and the getter still returns it even without a device.
                if (PrinterSystem == DeviceType.TicketPrinter)
                {
					if (PrinterPort == 0)
						_ClientAdapter.Devices.AddNew(PrinterSystemEWV);
					else
						_ClientAdapter.Devices.AddNew(PrinterSystemEWV, PrinterPort);
                    Instance().clientAdapterIsSet = true;
                }
            }
            catch (Exception ex)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show(ex.Message + Environment.NewLine + ex.StackTrace);
                Instance().clientAdapterIsSet = false;
            }

            try
            {
                // Only one of this block and the ticket-printer block can run, because
                // PrinterSystem holds a single value; the port rule is the same as above.
                if (PrinterSystem == DeviceType.RFIDReader)
                {
					if (PrinterPort == 0)
						_ClientAdapter.Devices.AddNew(PrinterSystemEWV);
					else
						_ClientAdapter.Devices.AddNew(PrinterSystemEWV, PrinterPort);
                    Instance().clientAdapterIsSet = true;
                }
            }
            catch (Exception ex)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show(ex.Message + Environment.NewLine + ex.StackTrace);
                Instance().clientAdapterIsSet = false;
            }

			infotext = string.Empty;
            infotext += string.Format("STandort: {0}{1}", Standort, Environment.NewLine);
            infotext += string.Format("PrinterSystem {0}{1}", PrinterSystemEWV, Environment.NewLine);
			infotext += string.Format("ewv IP: {0}{1}", IPAdresse, Environment.NewLine);
			infotext += string.Format("PrinterPort: {0}{1}", PrinterPort, Environment.NewLine);
			infotext += string.Format("cashDeskno: {0}{1}", CashDeskNo, Environment.NewLine);
        }

        /// <summary>
        /// Connects and marks the flag true without registering any device; if Connect throws, the
        /// flag keeps its previous value.
        /// </summary>
        public void createAdapter(bool noPrinterAvailable)
        {
            _ClientAdapter = new EWV.macX.Interfaces.POS.IdentMediaClientAdapter();
            _ClientAdapter.Connect(IPAdresse, Port, CashDeskNo, sourceID, SystemID);
            Instance().clientAdapterIsSet = true;
        }
        /// <summary>
        /// Each call returns a new, separately connected adapter that does not touch _ClientAdapter
        /// or clientAdapterIsSet; the caller holds it.
        /// </summary>
        public EWV.macX.Interfaces.POS.IdentMediaClientAdapter getAdapter()
        {
            EWV.macX.Interfaces.POS.IdentMediaClientAdapter Adapter;
            Adapter = new EWV.macX.Interfaces.POS.IdentMediaClientAdapter();
            Adapter.Connect(IPAdresse, Port, CashDeskNo, sourceID, SystemID);
            return Adapter;
        }

        /// <summary>
        /// Passed to Connect by createAdapter(), createAdapter(bool) and getAdapter(); changing it
        /// affects only connections made afterwards.
        /// </summary>
        public int CashDeskNo
        {
            get
            {
                return _CashDeskNo;
            }
            set
            {
                _CashDeskNo = value;
            }
        }

        public string sourceID
        {
            get
            {
                return _SourceID;
            }
            set
            {
                _SourceID = value;
            }
        }

        public string SystemID
        {
            get
            {
                return _SystemID;
            }
            set
            {
                _SystemID = value;
            }
        }

        /// <summary>
        /// Decides which device block in createAdapter() runs and what PrinterSystemEWV returns; it
        /// is read at connect time, so set it before the first ClientAdapter read.
        /// </summary>
        public DeviceType PrinterSystem
        {
            get
            {
                return _PrinterSystem ;
            }
            set
            {
                _PrinterSystem = value;
            }
        }

        public int PrinterPort
        {
            get
            {
                return _PrinterPort;
            }
            set
            {
                _PrinterPort = value;
            }
        }

        public EWV.macX.Interfaces.POS.DeviceType PrinterSystemEWV
        {
            get
            {
                // TicketPrinter maps to PRINTER_TICKET, RFIDReader maps to IDENTMEDIA_READER, and
                // NoPrinter falls back to PRINTER_TICKET.
                if (PrinterSystem == DeviceType.TicketPrinter)
                    return EWV.macX.Interfaces.POS.DeviceType.PRINTER_TICKET;
                else if (PrinterSystem == DeviceType.RFIDReader)
                    return EWV.macX.Interfaces.POS.DeviceType.IDENTMEDIA_READER;
                else
                    return EWV.macX.Interfaces.POS.DeviceType.PRINTER_TICKET;
            }
        }

        /// <summary>
        /// Ticker Schalter Variable
        /// </summary>
        public bool nutzeEineTicket
        {
            get
            {
                return _NutzeEineTicket;
            }
            set
            {
                _NutzeEineTicket = value;
            }
        }

        /// <summary>
        /// EWV IP Adresse
        /// </summary>
        public string IPAdresse
        {
            // Used as the host argument of Connect in every connection path.
            get
            {
                return _ipAdresse;
            }
            set
            {
                _ipAdresse = value;
            }
        }

        /// <summary>
        /// Port für die Verbindung mit dem EWV System
        /// </summary>
        public int Port
        {
            // Connection port passed to Connect, kept apart from PrinterPort, which is used only
            // when registering a device.
            get
            {
                return _port;
            }
            set
            {
                _port = value;
            }
        }

        /// <summary>
        /// Product Nummer 
        /// </summary>
        public int ProductNumber
        {
            get
            {
                return _ProductNumber;
            }
            set
            {
                _ProductNumber = value;
            }
        }

        /// <summary>
        /// Schalter für EWV Schnittstelle true = es wird eine Schnittstelle verwendet
        /// </summary>
        public bool nutzeSchnittstelle
        {
            get
            {
                return _NutzeSchnittstelle;
            }
            set
            {
                _NutzeSchnittstelle = value;
            }
        }

        /// <summary>
        /// Produktname des Produkt im DBA System
        /// </summary>
        public string Produktname
        {
            get
            {
                return _Produktname;
            }
            set
            {
                _Produktname = value;
            }
        }

        /// <summary>
        /// Vorlaufzeit in Minuten 
        /// </summary>
        public int Vorlauf
        {
            get
            {
                return _Vorlauf;
            }
            set
            {
                _Vorlauf = value;
            }
        }

        /// <summary>
        /// Nachlaufzeit in Minuten 
        /// </summary>
        public int Nachlauf
        {
            get
            {
                return _Nachlauf;
            }
            set
            {
                _Nachlauf = value;
            }
        }

        /// <summary>
        /// Standort für EWV
        /// </summary>
        public string Standort
        {
            // Read by createAdapter() to decide whether to pause after connecting, in addition to
            // being stored here.
            get
            {
                return _Standort;
            }
            set
            {
                _Standort = value;
            }
        }

        /// <summary>
        /// früheste Anfangszeit für die Produktauswahl
        /// </summary>
        public DateTime FruehesteAnfangszeit
        {
            get
            {
                return _FruehesteAnfangszeit;
            }
            set
            {
                _FruehesteAnfangszeit = value;
            }
        }

        /// <summary>
        /// späteste Endzeit des ausgewählten Produktes
        /// </summary>
        public DateTime SpaetesteEndZeit
        {
            get
            {
                return _SpaetesteEndZeit;
            }
            set
            {
                _SpaetesteEndZeit = value;
            }
        }
        #endregion 
    }
}
