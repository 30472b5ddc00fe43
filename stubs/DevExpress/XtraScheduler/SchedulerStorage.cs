// Stand-in for DevExpress.XtraScheduler (storage of appointments read from a data source through field mappings), written from this repo's callers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using DevExpress.XtraScheduler.Native;

namespace DevExpress.XtraScheduler
{
    [Flags]
    public enum WeekDays { None = 0, Sunday = 1, Monday = 2, Tuesday = 4, Wednesday = 8, Thursday = 16, Friday = 32, Saturday = 64 }

    public enum AppointmentStatusType { Free, Tentative, Busy, OutOfOffice, WorkingElsewhere, Custom }

    public enum FieldValueType { Object, Integer, String, DateTime, Boolean, Decimal }

    public enum ColorSavingType { ArgbColor, Color }

    public class TimeInterval
    {
        public TimeInterval(DateTime start, DateTime end) { Start = start; End = end; }
        public DateTime Start { get; }
        public DateTime End { get; }
        internal bool IntersectsWith(DateTime start, DateTime end) => start < End && end > Start || start == Start;
    }

    public class SchedulerStorage : System.ComponentModel.Component
    {
        public AppointmentStorage Appointments { get; } = new AppointmentStorage();
        public ResourceStorage Resources { get; } = new ResourceStorage();
        /// <summary>
        /// EnableReminders is only stored in this stub and no reminder is ever raised, while in
        /// DevExpress it turns reminder alerts on or off.
        /// </summary>
        public bool EnableReminders { get; set; } = true;

        /// <summary>The appointments of the data source that fall into the interval.</summary>
        public AppointmentBaseCollection GetAppointments(TimeInterval interval)
        {
            AppointmentBaseCollection result = new AppointmentBaseCollection();
            // Recurring series are not expanded here: each data row yields one appointment, and
            // the RecurrenceInfo mapping is never read. DevExpress returns the occurrences of
            // recurring appointments that fall into the interval.
            result.AddRange(Appointments.Items.Where(a => interval.IntersectsWith(a.Start, a.End)));
            return result;
        }
    }

    public class AppointmentStorage
    {
        private object dataSource;
        private AppointmentCollection items;
        private int loadedCount = -1;

        public AppointmentMappingInfo Mappings { get; } = new AppointmentMappingInfo();
        public List<AppointmentCustomFieldMapping> CustomFieldMappings { get; } = new List<AppointmentCustomFieldMapping>();
        public AppointmentStatusCollection Statuses { get; } = new AppointmentStatusCollection();
        public object DataSource { get => dataSource; set { dataSource = value; items = null; } }

        /// <summary>One appointment per row of the data source, built again when the source changed.</summary>
        public AppointmentCollection Items
        {
            get
            {
                IEnumerable rows = dataSource as IEnumerable;
                int count = dataSource is ICollection c ? c.Count : -1;
                // Items are rebuilt only when DataSource is set again or the source's item count
                // changes, so a row edited in place keeps its old values. A source that is not an
                // ICollection gives a count of -1, which equals the first loadedCount, so it is
                // read once and then cached. DevExpress follows the bound list's change
                // notifications instead.
                if (items == null || count != loadedCount)
                {
                    items = new AppointmentCollection();
                    if (rows != null)
                        foreach (object row in rows) items.Add(new Appointment(this, row));
                    loadedCount = count;
                }
                return items;
            }
        }
    }

    public class AppointmentMappingInfo
    {
        public string AllDay { get; set; }
        public string Description { get; set; }
        public string End { get; set; }
        public string Label { get; set; }
        public string Location { get; set; }
        public string RecurrenceInfo { get; set; }
        public string ReminderInfo { get; set; }
        public string ResourceId { get; set; }
        public string Start { get; set; }
        public string Status { get; set; }
        public string Subject { get; set; }
        public string Type { get; set; }
    }

    public class AppointmentCustomFieldMapping
    {
        public AppointmentCustomFieldMapping(string name, string member) : this(name, member, FieldValueType.Object) { }
        public AppointmentCustomFieldMapping(string name, string member, FieldValueType valueType) { Name = name; Member = member; ValueType = valueType; }
        public string Name { get; }
        public string Member { get; }
        public FieldValueType ValueType { get; }
    }

    public class AppointmentStatus
    {
        public AppointmentStatusType Type { get; set; }
        public string DisplayName { get; set; }
        public string MenuCaption { get; set; }
        public Color Color { get; set; }
    }

    public class AppointmentStatusCollection : List<AppointmentStatus>
    {
        public AppointmentStatus Add(AppointmentStatusType type, string displayName, string menuCaption, Color color)
        {
            AppointmentStatus status = new AppointmentStatus { Type = type, DisplayName = displayName, MenuCaption = menuCaption, Color = color };
            Add(status);
            return status;
        }
    }

