/*
 * Persists marketing campaigns through XPO and keeps the campaign's result entries as a JSON text
 * column. SerializeResultSet writes a MarketingFilterResults graph into ResultsSet with Json.NET.
 * GetMarketingCollectionData parses that text into a new object on every access. Changes to the
 * returned object are therefore stored only after it is passed to SerializeResultSet again and the
 * persistent object is saved.
 */
using System;
using System.ComponentModel;

namespace K3Daten
{
    public class MarketingResultCollection : DevExpress.Xpo.XPCustomObject
    {
        private string detailsNote;
        private DateTime endCampaign;
        private DateTime startCampaign;
        private DateTime creationDay;
        private string campaignName;
        private bool _active;
        private string _filterBytes;
        private Guid _idFilter;

        [DevExpress.Xpo.KeyAttribute(true)]
        public Guid IdFilter
        {
            get => _idFilter;
            // SetPropertyValue stores the value and raises XPO's change notification, so the
            // session sees the object as modified.
            set => SetPropertyValue(nameof(IdFilter), ref _idFilter, value);
        }
        public bool Active
        {
            get => _active;
            set => SetPropertyValue(nameof(Active), ref _active, value);
        }

        [DevExpress.Xpo.Size(400)]
        public string CampaignName
        {
            get => campaignName;
            set => SetPropertyValue(nameof(CampaignName), ref campaignName, value);
        }
        public DateTime CreationDay
        {
            get => creationDay;
            set => SetPropertyValue(nameof(CreationDay), ref creationDay, value);
        }

        public DateTime StartCampaign
        {
            get => startCampaign;
            set => SetPropertyValue(nameof(StartCampaign), ref startCampaign, value);
        }
        public DateTime EndCampaign
        {
            get => endCampaign;
            set => SetPropertyValue(nameof(EndCampaign), ref endCampaign, value);
        }


        [DevExpress.Xpo.Size(DevExpress.Xpo.SizeAttribute.Unlimited)]
        public string DetailsNote
        {
            get => detailsNote;
            set => SetPropertyValue(nameof(DetailsNote), ref detailsNote, value);
        }

        /// <summary>
        /// Holds the indented JSON produced by SerializeResultSet; Unlimited size lets the whole
        /// text fit in the column.
        /// </summary>
        [DevExpress.Xpo.Size(DevExpress.Xpo.SizeAttribute.Unlimited)]
        public string ResultsSet
        {
            get => _filterBytes;
            set => SetPropertyValue(nameof(ResultsSet), ref _filterBytes, value);
        }

        public void SerializeResultSet(MarketingFilterResults rightsManagementForCustomers)
        {
            string strJSON = Newtonsoft.Json.JsonConvert.SerializeObject(rightsManagementForCustomers, Newtonsoft.Json.Formatting.Indented);
            ResultsSet = strJSON.ToString();
        }

        /// <summary>
        /// Without stored JSON, it returns a placeholder whose CampaignName is "Bitte definieren"
        /// and whose Data list is empty; nothing is written back to ResultsSet.
        /// </summary>
        public MarketingFilterResults GetMarketingCollectionData
        {
            get
            {
                MarketingFilterResults filter = null;
                if (!string.IsNullOrEmpty(ResultsSet))
                {
                    filter = Newtonsoft.Json.JsonConvert.DeserializeObject<MarketingFilterResults>(ResultsSet);
                }
                else
                {
                    filter = new MarketingFilterResults()
                    {
                        CampaignName = "Bitte definieren"
                    };
                }
                return filter;
            }
        }
        public MarketingResultCollection(DevExpress.Xpo.Session session) : base(session)
        {

        }
        /// <summary>
        /// Uses XPO's default session, so objects created this way belong to that shared session
        /// rather than to one passed in.
        /// </summary>
        public MarketingResultCollection() : base(DevExpress.Xpo.Session.DefaultSession)
        {

        }
    }

    /// <summary>
    /// This Filter Structure is used to store the marketing filter as a JSON Chars in the DB. 
    /// </summary>
    public class MarketingFilterResults : IDisposable
    {
        private string campaignName;
        private BindingList<MarketingFilterResult> data;

        public void Dispose()
        {
            
        }

        public string CampaignName { 
            get => campaignName; 
            set => campaignName = value; 
        }

        public BindingList<MarketingFilterResult> Data {
            get
            {
                // Creates the list on first read, so Data is never null when read, even after null
                // was assigned or when the JSON carried no list.
                if (data == null) data = new BindingList<MarketingFilterResult>();
                return data;
            }
            set => data = value; 
        }
    }

    /// <summary>
    /// One entry of the JSON list: two integer and two string references, serialized by property
    /// name.
    /// </summary>
    [Serializable]
    public class MarketingFilterResult : IDisposable
    {
        private int tNIDSource;
        private int groupTNID;
        private string repGuidSource;
        private string repGuidGroupReference;


        public void Dispose()
        {
            
        }

        public int TNIDSource
        {
            get => tNIDSource;
            set => tNIDSource = value;
        }

        public int GroupTNID
        {
            get => groupTNID;
            set => groupTNID = value;
        }

        public string RepGuidSource
        {
            get => repGuidSource;
            set => repGuidSource = value;
        }
        public string RepGuidGroupReference
        {
            get => repGuidGroupReference;
            set => repGuidGroupReference = value;
        }
    }
}
