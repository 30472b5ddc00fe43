using System.Xml;

namespace K3Daten
{
    public class NamespaceIgnorantXmlTextReader: XmlTextReader
    {
        public NamespaceIgnorantXmlTextReader(System.IO.TextReader reader) : base(reader) { }

        /// <summary>
        /// Overwrites the namespace functionality to ignore the defined namespaces
        /// </summary>
        public override string NamespaceURI
        {
            get { return ""; }
        }
    }
}
