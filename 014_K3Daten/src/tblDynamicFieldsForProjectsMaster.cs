/*
 * Stores, through DevExpress XPO, the definition of one project-bound dynamic field: a label in
 * four language variants, a value type, required and multi-select flags, list-item text per
 * language, a save-time workflow setting and two status terms. Each setter goes through
 * SetPropertyValue, so the owning session records the change until it is committed. A new object
 * receives its Guid key in AfterConstruction, and a stored row keeps the ID it already has.
 */
using System;
using DevExpress.Xpo;

namespace K3Daten
{
    /// <summary>
    /// Definition eines dynamischen Feldes eines Projekts; sie wird in die Einträge des Projekts kopiert.
    /// </summary>
    public class tblDynamicFieldsForProjectsMaster : XPCustomObject
    {
        /// <summary>
        /// Binds the object to the caller's session. XPO refuses references between objects of
        /// different sessions, so the owning Projects must come from this same session.
        /// </summary>
        public tblDynamicFieldsForProjectsMaster(Session session) : base(session) { }
        /// <summary>
        /// Falls back to the shared Session.DefaultSession. An object created this way cannot
        /// reference a Projects object loaded in another session.
        /// </summary>
        public tblDynamicFieldsForProjectsMaster() : base(Session.DefaultSession) { }

        /// <summary>
        /// XPO calls this only for newly created objects, not when a stored row is loaded. A key is
        /// therefore drawn once per new definition.
        /// </summary>
        public override void AfterConstruction()
        {
            base.AfterConstruction();
            // Guid.Parse throws a FormatException if streamHelper.getGuid returns text that is not
            // a Guid, and the exception propagates out of construction.
            ID = Guid.Parse(streamHelper.getGuid());
        }

        private Guid fID;
        /// <summary>
        /// Key(true) marks ID as the primary key. Because AfterConstruction already fills it, a new
        /// object carries its key before the first commit.
        /// </summary>
        [Key(true)]
        public Guid ID
        {
            get { return fID; }
            set { SetPropertyValue<Guid>(nameof(ID), ref fID, value); }
        }

        private Projects fProjectsReference;
        /// <summary>
        /// XPO pairs the two ends of a relationship by this association name, so renaming it on one
        /// side only breaks the link to Projects.
        /// </summary>
        [Association("ProjectsDynamicFieldsMaster")]
        public Projects ProjectsReference
        {
            get { return fProjectsReference; }
            set { SetPropertyValue<Projects>(nameof(ProjectsReference), ref fProjectsReference, value); }
        }

        private string fDescription;
        /// <summary>
        /// Size(500) sets the column length; the EN, FR and IT variants below use the same width.
        /// </summary>
        [Size(500)]
        public string Description
        {
            get { return fDescription; }
            set { SetPropertyValue<string>(nameof(Description), ref fDescription, value); }
        }

        private string fDescriptionEN;
        [Size(500)]
        public string DescriptionEN
        {
            get { return fDescriptionEN; }
            set { SetPropertyValue<string>(nameof(DescriptionEN), ref fDescriptionEN, value); }
        }

        private string fDescriptionFR;
        [Size(500)]
        public string DescriptionFR
        {
            get { return fDescriptionFR; }
            set { SetPropertyValue<string>(nameof(DescriptionFR), ref fDescriptionFR, value); }
        }

        private string fDescriptionIT;
        [Size(500)]
        public string DescriptionIT
        {
            get { return fDescriptionIT; }
            set { SetPropertyValue<string>(nameof(DescriptionIT), ref fDescriptionIT, value); }
        }

        /// <summary>
        /// This class does not check the value type against isMutliSelectable or the list-item
        /// texts.
        /// </summary>
        private CustomDataExtensions.datatypes fvalueType;
        public CustomDataExtensions.datatypes valueType
        {
            get { return fvalueType; }
            set { SetPropertyValue<CustomDataExtensions.datatypes>(nameof(valueType), ref fvalueType, value); }
        }

        private bool fisRequired;
        public bool isRequired
        {
            get { return fisRequired; }
            set { SetPropertyValue<bool>(nameof(isRequired), ref fisRequired, value); }
        }

        private bool fisMutliSelectable;
        public bool isMutliSelectable
        {
            get { return fisMutliSelectable; }
            set { SetPropertyValue<bool>(nameof(isMutliSelectable), ref fisMutliSelectable, value); }
        }

        private string flistItems;
        /// <summary>
        /// The list-item columns are 800 characters wide, wider than the descriptions, and there is
        /// one per language like the descriptions.
        /// </summary>
        [Size(800)]
        public string listItems
        {
            get { return flistItems; }
            set { SetPropertyValue<string>(nameof(listItems), ref flistItems, value); }
        }

        private string flistItemsEN;
        [Size(800)]
        public string listItemsEN
        {
            get { return flistItemsEN; }
            set { SetPropertyValue<string>(nameof(listItemsEN), ref flistItemsEN, value); }
        }

        private string flistItemsFR;
        [Size(800)]
        public string listItemsFR
        {
            get { return flistItemsFR; }
            set { SetPropertyValue<string>(nameof(listItemsFR), ref flistItemsFR, value); }
        }

        private string flistItemsIT;
        [Size(800)]
        public string listItemsIT
        {
            get { return flistItemsIT; }
            set { SetPropertyValue<string>(nameof(listItemsIT), ref flistItemsIT, value); }
        }

        private CustomDataExtensionsWithWorkflow.methodCallsOnSave fWorkflowGeneratorOnSaveForToDoList;
        public CustomDataExtensionsWithWorkflow.methodCallsOnSave WorkflowGeneratorOnSaveForToDoList
        {
            get { return fWorkflowGeneratorOnSaveForToDoList; }
            set { SetPropertyValue<CustomDataExtensionsWithWorkflow.methodCallsOnSave>(nameof(WorkflowGeneratorOnSaveForToDoList), ref fWorkflowGeneratorOnSaveForToDoList, value); }
        }

        private string fResolvedTerm;
        /// <summary>
        /// ResolvedTerm and WorkInProgressTerm are single 800-character texts, without the language
        /// variants the descriptions and list items have.
        /// </summary>
        [Size(800)]
        public string ResolvedTerm
        {
            get { return fResolvedTerm; }
            set { SetPropertyValue<string>(nameof(ResolvedTerm), ref fResolvedTerm, value); }
        }

        private string fWorkInProgressTerm;
        [Size(800)]
        public string WorkInProgressTerm
        {
            get { return fWorkInProgressTerm; }
            set { SetPropertyValue<string>(nameof(WorkInProgressTerm), ref fWorkInProgressTerm, value); }
        }
    }
}
