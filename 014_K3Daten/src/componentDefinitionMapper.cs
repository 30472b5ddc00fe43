/*
 * Pairs a tblCMS.components value with a table name string. The constructor assigns both through
 * the public properties, which stay writable afterwards.
 */
using K3Daten;

namespace K3Daten
{
    public class componentDefinitionMapper
    {
        tblCMS.components _Components;
        public tblCMS.components Components
        {
            get { return _Components; }
            set { _Components = value ; }
        }
       

        string _DatabaseTable;
        public string databaseTable
        {
            get { return _DatabaseTable; }
            set { _DatabaseTable = value; }
        }

  
        /// <summary>
        /// The second argument becomes databaseTable unchanged.
        /// </summary>
        public componentDefinitionMapper(tblCMS.components components, string p)
        {
            Components = components;
            databaseTable = p;
        }

    }
}
