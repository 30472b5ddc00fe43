using System;
using DevExpress.Xpo;
using DevExpress.Xpo.DB;

namespace K3Daten
{
    public class ToDoListProcessor: CustomDataExtensions
    {
        string kursname;
        string kursnummer;
        string coursleaderNames;
        string location;
        string city;

        Guid kursGuid;

        [NonSerialized]
        tblKursTimelineMainEntry kursObject;

        bool closedCase;

        decimal fullfillmentInPercent;

        DateTime calculatedDateForShowingOnToDoList;

        #region "Properties"

        public string Kursname { get => kursname; set => kursname = value; }
        public string Kursnummer { get => kursnummer; set => kursnummer = value; }
        public string CoursleaderNames { get => coursleaderNames; set => coursleaderNames = value; }
        public string Location { get => location; set => location = value; }
        public string City { get => city; set => city = value; }
        public Guid KursGuid { get => kursGuid; set => kursGuid = value; }
        public int ToDoListDaysBeforeCourseStart { get; set; }

        public tblKursTimelineMainEntry KursObject 
        {
            get
            {
               // An empty guid skips the lookup and means there is no course.
               if(KursGuid == Guid.Empty)
                    return null;
               else
                    return dbLookUp.getMaintimelineByGuid(KursGuid);
            }
        }
        public bool ClosedCase { get => closedCase; set => closedCase = value; }
        public decimal FullfillmentInPercent { get => fullfillmentInPercent; set => fullfillmentInPercent = value; }

        public DateTime CalculatedDateForShowingOnToDoList 
        {
            get
            {
                if (KursObject == null)
                    return DateTime.MaxValue;
                else
                {
                    return KursObject.StartTime.AddDays(-1* ToDoListDaysBeforeCourseStart);
                }
            }
        }
        string doneBy;
        public string DoneBy { get => doneBy; set => doneBy = value; }

        #endregion
    }
}
