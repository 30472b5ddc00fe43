/*
 * Stores one dynamic field definition belonging to a Projects record: its value type, its current
 * value as text, list choices and descriptions in four language columns, and workflow and resolve
 * settings. OnChanged records each edit of a saved object as old and new strings; OnSaved and
 * OnDeleting pass these to UpdateAudit, which writes an Audit row and one ModificationInfo per
 * change. Read-only helpers interpret Value and listItems according to valueType, returning null
 * when the type does not match.
 */
using DevExpress.Xpo;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;

namespace K3Daten
{
    public class tblDynamicFieldsForProjectsMasterSingleConfig : XPCustomObject
    {
        /// <summary>
        /// Edits collected since the last audit; filled by OnChanged and OnDeleting, cleared by
        /// UpdateAudit.
        /// </summary>
        private List<Change> changes = new List<Change>();
        /// <summary>
        /// Reads or writes any mapped member by its name through XPO metadata.
        /// </summary>
        public object this[string propertyName]
        {
            get
            {
                return ClassInfo.GetMember(propertyName).GetValue(this);
            }
            set
            {
                ClassInfo.GetMember(propertyName).SetValue(this, value);
            }
        }

        Projects projectsReference;

        /// <summary>
        /// XPO pairs this reference with the member in Projects that carries the same association
        /// name.
        /// </summary>
        [Association(@"ProjectsDynamicFieldsMasterSingleConfig")]
        public Projects ProjectsReference
        {
            get => projectsReference;
            set => SetPropertyValue<Projects>(nameof(ProjectsReference), ref projectsReference, value);
        }

        /// <summary>
        /// Saves the Audit header only when at least one change is pending, then writes one
        /// ModificationInfo per change.
        /// </summary>
        private void UpdateAudit(Action act)
        {
            Audit audit = new Audit(Session);
            audit.Action = act;
            audit.Date = DateTime.Now;
            audit.AuditedRecord = string.Format("{0}({1})", ClassInfo.FullName,
                Session.GetKeyValue(this));
            audit.AuditedTableName = ClassInfo.TableName;
            audit.AuditedRecordID = Session.GetKeyValue(this).ToString();

            audit.User = string.Format("{0} {1}", Environment.UserName, login_helper.GetUser);
            audit.K3Version = Assembly.GetExecutingAssembly().GetName().Version.ToString();
            if (changes.Count > 0) audit.Save();
            foreach (Change c in changes)
            {
                ModificationInfo mi = new ModificationInfo(Session);
                mi.Audit = audit;
                mi.PropertyName = c.PropertyName;
                mi.OldValue = c.PrevValue;
                mi.NewValue = c.Value;
                mi.OldBytes = c.OldByte;
                mi.NewBytes = c.NewByte;

                mi.Save();
            }
            try
            {
                var t = Session.GetType();
                // Any UnitOfWork session is committed, including for a Delete, so the audit rows
                // and the deletion go to the database together.
                if (t.Name.ToLower().Contains("unitofwork"))
                {
                    UnitOfWork uow = (UnitOfWork)Session;
                    uow.CommitChanges();
                }
            }
            catch
            {

            }
            // Reached even when the commit throws, because the catch above ignores the exception.
            changes.Clear();
        }

        protected override void OnSaved()
        {
            base.OnSaved();
            if (Session.IsNewObject(this)) UpdateAudit(Action.Insert);
            else UpdateAudit(Action.Update);
        }

        /// <summary>
        /// Logs the key value as replaced by &lt;DELETED&gt; and writes the audit immediately; no
        /// replication entry is recorded here.
        /// </summary>
        protected override void OnDeleting()
        {
            base.OnDeleting();
            Change c = new Change();
            c.PropertyName = ClassInfo.KeyProperty.Name;
            c.PrevValue = Session.GetKeyValue(this).ToString();
            c.Value = "<DELETED>";
            changes.Add(c);
            UpdateAudit(Action.Delete);
        }

