/*
 * Adds computed, non-persistent members to XPO class metadata at run time. The constructor
 * registers the member with its owner class and attaches a PersistentAliasAttribute holding the
 * criteria expression. GetValue later reads that attribute back, parses the expression and
 * evaluates it against the given object. Writes and modification tracking are ignored because the
 * value is always derived. The extension methods create such a member and can attach further
 * attributes.
 */
using DevExpress.Data.Filtering;
using DevExpress.Data.Filtering.Helpers;
using DevExpress.Xpo;
using DevExpress.Xpo.Helpers;
using DevExpress.Xpo.Metadata;
using System;

namespace DevExpress.Xpo.Metadata {

    public class XPAliasedMemberInfo : XPMemberInfo {
        readonly string propertyName;
        readonly Type propertyType;

        public XPAliasedMemberInfo(XPClassInfo owner, string propertyName, Type propertyType, string expression)
            : base(owner, true) {
            if(propertyName == null) throw new ArgumentNullException("propertyName");
            this.propertyName = propertyName;
            this.propertyType = propertyType;
            Owner.AddMember(this);
            AddAttribute(new PersistentAliasAttribute(expression));
        }
        public override string Name { get { return propertyName; } }
        public override bool IsPublic { get { return true; } }
        public override Type MemberType { get { return propertyType; } }
        protected override bool CanPersist { get { return false; } }
        public override object GetValue(object theObject) {
            // Uses the owning session's case sensitivity when the object has a session, and the
            // XPO default otherwise.
            bool caseSensitive = XpoDefault.DefaultCaseSensitive;
            if(theObject is ISessionProvider) {
                caseSensitive = ((ISessionProvider)theObject).Session.CaseSensitive;
            }
            PersistentAliasAttribute pai = (PersistentAliasAttribute)GetAttributeInfo(typeof(PersistentAliasAttribute));
            // The expression is parsed again on every call, using the owner's evaluator context
            // and the dictionary's custom functions.
            return new ExpressionEvaluator(Owner.GetEvaluatorContextDescriptor(), CriteriaOperator.Parse(pai.AliasExpression), caseSensitive, Owner.Dictionary.CustomFunctionOperators).Evaluate(theObject);
        }
        public override void SetValue(object theObject, object theValue) {
        }
        public override bool GetModified(object theObject) {
            return false;
        }
        public override object GetOldValue(object theObject) {
            // No changes are tracked, so the old value is simply the current computed one.
            return GetValue(theObject);
        }
        public override void ResetModified(object theObject) {
        }
        public override void SetModified(object theObject, object oldValue) {
        }
    }

    public static class XPAliasedMemberInfoExtender {
        public static XPAliasedMemberInfo CreateAliasedMember(this XPClassInfo self, string name, Type type, string expression) {
            return CreateAliasedMember(self, name, type, expression, null);
        }
        /// <summary>
        /// A null attrs array adds nothing beyond the alias attribute.
        /// </summary>
        public static XPAliasedMemberInfo CreateAliasedMember(this XPClassInfo self, string name, Type type, string expression, Attribute[] attrs) {
            XPAliasedMemberInfo ami = new XPAliasedMemberInfo(self, name, type, expression);
            if(attrs != null) {
                foreach(Attribute attr in attrs) {
                    ami.AddAttribute(attr);
                }
            }
            return ami;
        }
    }
}
