// Part of the DevExpress XPO stand-in (written from this repo's callers): a view of chosen properties (expressions) of the objects of a class.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DevExpress.Data.Filtering;
using DevExpress.Data.Filtering.Helpers;
using DevExpress.Xpo.Metadata;

namespace DevExpress.Xpo
{
    public class ViewProperty
    {
        public ViewProperty(string name, CriteriaOperator property) { Name = name; Property = property; }
        public string Name { get; set; }
        public CriteriaOperator Property { get; set; }
    }

    public class ViewPropertiesCollection : List<ViewProperty> { }

    /// <summary>One row of an XPView: the values of its properties for one object.</summary>
    public class ViewRecord
    {
        readonly XPView view;
        readonly object[] values;
        internal ViewRecord(XPView view, object[] values) { this.view = view; this.values = values; }
        public object this[int index] => values[index];
        public object this[string name] => values[view.Properties.FindIndex(p => p.Name == name)];
    }

    /// <summary>Rows of the objects of a class that fit Criteria, one value per property (evaluated on the object).</summary>
    public class XPView : IEnumerable
    {
        public XPView(Session session, Type objectType) { Session = session; ObjectClassInfo = session.GetClassInfo(objectType); }
        public XPView(Session session, XPClassInfo objectClassInfo) { Session = session; ObjectClassInfo = objectClassInfo; }

        public Session Session { get; }
        public XPClassInfo ObjectClassInfo { get; }
        public CriteriaOperator Criteria { get; set; }
        public ViewPropertiesCollection Properties { get; } = new ViewPropertiesCollection();

        public ViewProperty AddProperty(CriteriaOperator property)
            => AddProperty(property is OperandProperty op ? op.PropertyName : property?.ToString(), property);
        public ViewProperty AddProperty(string name, CriteriaOperator property)
        {
            var p = new ViewProperty(name, property);
            Properties.Add(p);
            return p;
        }

        public IEnumerator GetEnumerator()
        {
            var desc = ObjectClassInfo.GetEvaluatorContextDescriptor();
            var evaluators = Properties.Select(p => new ExpressionEvaluator(desc, p.Property, Session.CaseSensitive)).ToList();
            return Session.Select(ObjectClassInfo, Criteria)
                .Select(o => new ViewRecord(this, evaluators.Select(e => e.Evaluate(o)).ToArray())).ToList().GetEnumerator();
        }
    }
}
