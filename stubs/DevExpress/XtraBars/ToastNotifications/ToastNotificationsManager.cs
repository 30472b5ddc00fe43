// Stand-in for DevExpress.XtraBars.ToastNotifications (notifications kept in a list; the callers show them through an alert control), written from this repo's callers.
using System.Collections.Generic;
using System.ComponentModel;

namespace DevExpress.XtraBars.ToastNotifications
{
    public enum ToastNotificationTemplate { Text04, Generic }

    public interface IToastNotificationProperties
    {
        object ID { get; }
        string Header { get; }
        string Body { get; }
        string Body2 { get; }
    }

    public class ToastNotification : IToastNotificationProperties
    {
        public object ID { get; set; }
        public string Header { get; set; }
        public string Body { get; set; }
        public string Body2 { get; set; }
        public ToastNotificationTemplate Template { get; set; }
    }

    public class ToastNotificationsManager : Component, ISupportInitialize
    {
        /// <summary>
        /// ApplicationId and ApplicationName are only kept here; DevExpress uses the application ID
        /// when showing Windows toast notifications.
        /// </summary>
        public string ApplicationId { get; set; }
        public string ApplicationName { get; set; }
        public List<IToastNotificationProperties> Notifications { get; } = new List<IToastNotificationProperties>();
        public void BeginInit() { }
        public void EndInit() { }
    }
}
