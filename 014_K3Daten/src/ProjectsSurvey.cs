/*
 * Persisted project survey that keeps its content as two raw binary columns, one per language, on
 * top of the shared project base template.
 */
using System;
using DevExpress.Xpo;

namespace K3Daten
{
    /// <summary>
    /// Umfrage eines Projekts; die Fragen und Antworten stehen in ClassStorage (ClassStorageEN für Englisch).
    /// </summary>
    public class ProjectsSurvey : ProjectBaseTemplate
    {
        public ProjectsSurvey(Session session) : base(session) { }
        public ProjectsSurvey() : base(Session.DefaultSession) { }

        /// <summary>
        /// Delayed means XPO loads this unlimited blob only when the getter is first used, not with
        /// the rest of the row, so reading survey lists stays light.
        /// </summary>
        [Size(SizeAttribute.Unlimited), Delayed]
        public byte[] ClassStorage
        {
            get { return GetDelayedPropertyValue<byte[]>(nameof(ClassStorage)); }
            set { SetDelayedPropertyValue<byte[]>(nameof(ClassStorage), value); }
        }

        [Size(SizeAttribute.Unlimited), Delayed]
        public byte[] ClassStorageEN
        {
            get { return GetDelayedPropertyValue<byte[]>(nameof(ClassStorageEN)); }
            set { SetDelayedPropertyValue<byte[]>(nameof(ClassStorageEN), value); }
        }
    }
}
