/*
 * Stores a reference from one participant's address book to another participant by numeric ID,
 * with a free-text description, and keeps a bindable list of such entries. DisplayName resolves
 * the ID through XPOExtensions.SessionToUse on every read.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;


namespace K3Daten
{
    [Serializable]
    public class extendedRelations : IDisposable
    {

        private string _RelationDescription;


        private int _TNID_Relation;
        public int TNID_Relation
        {
            get
            {
                return _TNID_Relation;
            }
            set
            {
                _TNID_Relation = value;
            }
        }

        public string RelationDescription { get => _RelationDescription; set => _RelationDescription = value; }

        /// <summary>
        /// Filled only as a side effect of reading DisplayName and excluded from binary
        /// serialization, so after deserialization it stays null until DisplayName is read again.
        /// </summary>
        [NonSerialized]
        public tblTeilnehmer adressBookItem = null;

        public string DisplayName
        {
            get
            {
                // Looks the participant up by primary key. An ID with no matching row yields null,
                // which returns the fixed German placeholder text and clears adressBookItem.
                tblTeilnehmer aTN = XPOExtensions.SessionToUse.GetObjectByKey<tblTeilnehmer>(TNID_Relation);

                if (aTN != null)
                {
                    adressBookItem = aTN;

                    return aTN.DisplayName;
                }
                else
                {
                    adressBookItem = null;
                    return "Teilnehmer nicht vorhanden";
                }

            }
        }

        public void Dispose()
        {
        }
    }

    [Serializable]
    public class extendedRelationsList
    {
        private BindingList<extendedRelations> intern;
        /// <summary>
        /// Like TypeCollection, the getter recreates an empty list whenever the field is null, so
        /// assigning null is undone on the next read.
        /// </summary>
        public BindingList<extendedRelations> Data
        {
            get
            {
                if (intern == null)
                    intern = new BindingList<extendedRelations>();

                return intern;
            }
            set
            {
                intern = value;
            }
        }

    }
}
