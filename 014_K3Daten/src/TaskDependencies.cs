/*
 * Persists one dependency between two tasks, identified by ParentID and DependentId, with a lag
 * value and a DevExpress.XtraGantt DependencyType; each new object gets its Id from
 * streamHelper.getGuid.
 */
using DevExpress.Xpo;
using DevExpress.XtraGantt;
using System;

namespace K3Daten
{
    public class TaskDependencies : DevExpress.Xpo.XPCustomObject
    {


        [Key(true)]
        public Guid Id
        {
            get { return id; }
            set { SetPropertyValue("Id", ref id, value); }
        }
        /// <summary>
        /// Indexed so that lookups of the dependencies of a given parent can use a database index.
        /// </summary>
        [Indexed]
        public Guid ParentID
        {
            get { return parentID; }
            set { SetPropertyValue(nameof(ParentID), ref parentID, value); }
        }
        [Indexed]
        public Guid DependentId
        {
            get { return dependentId; }
            set { SetPropertyValue(nameof(DependentId), ref dependentId, value); }
        }

        /// <summary>
        /// Stored as a double and read as is.
        /// </summary>
        public double LagFieldName
        {
            get { return lagFieldName; }
            set { SetPropertyValue(nameof(LagFieldName), ref lagFieldName, value); }
        }

        public DependencyType Type
        {
            get { return type; }
            set { SetPropertyValue(nameof(Type), ref type, value); }
        }



        double lagFieldName;
        DependencyType type;
        Guid dependentId;
        Guid parentID;
        Guid id;

        public TaskDependencies(Session session) : base(session) { }
        public TaskDependencies() : base(Session.DefaultSession) { }

        public override void AfterConstruction()
        {
            base.AfterConstruction();
            // Overrides the key with a parsed Guid; a non-Guid string from getGuid makes
            // Guid.Parse throw.
            Id = Guid.Parse(streamHelper.getGuid());
        }
    }
}
