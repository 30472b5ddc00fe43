/*
 * Holds one logged phone call as an XPO persistent object: whether the caller was known, their
 * company, SIP name, number and time, plus a list of caller identities stored as JSON text. Every
 * setter goes through SetPropertyValue so the session sees each change. The identities are written
 * by SerializeAnruferIdentities and read back by DeserializeAnruferIdentities, which convert
 * between a Dictionary<int, string> and that text.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using DevExpress.Xpo;

namespace K3Daten {
    public class tblAnrufProtokoll : XPCustomObject {
        private int protokollid;
        private bool anruferbekannt;
        private string anruferidentities;
        private string anruferfirma;
        private string anrufersipname;
        private string telefonnummer;
        private DateTime anrufzeitpunkt;

        public tblAnrufProtokoll(Session session) : base(session) { }

        /// <summary>
        /// Without a session argument, the object is bound to Session.DefaultSession.
        /// </summary>
        public tblAnrufProtokoll() : base(Session.DefaultSession) { }

        public override void AfterConstruction() {
            base.AfterConstruction();
        }

        [DisplayName("Protokoll ID")]
        [Key(true)]
        public int ProtokollID
        {
            get { return protokollid; }
            set
            {
                SetPropertyValue("ProtokollID", ref protokollid, value);
            }
        }

        [DisplayName("Anrufer ist bekannt")]
        public bool AnruferBekannt
        {
            get { return anruferbekannt; }
            set
            {
                SetPropertyValue("AnruferBekannt", ref anruferbekannt, value);
            }
        }

        [DisplayName("Anruferliste")]
        [Size(SizeAttribute.Unlimited)]
        public string AnruferIdentities {
            get => anruferidentities;
            set => SetPropertyValue(nameof(AnruferIdentities), ref anruferidentities, value);
        }

        [DisplayName("Firma des Anrufers")]
        public string AnruferFirma
        {
            get { return anruferfirma; }
            set
            {
                SetPropertyValue("AnruferFirma", ref anruferfirma, value);
            }
        }

        [DisplayName("SIP Name des Anrufers")]
        public string AnruferSIPName
        {
            get { return anrufersipname; }
            set
            {
                SetPropertyValue("AnruferSIPName", ref anrufersipname, value);
            }
        }

        [DisplayName("Telefonnummer")]
        public string Telefonnummer
        {
            get { return telefonnummer; }
            set
            {
                SetPropertyValue("Telefonnummer", ref telefonnummer, value);
            }
        }

        [DisplayName("Zeitpunkt des Anrufs")]
        public DateTime AnrufZeitpunkt
        {
            get { return anrufzeitpunkt; }
            set
            {
                SetPropertyValue("AnrufZeitpunkt", ref anrufzeitpunkt, value);
            }
        }

        public void SerializeAnruferIdentities(Dictionary<int, string> dict)
        {
            // Integer keys become JSON property names, so {1: "A"} is stored as {"1": "A"} across
            // several lines. On an exception the column is set to an empty string and the message
            // goes to the console.
            try { AnruferIdentities = JsonConvert.SerializeObject(dict, Formatting.Indented); }
            catch (Exception ex) { AnruferIdentities = string.Empty; Console.WriteLine(ex.Message); }
        }

        public Dictionary<int, string> DeserializeAnruferIdentities()
        {
            Dictionary<int, string> dict = new Dictionary<int, string>();
            // Empty or null text, and text that fails to parse, both end in the empty dictionary
            // created above, because the catch falls through to the final return.
            if (!string.IsNullOrEmpty(AnruferIdentities))
            {
                try { dict = JsonConvert.DeserializeObject<Dictionary<int, string>>(AnruferIdentities); return dict; }
                catch (Exception ex) { Console.WriteLine(ex.Message); }
            }
            return dict;
        }
    }
}
