/*
 * Hosts a DevExpress tabbed document manager where each tab is a FilterDetailDefinition that edits
 * one marketing filter. AddNewTab and AddOrSelectExistingTab both go through AddTab. AddTab
 * activates an open tab whose control Tag holds the stored filter's Guid. Otherwise it builds,
 * loads and activates a new tab. It then restores that tab's inner tab selection and expanded
 * sections from strings kept in the storage. RemoveTab takes a tab away again.
 */
using DevExpress.XtraBars.Docking2010;
using DevExpress.XtraBars.Docking2010.Views;
using DevExpress.XtraBars.Docking2010.Views.Tabbed;
using DevExpress.XtraEditors;
using MITETOR.Common;
using K3Daten;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace MITETOR.MarketingTool
{
    [ToolboxItem(true)]
    [DesignTimeVisible(true)]
    public class DocManagerMarketingFilters : XtraUserControl
    {
        private DocumentManager documentManager1;
        private TabbedView tabbedView1;
        /// <summary>
        /// Holds the AllData flag from the most recent add call; within this class it is only
        /// written, never read.
        /// </summary>
        bool AllDataFromBasics = false;
        private IContainer components = null;

        public DocManagerMarketingFilters()
        {
            InitializeComponent();
            this.LocalizeNow();
        }

        /// <summary>
        /// Any exception raised by the view while removing the document is swallowed, so a failed
        /// removal leaves the tabs unchanged without notice.
        /// </summary>
        public void RemoveTab(FilterDetailDefinition filterDetailDefinition)
        {
            try
            {
                documentManager1.View.RemoveDocument(filterDetailDefinition);
            }
            catch { }
        }

        /// <summary>
        /// A null storage makes AddTab always create a fresh tab titled "Neuer Filter" that has no
        /// filter Guid to be found by later lookups.
        /// </summary>
        public void AddNewTab(MarketingFilter.FilterOutputType filterOutputType, bool AllData)
        {
            AllDataFromBasics = AllData;
            AddTab(filterOutputType, null, AllData);
        }

        public void AddOrSelectExistingTab(MarketingFilter.FilterOutputType filterOutputType, MarketingFilterStorage storage, bool AllData)
        {
            AllDataFromBasics = AllData;
            AddTab(filterOutputType, storage, AllData);
        }

        void AddTab(MarketingFilter.FilterOutputType filterOutputType, MarketingFilterStorage storage, bool AllData)
        {
            AllDataFromBasics = AllData;
            // Only saved filters (non-null storage) are looked up among the open tabs; a new
            // filter always gets its own tab.
            bool newStorage = (storage == null);

            // try to find existing document with this filter
            BaseDocument existingFilterDocument = null;
            if (!newStorage)
                existingFilterDocument = documentManager1.View.Documents.FirstOrDefault(d => (d?.Control?.Tag is Guid g) && (g != Guid.Empty) && (g == storage.IdFilter));

            if (existingFilterDocument != null)
            {
                documentManager1.View.ActivateDocument(existingFilterDocument.Control);
            }
            else
            {
                // create new document for new or existing filter
                FilterDetailDefinition filterDetailDefinition = new FilterDetailDefinition { Tag = storage?.IdFilter };
                filterDetailDefinition.LoadData(filterOutputType, storage, AllData);
                filterDetailDefinition.Text = newStorage ? "Neuer Filter" : storage.FilterName;
                // New filters start out active; saved ones take their stored flag.
                filterDetailDefinition.checkEditFilterActive.Checked = (storage != null) ? storage.Active : true;
                filterDetailDefinition.lookUpEditFiltertyp.EditValue = filterOutputType;
                documentManager1.View.AddDocument(filterDetailDefinition);
                documentManager1.View.ActivateDocument(filterDetailDefinition);

                GetTabIndices(storage?.ViewIndexes, out int mainTabIndex, out int courseTabIndex, out int participantsTabIndex, out int dateFiltersTabIndex);
                filterDetailDefinition.SelectTabIndices(mainTabIndex, courseTabIndex, participantsTabIndex, dateFiltersTabIndex);

                GetExpandoStates(storage?.ExpandoStates, out bool coursesExpanded, out bool locationsExpanded, out bool tarifsExpanded, out bool productsExpanded);
                filterDetailDefinition.SetExpandoStates(coursesExpanded, locationsExpanded, tarifsExpanded, productsExpanded);
            }
        }

        private void GetExpandoStates(string expandoStates, out bool coursesExpanded, out bool locationsExpanded, out bool tarifsExpanded, out bool productsExpanded)
        {
            // Expects exactly four '+' or '-' characters for courses, locations, tarifs and
            // products in that order; "+-+-" expands courses and tarifs, and anything else falls
            // back to only courses expanded.
            if (!string.IsNullOrWhiteSpace(expandoStates) && Regex.IsMatch(expandoStates, @"^[+-]{4}$"))
            {
                coursesExpanded = (expandoStates[0] == '+');
                locationsExpanded = (expandoStates[1] == '+');
                tarifsExpanded = (expandoStates[2] == '+');
                productsExpanded = (expandoStates[3] == '+');
            }
            else
            {
                coursesExpanded = true;
                locationsExpanded = false;
                tarifsExpanded = false;
                productsExpanded = false;
            }
        }

        private void GetTabIndices(string viewIndexes, out int mainTabIndex, out int courseTabIndex, out int participantsTabIndex, out int dateFiltersTabIndex)
        {
            Match match;
            // Accepts three or four dash-separated numbers: "2-0-1" gives 2, 0, 1 and a date
            // filter index of 0 (group 5 is empty), "2-0-1-3" gives date filter 3; null or
            // malformed text gives all zeros.
            if (!string.IsNullOrWhiteSpace(viewIndexes) && (match = Regex.Match(viewIndexes, @"^(\d+)-(\d+)-(\d+)(-(\d+))?$")).Success)
            {
                mainTabIndex = int.Parse(match.Groups[1].Value);
                courseTabIndex = int.Parse(match.Groups[2].Value);
                participantsTabIndex = int.Parse(match.Groups[3].Value);
                dateFiltersTabIndex = string.IsNullOrWhiteSpace(match.Groups[5].Value) ? 0 : int.Parse(match.Groups[5].Value);
            }
            else
            {
                mainTabIndex = 0;
                courseTabIndex = 0;
                participantsTabIndex = 0;
                dateFiltersTabIndex = 0;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The single tabbedView1 is both the manager's active view and its only registered view,
        /// and this control hosts it.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.documentManager1 = new DocumentManager(this.components);
            this.tabbedView1 = new TabbedView(this.components);
            ((ISupportInitialize)(this.documentManager1)).BeginInit();
            ((ISupportInitialize)(this.tabbedView1)).BeginInit();
            this.SuspendLayout();
            // 
            // documentManager1
            // 
            this.documentManager1.ContainerControl = this;
            this.documentManager1.View = this.tabbedView1;
            this.documentManager1.ViewCollection.AddRange(new BaseView[] {
            this.tabbedView1});
            // 
            // DocManagerMarketingFilters
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.None;
            this.Name = "DocManagerMarketingFilters";
            this.Size = new Size(917, 614);
            ((ISupportInitialize)(this.documentManager1)).EndInit();
            ((ISupportInitialize)(this.tabbedView1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