    public class ResourceStorage
    {
        public ColorSavingType ColorSaving { get; set; }
        public ResourceMappingInfo Mappings { get; } = new ResourceMappingInfo();
        /// <summary>
        /// Resources are never read from this data source in this stub, while DevExpress builds its
        /// resources from it through the mappings.
        /// </summary>
        public object DataSource { get; set; }
    }

    public class ResourceMappingInfo
    {
        public string Caption { get; set; }
        public string Color { get; set; }
        public string Id { get; set; }
        public string Image { get; set; }
    }

    /// <summary>An appointment read from one row of the storage's data source.</summary>
    public class Appointment
    {
        internal Appointment(AppointmentStorage storage, object row)
        {
            AppointmentMappingInfo m = storage.Mappings;
            Start = ToDate(MemberPath.Evaluate(row, m.Start));
            End = ToDate(MemberPath.Evaluate(row, m.End));
            if (End < Start) End = Start;
            Subject = Convert.ToString(MemberPath.Evaluate(row, m.Subject));
            Description = Convert.ToString(MemberPath.Evaluate(row, m.Description));
            Location = Convert.ToString(MemberPath.Evaluate(row, m.Location));
            AllDay = MemberPath.Evaluate(row, m.AllDay) is bool allDay && allDay;
            Id = MemberPath.KeyOf(row);
            CustomFields = new CustomFieldCollection();
            foreach (AppointmentCustomFieldMapping mapping in storage.CustomFieldMappings)
                CustomFields.Add(new CustomField(mapping.Name, MemberPath.Evaluate(row, mapping.Member)));
        }

        /// <summary>A new appointment, not yet in a storage.</summary>
        internal Appointment(DateTime start, DateTime end)
        {
            Start = start;
            End = end;
            CustomFields = new CustomFieldCollection();
        }

        public object Id { get; }
        /// <summary>
        /// These properties are read-only copies taken from the row when the appointment is built,
        /// while in DevExpress they can be set on the appointment.
        /// </summary>
        public DateTime Start { get; }
        public DateTime End { get; }
        public string Subject { get; }
        public string Description { get; }
        public string Location { get; }
        public bool AllDay { get; }
        public CustomFieldCollection CustomFields { get; }

        private static DateTime ToDate(object value) => value is DateTime d ? d : value == null ? DateTime.MinValue : Convert.ToDateTime(value);
    }

    public class AppointmentCollection : List<Appointment> { }

    public class AppointmentBaseCollection : List<Appointment> { }

    public class CustomFieldCollection : IEnumerable
    {
        private readonly List<CustomField> fields = new List<CustomField>();
        internal void Add(CustomField field) => fields.Add(field);

        public object this[string name]
        {
            get => fields.FirstOrDefault(f => f.Name == name)?.Value;
            set
            {
                CustomField field = fields.FirstOrDefault(f => f.Name == name);
                if (field == null) fields.Add(new CustomField(name, value)); else field.Value = value;
            }
        }

        public IEnumerator GetEnumerator() => fields.GetEnumerator();
    }

    /// <summary>Reads a mapped member: a dotted path, "This" for the row, "Ref!" for a referenced object, "Ref!Key" for its key.</summary>
    internal static class MemberPath
    {
        public static object Evaluate(object row, string path)
        {
            if (row == null || string.IsNullOrEmpty(path)) return null;
            if (path == "This") return row;
            bool key = path.EndsWith("!Key", StringComparison.Ordinal);
            path = path.TrimEnd('!');
            if (key) path = path.Substring(0, path.Length - 4);
            object value = row;
            foreach (string part in path.Split('.'))
            {
                if (value == null) return null;
                PropertyInfo pi = value.GetType().GetProperty(part, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
                if (pi == null) return null;
                value = pi.GetValue(value, null);
            }
            return key ? KeyOf(value) : value;
        }

        /// <summary>The value of the property marked as key (an attribute named KeyAttribute), or of Oid.</summary>
        public static object KeyOf(object obj)
        {
            if (obj == null) return null;
            foreach (PropertyInfo pi in obj.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
                if (pi.GetCustomAttributes(true).Any(a => a.GetType().Name == "KeyAttribute")) return pi.GetValue(obj, null);
            foreach (FieldInfo fi in obj.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance))
                if (fi.GetCustomAttributes(true).Any(a => a.GetType().Name == "KeyAttribute")) return fi.GetValue(obj);
            return obj.GetType().GetProperty("Oid")?.GetValue(obj, null);
        }
    }
}

namespace DevExpress.XtraScheduler.Native
{
    public class CustomField
    {
        public CustomField(string name, object value) { Name = name; Value = value; }
        public string Name { get; }
        public object Value { get; set; }
    }
}
