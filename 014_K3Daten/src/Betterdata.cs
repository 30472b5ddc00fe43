/*
 * Extension helpers over collections and XPO sessions. Queries and enumerables become
 * ObservableCollection instances, and when the source raises collection-change events the result
 * keeps mirroring it one way. Bulk removal of rows goes through XPO. Static fields hold a skip
 * flag, a session and a replication switch for other code to read, and SkipChangesOnStartup and
 * SetSkipStatus both write the same backing field. Delete counts the matching rows, builds delete
 * statements for the criteria and passes them to the data layer in one call instead of deleting
 * objects one by one.
 */
using DevExpress.Data.Filtering;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Threading.Tasks;
using DevExpress.Xpo;
using DevExpress.Xpo.DB;
using DevExpress.Xpo.DB.Helpers;
using DevExpress.Xpo.Generators;
using DevExpress.Xpo.Metadata;
using KursOrganizer;
using FuzzySharp;

namespace K3Daten
{
    #region CollectionHelpers

    static class CollectionExtensionMethods
    {
        public static async Task<ObservableCollection<T>> ToObservableCollectionAsync<T>(this IQueryable<T> source)
        {
            // Materializes the query asynchronously before wrapping it, so the collection is a
            // snapshot that does not follow later changes.
            return new ObservableCollection<T>(await source.ToListAsync());
        }

        public static ObservableCollection<T> ToObservableCollection<T>(this IQueryable<T> source)
        {
            return new ObservableCollection<T>(source.ToList());
        }

        public static ObservableCollection<T> ToObservableCollection<T>(this IEnumerable<T> source)
        {
            // Create a observable collection based on the given enumerable source
            ObservableCollection<T> coll = new ObservableCollection<T>(source.ToList());

            // Check if the given source implements the INotifyCollectionChanged interface
            INotifyCollectionChanged observable = source as INotifyCollectionChanged;
            // Only sources that raise change events are mirrored; a plain list or array gives a
            // one-time copy.
            if (observable != null)
            {
                // Attach a NotifyCollectionChanged event to weither remove or add changed items
                // within the observable collection
                SetupINotifyCollectionChangedEvents(observable, coll);
            }

            // return the result
            return coll;
        }

        // Setup's the observable collection
        private static void SetupINotifyCollectionChangedEvents<T>(INotifyCollectionChanged source, IList<T> target)
        {
            // The lambda captures both collections, and each event is replayed on target in
            // arrival order, so target stays aligned only if nothing else edits it.
            source.CollectionChanged += (s, e) =>
            {
                switch (e.Action)
                {
                    case NotifyCollectionChangedAction.Add:
                        foreach (T o in (e.NewItems))
                            target.Add(o);
                        break;
                    case NotifyCollectionChangedAction.Remove:
                        // Remove takes out the first equal item in target, not the item at
                        // OldStartingIndex.
                        foreach (T o in (e.OldItems))
                            target.Remove(o);
                        break;
                    // Replace writes by position and assumes target indexes match source indexes,
                    // e.g. OldStartingIndex 2 with two items overwrites target[2] and target[3].
                    case NotifyCollectionChangedAction.Replace:
                        for (int i = 0; i < e.OldItems.Count; i++)
                            target[e.OldStartingIndex + i] = (T)e.NewItems[i];
                        break;

                    // Move and Reset rebuild target from the whole source, which must also be an
                    // IEnumerable<T> or the cast throws InvalidCastException.
                    case NotifyCollectionChangedAction.Move:
                    case NotifyCollectionChangedAction.Reset:
                        target.Clear();
                        foreach (T o in (IEnumerable<T>)source)
                            target.Add(o);
                        break;
                }
            };
        }
    }

    #endregion

    public static class XPOExtensions
    {
        public static bool skipChangesOnStartup = false;
        public static Session SessionToUse;
        public static bool IsInReplicationEnviroment;

        public static void SetSkipStatus(bool val)
        {
            SkipChangesOnStartup = val;
        }

        public static bool SkipChangesOnStartup
        {
            get { return skipChangesOnStartup; }
            set { skipChangesOnStartup = value; }
        }

        /// <summary>
        /// Physically deletes the rows in T's mapped table that XPO has marked as deleted (GCRecord
        /// not null); any exception gives false instead of propagating.
        /// </summary>
        public static bool PurgeDeletedRecord<T>(this UnitOfWork session)
        {
            //Find the class info and get the tablename
            var classInfo = session.Dictionary.GetClassInfo(typeof(T));
            var tableName = classInfo.TableName;

            bool result = true;

            try
            {
                session.ExecuteNonQuery(string.Format("delete from {0} where GCRecord is not null", tableName));
            }
            catch(Exception ex)
            {
                result = false;
            }

            return result;
        }

        public static ModificationResult Delete<T>(this Session session, CriteriaOperator criteria = null) where T : IXPObject
        {
            // A null criteria becomes True, so the delete matches every row of T's table.
            if (criteria == null) criteria = CriteriaOperator.Parse("True");
            var cInfo = session.GetClassInfo(typeof(T));
            var context = new BatchWideDataHolder4Modification(session);
            // Counts the matching rows before deleting, and the count is written into every
            // generated statement as RecordsAffected.
            var recordCount = (int)session.Evaluate<T>(CriteriaOperator.Parse("Count()"), criteria);
            ModificationStatement[] statements = DevExpress.Xpo.Generators.DeleteQueryGenerator.GenerateDelete(cInfo, ObjectGeneratorCriteriaSet.GetCommonCriteriaSet(criteria), context).ToArray();
            foreach (ModificationStatement dmlStatement in statements)
            {
                dmlStatement.RecordsAffected = recordCount;
            }
            return session.DataLayer.ModifyData(statements);
        }

       

        /// <summary>
        /// Registers an aliased string member under the given name on tblTeilnehmer's class info in
        /// the default data layer's dictionary.
        /// </summary>
        public static void ExtendTblTeilnehmerObject(string NewPropertyName)
        {
            XPClassInfo partnerClassInfo = XpoDefault.DataLayer.Dictionary.GetClassInfo(typeof(tblTeilnehmer));
            var member = XPAliasedMemberInfoExtender.CreateAliasedMember(partnerClassInfo, NewPropertyName, typeof(string), "");
        }
    }
}
