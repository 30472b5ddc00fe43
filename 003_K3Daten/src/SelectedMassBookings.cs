/*
 * Describes one row of a mass booking: a course, a participant and an applicant, each stored only
 * by an identifier. Every read of CourseData, Person or Applicant runs a fresh query against
 * BookingMethods.SessionToUse, so the entity comes from the current state of that session and is
 * not cached. Only fields are stored, so a copy of the object carries the IDs, flags, note,
 * voucher code, extension data and attached documents, and resolves entities again on access.
 * SelectedMassBookingsDocument holds the name, extension and payload of one document attached to a
 * row.
 */
using DevExpress.Xpo;
using K3Daten;
using System;
using System.Collections.Generic;
using System.Linq;

namespace K3Daten
{
    [Serializable]
    public class SelectedMassBookings : IDisposable
    {
        private string noteToSet;
        public string NoteToSet
        {
            get
            {
                return noteToSet;
            }
            set
            {
                noteToSet = value;
            }
        }

        public Guid CourseGuidID
        {
            get { return courseGuidID; }
            set { courseGuidID = value; }
        }

        /// <summary>
        /// new Guid() equals Guid.Empty, so CourseData returns null until a real course ID is
        /// assigned.
        /// </summary>
        private Guid courseGuidID = new Guid();

        /// <summary>
        /// An empty ID returns null without touching the session. Otherwise the query matches
        /// GuidKursID and FirstOrDefault returns the first hit, or null when no course has that ID.
        /// </summary>
        public tblKursTimelineMainEntry CourseData
        {
            get
            {
                if (System.Guid.Empty == this.CourseGuidID)
                    return null;
                else 
                {
                    var courseTmp = from c in new XPQuery<tblKursTimelineMainEntry>(BookingMethods.SessionToUse)
                                    where c.GuidKursID == this.CourseGuidID
                                    select c;

                    return courseTmp.FirstOrDefault();
                }   
            }
        }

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
        /// A null or empty PersonRepGuid returns null with no query. Otherwise each read queries
        /// tblTeilnehmer by repGuid and yields null when nothing matches.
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

        private string applicantRepGuid;
        public string ApplicantRepGuid
        {
            get
            {
                return applicantRepGuid;
            }
            set
            {
                applicantRepGuid = value;
            }
        }
        /// <summary>
        /// This works the same way as Person but uses ApplicantRepGuid, so the applicant and the
        /// participant can resolve to the same record or to different ones.
        /// </summary>
        public tblTeilnehmer Applicant
        {
            get
            {
                if (string.IsNullOrEmpty(this.ApplicantRepGuid))
                    return null;
                else
                {
                    var applicantTmp = from c in new XPQuery<tblTeilnehmer>(BookingMethods.SessionToUse)
                                   where c.repGuid == this.ApplicantRepGuid
                                   select c;

                    return applicantTmp.FirstOrDefault();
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

        private bool alreadyBooked = false;
        public bool AlreadyBooked
        {
            get
            {
                return alreadyBooked;
            }
            set
            {
                alreadyBooked = value;
            }
        }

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

        private List<CustomDataExtensionsForParticipants> _CustomDataExtensions;
        /// <summary>
        /// The getter creates an empty list on first read, so callers can append without a null
        /// check. Assigning null makes the next read start a new empty list.
        /// </summary>
        public List<CustomDataExtensionsForParticipants> CustomDataExtensions 
        {
            get
            {
                if (_CustomDataExtensions == null)
                    _CustomDataExtensions = new List<CustomDataExtensionsForParticipants>();
                return _CustomDataExtensions;
            }
            set
            {
                _CustomDataExtensions = value;
            }
        }

        private List<SelectedMassBookingsDocument> documents;
        /// <summary>
        /// The getter creates the list lazily, like CustomDataExtensions, so it never returns null.
        /// </summary>
        public List<SelectedMassBookingsDocument> Documents
        {
            get
            {
                if (documents == null)
                {
                    documents = new List<SelectedMassBookingsDocument>();
                }
                return documents;
            }
            set
            {
                documents = value;
            }
        }

        #region IDisposable Members  
        /// <summary>
        /// Dispose does nothing, so a using block around an instance releases no session or query
        /// resources.
        /// </summary>
        public void Dispose()
        {
        }
        #endregion
    }

    /// <summary>
    /// This is a simple value holder for one attached document, and its constructor fills all three
    /// properties at once.
    /// </summary>
    [Serializable]
    public class SelectedMassBookingsDocument
    {
        private string nameField;
        private string extensionField;
        private object base64EncodedDocumentField;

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

        /// <summary>
        /// The payload is typed as object, so the caller decides what it actually holds, for
        /// example a Base64 string, and must cast it on read.
        /// </summary>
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

        public SelectedMassBookingsDocument(string newName, string newExtension, object newBase64EncodedDocument) 
        {
            this.Name = newName;
            this.Extension = newExtension;
            this.Base64EncodedDocument = newBase64EncodedDocument;
        }
    }
}