        /// <summary>
        /// Fired if any property is changed
        /// </summary>
        protected override void OnChanged(string propertyName, object oldValue, object newValue)
        {
            base.OnChanged(propertyName, oldValue, newValue);
            // Here the new-object check comes before the optimistic-lock check, and both run after
            // base.OnChanged.
            if (Session.IsNewObject(this)) return; //Do not log inserts
            if (propertyName.Contains("OptimisticLock")) return; //this causes update on every save

            Change c = new Change();
            c.PropertyName = propertyName;
            // Every property is logged as ToString text, with <NULL> for missing values; no byte
            // comparison is made.
            c.PrevValue = oldValue == null ? "<NULL>" : oldValue.ToString();
            c.Value = newValue == null ? "<NULL>" : newValue.ToString();
            changes.Add(c);

        }

        #region Properties
        public bool ClosedCase
        {
            get { return closedCase; }
            set { SetPropertyValue(nameof(ClosedCase), ref closedCase, value); }
        }
        public decimal FullFillmentInPercentage
        {
            get { return fullFillmentInPercentage; }
            set { SetPropertyValue(nameof(FullFillmentInPercentage), ref fullFillmentInPercentage, value); }
        }
        public DateTime DoneOn
        {
            get { return doneOn; }
            set { SetPropertyValue(nameof(DoneOn), ref doneOn, value); }
        }
        [Size(400)]
        public string DoneBy
        {
            get { return doneBy; }
            set { SetPropertyValue(nameof(DoneBy), ref doneBy, value); }
        }

        [Size(500)]
        public string Description
        {
            get { return description; }
            set { SetPropertyValue(nameof(Description), ref description, value); }
        }

        [Size(500)]
        public string DescriptionEN
        {
            get { return descriptionEN; }
            set { SetPropertyValue(nameof(DescriptionEN), ref descriptionEN, value); }
        }

        [Size(500)]
        public string DescriptionIT
        {
            get { return descriptionIT; }
            set { SetPropertyValue(nameof(DescriptionIT), ref descriptionIT, value); }
        }
        [Size(500)]
        public string DescriptionFR
        {
            get { return descriptionFR; }
            set { SetPropertyValue(nameof(DescriptionFR), ref descriptionFR, value); }
        }
        public CustomDataExtensions.datatypes valueType
        {
            get { return _valueType; }
            set { SetPropertyValue(nameof(valueType), ref _valueType, value); }
        }

        /// <summary>
        /// Size(-1) maps to an unlimited text column; for list fields it holds the selected items
        /// in the same format as listItems.
        /// </summary>
        [Size(-1)]
        public string Value
        {
            get { return _value; }
            set { SetPropertyValue(nameof(Value), ref _value, value); }
        }
        public bool isRequired
        {
            get { return _isRequired; }
            set { SetPropertyValue(nameof(isRequired), ref _isRequired, value); }
        }
        public bool isMutliSelectable
        {
            get { return _isMutliSelectable; }
            set { SetPropertyValue(nameof(isMutliSelectable), ref _isMutliSelectable, value); }
        }
        [Size(800)]
        public string listItems
        {
            get { return _listItems; }
            set { SetPropertyValue(nameof(listItems), ref _listItems, value); }
        }
        [Size(800)]
        public string listItemsEN
        {
            get { return _listItemsEN; }
            set { SetPropertyValue(nameof(listItemsEN), ref _listItemsEN, value); }
        }
        [Size(800)]
        public string listItemsFR
        {
            get { return _listItemsFR; }
            set { SetPropertyValue(nameof(listItemsFR), ref _listItemsFR, value); }
        }
        [Size(800)]
        public string listItemsIT
        {
            get { return _listItemsIT; }
            set { SetPropertyValue(nameof(listItemsIT), ref _listItemsIT, value); }
        }



        /// <summary>
        /// These four start as empty strings instead of null, so new records store empty list text.
        /// </summary>
        string _listItems = string.Empty;
        string _listItemsEN = string.Empty;
        string _listItemsFR = string.Empty;
        string _listItemsIT = string.Empty;


