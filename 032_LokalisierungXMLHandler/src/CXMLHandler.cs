using System;
using System.Xml;



namespace Lokalisierung.XMLHandler
{
    /// <summary>
    /// XMLHandler-Klasse für das Muster-Projekt
    /// 1. Schritt - im Formular: using Lokalisierung.XMLHandler;
    /// 2. Schritt - im Formular: CXMLHandler oXML = new CXMLHandler("filename"); --> ("config.xml")
    /// 3. Schritt - im Formular: this.xxx.Text = oXML.ReadString("Taggername"); --> (this.lblm2Adresse.Text = oXML.ReadString("Address");)
    /// 4. Schritt - im Formular: oXML.WriteString("TaggerNam","wert"); -> schreibt in Taggername den Wert
    /// Tipp: beim Label muss gesetzt sein AutoSize = True, um den kompletten Text anzeigen zu können !
    /// Bsp: xml Datei
    /// <xml>
    /// <configuration>
    /// <ConnectionStrings>						//--> Tag
    /// <AccessDBV9>...</AccessDBV9>             //--> Element
    /// </ConnectionStrings>
    /// </configuration>
    /// </xml>
    /// </summary>
    public class CXMLHandler
    {
        string _filename = null;
        string _section = null;
        XmlDocument importXml;

        /// <summary>
        /// Konstruktor - p.Pfad angeben
        /// </summary>
        /// <param name="FileName">Pfad für die xml-Datei mit Dateiname - z.B. "config.xml"</param>
        public CXMLHandler(string FileName)
        {
            _filename = FileName;
            importXml = new XmlDocument();
            // Loading happens here, so a missing file or malformed XML makes the constructor
            // throw.
            importXml.Load(_filename);
        }

        /// <summary>
        /// Wert lesen
        /// </summary>
        /// <param name="Tag">Taggername</param>
        /// <returns>gibt den Wert des aktuellen Knotens als string zurück</returns>
        public string ReadString(String Tag)
        {
            XmlNodeList nodeList;
            nodeList = importXml.GetElementsByTagName(Tag);
            // Only the first match and its first child are read. No match or no child node raises
            // an exception. InnerText returns the unescaped text.
            return nodeList[0].ChildNodes[0].InnerText;
        }
        
        /// <summary>
        /// Wert schreiben
        /// </summary>
        /// <param name="Target">Taggername</param>
        /// <param name="Tag">Inhalt</param>
        /// <returns>boolean</returns>
        public bool WriteString(String Target, String Tag)
        {
            try
            {
                XmlNodeList elemList;
                elemList = importXml.GetElementsByTagName(Target);
                // Any failure here or in Save, including a missing element, is caught and reported
                // as false.
                elemList[0].ChildNodes[0].InnerText = Tag;
                // Each successful write rewrites the whole file at the current Filename.
                importXml.Save(_filename);
                return true;
            }
            catch
            {
                return false;
            }
        }
        
        /// <summary>
        /// Einzelne Reihe auslesen
        /// </summary>
        /// <param name="Tag">Knotenname</param>
        public XmlNodeList ReadList(String Tag)
        {
            return importXml.GetElementsByTagName(Tag);
        }

        /// <summary>
        /// Liest den XML Knoten vom Typ <see cref="XmlNode"/> in der ersten Hierarchieebene <paramref name="firstLevelNode"/> Rückgabe <code>null</code> falls <paramref name="firstLevelNode"/> empty ist
        /// </summary>
        public XmlNode GetFirstLevelNode(string firstLevelNode)
        {
            // The path is relative to the document, so it only matches when the root element is
            // LANDERIA. Null or empty input returns null without querying.
            return !string.IsNullOrEmpty(firstLevelNode)
                ? importXml.SelectSingleNode("LANDERIA/" + firstLevelNode)
                : null;
        }
        
        /// <summary>
        /// Pfad der xml-Datei
        /// </summary>
        public String Filename
        {
            get { return _filename; }
            // A new path does not reload the document; it only redirects later saves.
            set { _filename = value; }
        }

        /// <summary>
        /// Tag der xml-Datei
        /// </summary>
        public String Section
        {
            get { return _section; }
            set { _section = value; }
        }

    }
}
