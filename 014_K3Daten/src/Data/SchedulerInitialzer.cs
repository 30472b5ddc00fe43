using System;

namespace K3Daten.Data
{
    /// <summary>
    /// The scheduler storage of the cache (course dates as appointments) and its iCalendar export;
    /// both live in centralTempDataStore.
    /// </summary>
    public static class SchedulerInitialzer
    {
        public static void InitProjectsSchedulerData()
        {
            centralTempDataStore.Instance().InitSchedulerData();
        }

        public static string VKalenderExporter(tblTeilnehmer teil)
        {
            EnsureSchedulerData();
            return centralTempDataStore.Instance().VKalenderExporter(teil);
        }

        public static string VKalenderExporter(tblTeilnehmer teil, tblKursTimelineMainEntry main)
        {
            EnsureSchedulerData();
            return centralTempDataStore.Instance().VKalenderExporter(teil, main);
        }

        private static void EnsureSchedulerData()
        {
            if (centralTempDataStore.Instance().schedulerData == null)
                centralTempDataStore.Instance().InitSchedulerData();
        }
    }
}
