/*
 * Defines a persistent XPO record for a training plan: its name, description, validity window,
 * flags, sort number, icon and assigned course pool entries. Each property setter goes through
 * SetPropertyValue, so the session sees changes and can save them. A UserValidationDatas object is
 * kept as indented JSON text in UserData. SerializeUserValidationData writes that text and
 * GetUserValidationData reads it back. A new record gets its ID in AfterConstruction.
 */
using DevExpress.Xpo;
using DevExpress.Xpo.Metadata;
using KursOrganizer;
using Newtonsoft.Json;
using System;
using System.ComponentModel;
using System.Drawing;
namespace K3Daten
{

    public class tblFortbildungsplan : DevExpress.Xpo.XPCustomObject
    {
        private int orderOfItemsNumber;
        bool active;
        bool isForRollOut;
        DateTime validTo;
        DateTime validFrom;
        Guid id;
        string bezeichnung;
        string detailbeschreibung;
        string userData;

        [Key(true)]
        public Guid ID
        {
            get => id;
            set { base.SetPropertyValue("ID", ref id, value); }
        }

        public bool Active
        {
            get => active;
            set => base.SetPropertyValue("Active", ref active, value);

        }

        [System.ComponentModel.DisplayName("Bezeichnung"), Size(500)]
        public string Bezeichnung
        {
            get { return bezeichnung; }
            set { base.SetPropertyValue("Bezeichnung", ref bezeichnung, value); }
        }

        [System.ComponentModel.DisplayName("Detailbeschreibung"), Size(SizeAttribute.Unlimited)]
        public string Detailbeschreibung
        {
            get { return detailbeschreibung; }
            set { base.SetPropertyValue("Detailbeschreibung", ref detailbeschreibung, value); }
        }

        [Association("AssignedKursTypes"), System.ComponentModel.DisplayName("Referenz zu AssignedKursTypes")]
        public XPCollection<tblKursPool> AssignedCourseTypes
        {
            // XPO builds this collection on first access from the association named
            // AssignedKursTypes. The name must match the one on the tblKursPool side.
            get => GetCollection<tblKursPool>("AssignedCourseTypes");
        }

        [DevExpress.Xpo.Size(SizeAttribute.Unlimited), System.ComponentModel.DisplayName("Benutzerdaten")]
        public string UserData
        {
            get => userData;
            set => base.SetPropertyValue("UserData", ref userData, value);
        }

        public void SerializeUserValidationData(UserValidationDatas userDataList)
        {
            try
            {
                // Replaces any previous JSON completely; a null argument is written as the JSON
                // text null.
                UserData = JsonConvert.SerializeObject(userDataList, Newtonsoft.Json.Formatting.Indented);
            }
            catch (Exception ex)
            {
                // If serialization fails, UserData is cleared rather than left holding the old
                // data.
                UserData = null;
                Console.WriteLine(ex.Message);
            }
        }

        [System.ComponentModel.DisplayName("Für Pflichtfortbildungen")]
        public bool IsForRollOut
        {
            get => isForRollOut;
            set => base.SetPropertyValue("IsForRollOut", ref isForRollOut, value);
        }
        public UserValidationDatas GetUserValidationData()
        {
            // Null, empty or unparsable text all fall through to an empty object, so callers get a
            // usable instance in those cases.
            if (!string.IsNullOrEmpty(UserData))
            {
                try
                {
                    return JsonConvert.DeserializeObject<UserValidationDatas>(UserData);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                }
            }
            return new UserValidationDatas();
        }

        [DevExpress.Xpo.DisplayName("Start der Plan Gültigkeit")]
        public DateTime ValidFrom
        {
            get => validFrom; set => base.SetPropertyValue("ValidFrom", ref validFrom, value);
        }
        [DevExpress.Xpo.DisplayName("Ende der Plan Gültigkeit")]

        public DateTime ValidTo
        {
            get => validTo; set => base.SetPropertyValue("ValidTo", ref validTo, value);
        }

        /// <summary>
        /// Delayed means the image is read from the database only when Icon is first accessed.
        /// ImageValueConverter turns it into a storable value.
        /// </summary>
        [ValueConverter(typeof(ImageValueConverter)), DelayedAttribute(true)]
        public Image Icon
        {
            get { return GetDelayedPropertyValue<Image>("Icon"); }
            set { SetDelayedPropertyValue<Image>("Icon", value); }
        }

        [NonPersistent]
        public byte[] IconByte
        {
            get
            {
                // Reading Icon here can trigger that delayed load, so even a quick IconByte read
                // may cost a database round trip.
                if (Icon != null)
                    return streamHelper.imageToByteArray(Icon);
                else
                    return null;
            }
        }
        public int OrderOfItemsNumber
        {
            get => orderOfItemsNumber;
            set => base.SetPropertyValue("OrderOfItemsNumber", ref orderOfItemsNumber, value);
        }
        public tblFortbildungsplan(Session session)
      : base(session)
        {
        }
        /// <summary>
        /// Binds the object to XPO's global default session rather than a caller-supplied one.
        /// </summary>
        public tblFortbildungsplan() : base(DevExpress.Xpo.Session.DefaultSession) { }
        public override void AfterConstruction()
        {
            base.AfterConstruction();
            // Guid.Parse throws if the helper returns text that is not a valid GUID, and then
            // construction fails.
            ID = Guid.Parse(streamHelper.getGuid());

        }
    }


    [Serializable]
    public class UserValidationDatas
    {
        private BindingList<BaseValidationForParticipantsData> userValidationDataList;

        public BindingList<BaseValidationForParticipantsData> UserValidationDataList
        {
            // Creates the list lazily on first read, so the property never returns null.
            get => userValidationDataList ?? (userValidationDataList = new BindingList<BaseValidationForParticipantsData>());
            // A null assignment, for example a JSON null during deserialization, becomes an empty
            // list, so the list stays non-null.
            set => userValidationDataList = value ?? new BindingList<BaseValidationForParticipantsData>();
        }
    }
}