        /// <summary>
        /// Liefert die vorhandenen Werte
        /// </summary>
        public List<string> getListValues
        {
            get
            {
                List<string> ret = null;
                if (valueType == CustomDataExtensions.datatypes.list)
                {
                    ret = new List<string>();
                    ret.AddRange(Helpers.convertToList(listItems));
                }

                return ret;
            }
        }

        /// <summary>
        /// Liefert die ausgewählten Werte
        /// </summary>
        public List<string> getSelectedListValues
        {
            get
            {
                List<string> ret = null;
                if (valueType == CustomDataExtensions.datatypes.list)
                {
                    if ( !string.IsNullOrEmpty(Value) )
                    {
                        ret = new List<string>();
                        ret.AddRange(Helpers.convertToList(Value));
                    }
                }

                return ret;
            }
        }

        /// <summary>
        /// Gibt den gewichteten Wert zurück
        /// </summary>
        public decimal? getWeightedValue
        {
            get
            {
                decimal? ret = null;
                if (valueType == CustomDataExtensions.datatypes.rating)
                {
                    int iValue = 0;
                    int iListValues = 0;
                    var bValue = int.TryParse(Value, out iValue);
                    var bListValues = int.TryParse(listItems, out iListValues);

                    if (bValue && bListValues)
                        ret = Convert.ToDecimal(iValue) / Convert.ToDecimal(iListValues);
                }

                return ret;
            }

        }

        [Key(true)]
        public Guid ID
        {
            get { return iD; }
            set { SetPropertyValue(nameof(ID), ref iD, value); }
        }

        public CustomDataExtensionsWithWorkflow.methodCallsOnSave WorkflowGeneratorOnSaveForToDoList
        {
            get { return _WorkflowGeneratorOnSaveForToDoList; }
            set { SetPropertyValue(nameof(WorkflowGeneratorOnSaveForToDoList), ref _WorkflowGeneratorOnSaveForToDoList, value); }
        }

        public bool IsResolveState
        {
            get { return isResolveState; }
            set { SetPropertyValue(nameof(IsResolveState), ref isResolveState, value); }
        }
        [Size(800)]
        public string ResolvedTerm
        {
            get { return resolvedTerm; }
            set { SetPropertyValue(nameof(ResolvedTerm), ref resolvedTerm, value); }
        }
        [Size(800)]
        public string WorkInProgressTerm
        {
            get { return workInProgressTerm; }
            set { SetPropertyValue(nameof(WorkInProgressTerm), ref workInProgressTerm, value); }
        }

        #endregion

        bool closedCase;
        decimal fullFillmentInPercentage;
        DateTime doneOn;
        string doneBy;
        string description;
        string descriptionEN;
        string descriptionIT;
        string descriptionFR;
        CustomDataExtensions.datatypes _valueType;
        string _value;
        bool _isRequired;
        bool _isMutliSelectable;
        Guid iD;

        CustomDataExtensionsWithWorkflow.methodCallsOnSave _WorkflowGeneratorOnSaveForToDoList;
        string resolvedTerm;
        bool isResolveState;
        string workInProgressTerm;
        public tblDynamicFieldsForProjectsMasterSingleConfig(Session session) : base(session) { }
        public tblDynamicFieldsForProjectsMasterSingleConfig() : base(Session.DefaultSession) { }

        public override void AfterConstruction()
        {
            base.AfterConstruction();
            // Each new object gets a Guid parsed from streamHelper.getGuid; a string that is not a
            // Guid makes Guid.Parse throw.
            ID = Guid.Parse(streamHelper.getGuid());
        }

        /// <summary>
        /// Holds one property edit; only the string fields are filled in this class.
        /// </summary>
        struct Change
        {
            public string PropertyName;
            public string PrevValue;
            public string Value;
            //For Objects like XtraImage
            public byte[] OldByte;
            public byte[] NewByte;
        }
    }
}
