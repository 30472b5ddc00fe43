using System;
using DevExpress.Xpo;

namespace K3Daten {
    public class tblPrintJobConfigs : XPCustomObject {

        private System.DateTime jobTime;
        private string user;
        private string documentNameToUse;
        private string jsonSerializedPrintJobData;
        private int printJobID;
        private string pageType;

        public tblPrintJobConfigs(Session session) : base(session) {
        }

        /// <summary>
        /// XPO calls AfterConstruction only for newly created objects, not for ones loaded from the
        /// database, so defaults for new jobs belong here.
        /// </summary>
        public override void AfterConstruction() {
            base.AfterConstruction();
        }

        #region INDEXER
        /// <summary>
        /// Reads and writes go through XPO's member metadata, so a name reaches the same value as
        /// the matching typed property.
        /// </summary>
        public object this[string propertyName] {
            get { return ClassInfo.GetMember(propertyName).GetValue(this); }
            set { ClassInfo.GetMember(propertyName).SetValue(this, value); }
        }
        #endregion

        [Key(true)]
        public int PrintJobID {
            get { return printJobID; }
            set { SetPropertyValue("PrintJobID", ref printJobID, value); }
        }

        /// <summary>
        /// Size(-1) maps to an unlimited-length column, so long JSON payloads are not cut off.
        /// </summary>
        [Size(-1)]
        public string JsonSerializedPrintJobData {
            get { return jsonSerializedPrintJobData; }
            set { SetPropertyValue("JsonSerializedPrintJobData", ref jsonSerializedPrintJobData, value); }
        }

        [Size(500)]
        public string DocumentNameToUse {
            get { return documentNameToUse; }
            set { SetPropertyValue("DocumentNameToUse", ref documentNameToUse, value); }
        }

        [Size(100)]
        public string User {
            get { return user; }
            set { SetPropertyValue("User", ref user, value); }
        }

        public System.DateTime JobTime {
            get { return jobTime; }
            set { SetPropertyValue("JobTime", ref jobTime, value); }
        }

        /// <summary>
        /// New jobs start as Single; loaded jobs take their stored value.
        /// </summary>
        private PrintJobType jobType = PrintJobType.Single;
        public PrintJobType JobType {
            get {
                return jobType;
            }
            set {
                SetPropertyValue<PrintJobType>("JobType", ref jobType, value);
            }
        }

        bool sentAsEmail = false;
        public bool SentAsEmail {
            get { return sentAsEmail; }
            set { SetPropertyValue("SentAsEmail", ref sentAsEmail, value); }
        }

        bool sentAsAttachment = false;
        public bool SentAsAttachment {
            get { return sentAsAttachment; }
            set { SetPropertyValue("SentAsAttachment", ref sentAsAttachment, value); }
        }

        bool printJobCompleted = false;
        public bool PrintJobCompleted {
            get { return printJobCompleted; }
            set { SetPropertyValue("PrintJobCompleted", ref printJobCompleted, value); }
        }

        /// <summary>
        /// With no Size attribute, this column uses XPO's default string length.
        /// </summary>
        public string PageType {
            get { return pageType; }
            set { SetPropertyValue("PageType", ref pageType, value); }
        }
    }
}
