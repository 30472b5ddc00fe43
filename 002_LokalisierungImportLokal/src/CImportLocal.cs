/*
 * Reads localization texts and connection settings from XML files in an "xml" folder beside the
 * executing assembly, using CXMLHandler for file access. Instance() hands out one shared object,
 * and constructing any instance reads settings.xml once into fields that the get_ properties
 * return. The import methods reopen loc_DE.xml on every call, so nothing from that file is cached.
 */
using System;
using System.Xml;
using System.IO;
using System.Reflection;
using System.Collections.Generic;
using Lokalisierung.XMLHandler;

namespace Lokalisierung.ImportLokal
{
    public class CImportLocal
    {
        /// <summary>
        /// Created lazily by Instance(). The public constructor still allows further, separate
        /// instances, each of which rereads the settings.
        /// </summary>
        private static CImportLocal _instance;
        private string _local;
        private string _server;
        private string _type;
        private string _dbName;
        private string _lastUser;
        public CImportLocal() 
        {
            // The bool result is discarded. If reading fails, all settings fields stay null.
            ReadSettings();
        }
        public static CImportLocal Instance()
        {
            if (_instance == null)
            {
                _instance = new CImportLocal();
            }
            return _instance;
        }
        /// <summary>
        /// Importiert Lokalisierungsdaten aus XML
        /// Alle Objekte, die mit Tag angegeben werden, werden importiert
        /// </summary>
        /// <param name="Tag"></param>
        /// <returns>XMLNodeList</returns>
        public XmlNodeList ImportGlobals(string Tag)
        {
            // CodeBase is turned into a Uri so that LocalPath gives a plain file-system path. The
            // file is looked up in the "xml" subfolder of the assembly's directory.
            string path = Path.Combine(
                Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().GetName().CodeBase).LocalPath), "xml");
            CXMLHandler handler = new CXMLHandler(path + "\\loc_DE.xml");
            return handler.ReadList(Tag);
        }
        /// <summary>
        /// Imports all localization data from xml file which are marked with the firstLevelTag
        /// The result is returned as a dictionary which is formated as followed:
        /// {
        ///   sub-tag-name,
        ///   Dictionary&lt;string,object&gt;
        /// }
        /// </summary>
        /// <param name="firstLevelTag"></param>
        /// <returns>Dictionary&lt;string, Dictionary&lt;string,object&gt;&gt;, or null if the tag has no child nodes</returns>
        public Dictionary<string, Dictionary<string, object>> ImportLocaleDataMap(string firstLevelTag)
        {
            string path = Path.Combine(
                Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().GetName().CodeBase).LocalPath), "xml");
            CXMLHandler xmlHandler = new CXMLHandler(path + "\\loc_DE.xml");
            var firstLevelNode = xmlHandler.GetFirstLevelNode(firstLevelTag);
            // A missing tag and a tag with no children both give null, never an empty map.
            if (firstLevelNode == null || firstLevelNode.ChildNodes == null || firstLevelNode.ChildNodes.Count == 0) return null;

            var outputMap = new Dictionary<string, Dictionary<string, object>>(firstLevelNode.ChildNodes.Count);

            foreach (XmlNode childNode in firstLevelNode.ChildNodes)
            {
                // Example: <Menu><File>Datei</File><Edit><Copy>Kopieren</Copy></Edit></Menu> gives
                // {"File": {"Text": "Datei"}, "Edit": {"Copy": "Kopieren"}}. Children with no
                // child nodes, such as empty elements or comments, match neither branch and are
                // skipped.
                if (childNode.ChildNodes.Count == 1 && childNode.FirstChild.NodeType == XmlNodeType.Text)
                {
                    Dictionary<string, object> subLocMap = new Dictionary<string, object>(1);
                    subLocMap.Add("Text", childNode.FirstChild.Value);

                    // Dictionary.Add throws ArgumentException when sibling elements share a name,
                    // which aborts the whole import.
                    outputMap.Add(childNode.Name, subLocMap);
                }
                else if(childNode.ChildNodes.Count>0) // inner childNode.
                {
                    // The map is added before it is filled, so a child whose grandchildren are all
                    // skipped still appears as an empty map.
                    Dictionary<string, object> subLocMap = new Dictionary<string, object>(childNode.ChildNodes.Count);
                    outputMap.Add(childNode.Name, subLocMap);
                    foreach (XmlNode grandChildNode in childNode.ChildNodes)
                    {
                        if (grandChildNode.ChildNodes.Count == 1 && grandChildNode.FirstChild.NodeType == XmlNodeType.Text)
                        {
                            // Only grandchildren that hold a single text node are kept. Deeper
                            // nesting and mixed content are dropped without notice.
                            subLocMap.Add(grandChildNode.Name, grandChildNode.FirstChild.Value);
                        }
                    }
                }
            }

            return outputMap;
        }

        private bool ReadSettings()
        {
           try
           {
               string path = Path.Combine(
                   Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().GetName().CodeBase).LocalPath), "xml");
               CXMLHandler handler = new CXMLHandler(path + "\\settings.xml");
               _local = handler.ReadString("Localization");
               _server = handler.ReadString("Server");
               _type = handler.ReadString("ServerType");
               _dbName = handler.ReadString("DataBase");
               _lastUser = handler.ReadString("LastUser");
               return true;
           }
           catch
           {
               // Any exception, including a missing file or a missing key, ends up here.
               return false;
           }
        }
        private bool WriteUserSettings(string UserName)
        {
            try
            {
                // This path is relative, so it resolves against the process's current directory
                // rather than the assembly folder that ReadSettings uses.
                CXMLHandler handler = new CXMLHandler("xml\\settings.xml");
                handler.WriteString("LastUser", UserName);
                return true;
            }
            catch
            {
                return false;
            }
        }
        public string get_loc
        {
            get { return _local; }
        }
        public string get_server
        {
            get { return _server; }
        }
        public string get_servertype
        {
            get { return _type; }
        }
        public string get_dbName
        {
            get { return _dbName; }
        }
         public string get_lastName
        {
            get { return _lastUser; }
        }
        /// <summary>
        /// Write-only. Any write failure is ignored, and _lastUser is not updated, so get_lastName
        /// keeps returning the value read at construction.
        /// </summary>
        public string set_lastName { set { WriteUserSettings(value); } }
    }
}
