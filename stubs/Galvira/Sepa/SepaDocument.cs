// Stand-in for Galvira.Sepa (outside SEPA library, served by no registry): SepaDocument, reads and writes a SEPA payment file (ISO 20022 XML).
using System;
using System.Globalization;
using System.IO;
using System.Text;
using System.Xml;

namespace Galvira.Sepa
{
    public class SepaDocument
    {
        private readonly SepaMessageInfo m_aMessageInfo;
        private readonly SepaMessage m_aMessage;

        public SepaDocument(SepaMessageInfo aMessageInfo, SepaMessage aMessage)
        {
            m_aMessageInfo = aMessageInfo;
            m_aMessage = aMessage;
        }

        /// <summary>Reads a pain.001 or pain.008 file. Returns null when the file is no Document of a
        /// known SEPA namespace; throws when its content is wrong.</summary>
        public static SepaDocument NewDocument(string sPath)
        {
            XmlDocument aXml = new XmlDocument();
            aXml.Load(sPath);
            XmlElement aRoot = aXml.DocumentElement;
            SepaMessageInfo aMessageInfo = (aRoot != null && aRoot.LocalName == "Document") ? SepaMessageInfo.Create(aRoot.NamespaceURI) : null;
            if (aMessageInfo == null)
            {
                return null;
            }
            SepaXmlReader aReader = new SepaXmlReader(aXml, aMessageInfo);
            XmlElement aMessageElement = aReader.Element(aRoot, aMessageInfo.MessageTag);
            if (aMessageElement == null)
            {
                throw new FormatException("The document holds no " + aMessageInfo.MessageTag + " element.");
            }
            SepaMessage aMessage = aMessageInfo.NewMessage();
            aMessage.Read(aMessageElement, aReader);
            return new SepaDocument(aMessageInfo, aMessage);
        }

        public SepaMessageType MessageType
        {
            get { return m_aMessage.MessageType; }
        }

        public SepaMessage Message
        {
            get { return m_aMessage; }
        }

        public SepaMessageInfo MessageInfo
        {
            get { return m_aMessageInfo; }
        }

        /// <summary>Writes the document as UTF-8 XML in the message info's namespace; throws when a
        /// required value is missing. The stream stays open.</summary>
        public void WriteDocument(Stream aStream)
        {
            XmlWriterSettings aSettings = new XmlWriterSettings();
            aSettings.Indent = true;
            aSettings.Encoding = new UTF8Encoding(false);
            using (XmlWriter aWriter = XmlWriter.Create(aStream, aSettings))
            {
                aWriter.WriteStartDocument();
                aWriter.WriteStartElement("Document", m_aMessageInfo.XmlNamespace);
                aWriter.WriteStartElement(m_aMessageInfo.MessageTag);
                m_aMessage.Write(aWriter, m_aMessageInfo);
                aWriter.WriteEndElement();
                aWriter.WriteEndElement();
                aWriter.WriteEndDocument();
            }
        }
    }

    /// <summary>Reads elements by their path of local names in the document's namespace.</summary>
    internal sealed class SepaXmlReader
    {
        private readonly XmlNamespaceManager m_aNamespaces;
        internal readonly SepaMessageInfo MessageInfo;

        internal SepaXmlReader(XmlDocument aXml, SepaMessageInfo aMessageInfo)
        {
            m_aNamespaces = new XmlNamespaceManager(aXml.NameTable);
            m_aNamespaces.AddNamespace("s", aMessageInfo.XmlNamespace);
            MessageInfo = aMessageInfo;
        }

        private static string XPath(string sPath)
        {
            return "s:" + sPath.Replace("/", "/s:");
        }

        internal XmlElement Element(XmlNode aNode, string sPath)
        {
            return (XmlElement)aNode.SelectSingleNode(XPath(sPath), m_aNamespaces);
        }

        internal XmlNodeList Elements(XmlNode aNode, string sPath)
        {
            return aNode.SelectNodes(XPath(sPath), m_aNamespaces);
        }

        /// <summary>The text of the element, or null when there is none.</summary>
        internal string Text(XmlNode aNode, string sPath)
        {
            XmlElement aElement = Element(aNode, sPath);
            return aElement == null ? null : aElement.InnerText.Trim();
        }

        internal string Required(XmlNode aNode, string sPath)
        {
            string sText = Text(aNode, sPath);
            if (sText == null)
            {
                throw new FormatException("Element " + sPath + " is missing in " + aNode.LocalName + ".");
            }
            return sText;
        }

        internal DateTime Date(XmlNode aNode, string sPath)
        {
            return DateTime.ParseExact(Required(aNode, sPath), "yyyy-MM-dd", CultureInfo.InvariantCulture);
        }

        internal decimal Amount(XmlNode aNode, string sPath)
        {
            return decimal.Parse(Required(aNode, sPath), NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture);
        }

        internal SepaIBAN IBAN(XmlNode aNode, string sAccountTag)
        {
            return new SepaIBAN(Required(aNode, sAccountTag + "/Id/IBAN"));
        }

        /// <summary>The agent's BIC; an agent given as NOTPROVIDED or missing gives an empty BIC.</summary>
        internal SepaBIC BIC(XmlNode aNode, string sAgentTag)
        {
            return new SepaBIC(Text(aNode, sAgentTag + "/FinInstnId/BIC"));
        }

        /// <summary>A code written as &lt;Tag&gt;&lt;Cd&gt;code&lt;/Cd&gt;&lt;/Tag&gt; or, in the first schemes, as &lt;Tag&gt;code&lt;/Tag&gt;.</summary>
        internal string Code(XmlNode aNode, string sPath)
        {
            XmlElement aElement = Element(aNode, sPath);
            if (aElement == null)
            {
                return null;
            }
            string sCode = Text(aElement, "Cd");
            return sCode ?? aElement.InnerText.Trim();
        }

        internal SepaTriState TriState(XmlNode aNode, string sPath)
        {
            string sText = Text(aNode, sPath);
            if (sText == null)
            {
                return SepaTriState.Default;
            }
            return XmlConvert.ToBoolean(sText) ? SepaTriState.True : SepaTriState.False;
        }

        internal void Party(XmlNode aNode, string sPartyTag, SepaPartyIdentification aParty)
        {
            aParty.Name = Text(aNode, sPartyTag + "/Nm");
            aParty.BankPartyIdentification = Text(aNode, sPartyTag + "/Id/OrgId/BkPtyId") ?? Text(aNode, sPartyTag + "/Id/OrgId/Othr/Id");
        }
    }

    /// <summary>Writes the parts that several elements share.</summary>
    internal static class SepaXmlWriter
    {
        /// <summary>Writes &lt;Tag&gt;&lt;Cd&gt;code&lt;/Cd&gt;&lt;/Tag&gt;, nothing for a null code.</summary>
        internal static void Code(XmlWriter aWriter, string sTag, string sCode)
        {
            if (!String.IsNullOrEmpty(sCode))
            {
                aWriter.WriteStartElement(sTag);
                aWriter.WriteElementString("Cd", sCode);
                aWriter.WriteEndElement();
            }
        }

        internal static void TriState(XmlWriter aWriter, string sTag, SepaTriState nValue)
        {
            if (nValue != SepaTriState.Default)
            {
                aWriter.WriteElementString(sTag, nValue == SepaTriState.True ? "true" : "false");
            }
        }

        internal static string Amount(decimal dAmount)
        {
            return dAmount.ToString("0.00", CultureInfo.InvariantCulture);
        }

        internal static void Amount(XmlWriter aWriter, decimal dAmount)
        {
            aWriter.WriteStartElement("InstdAmt");
            aWriter.WriteAttributeString("Ccy", "EUR");
            aWriter.WriteString(Amount(dAmount));
            aWriter.WriteEndElement();
        }

        internal static void Date(XmlWriter aWriter, string sTag, DateTime aDate)
        {
            aWriter.WriteElementString(sTag, aDate.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture));
        }

        internal static void Party(XmlWriter aWriter, string sTag, SepaPartyIdentification aParty, SepaMessageInfo aMessageInfo)
        {
            if (String.IsNullOrEmpty(aParty.Name))
            {
                throw new InvalidOperationException("The name of " + sTag + " is missing.");
            }
            aWriter.WriteStartElement(sTag);
            aWriter.WriteElementString("Nm", aParty.Name);
            if (!String.IsNullOrEmpty(aParty.BankPartyIdentification))
            {
                aWriter.WriteStartElement("Id");
                aWriter.WriteStartElement("OrgId");
                if (aMessageInfo.IsFirstScheme)
                {
                    aWriter.WriteElementString("BkPtyId", aParty.BankPartyIdentification);
                }
                else
                {
                    aWriter.WriteStartElement("Othr");
                    aWriter.WriteElementString("Id", aParty.BankPartyIdentification);
                    aWriter.WriteEndElement();
                }
                aWriter.WriteEndElement();
                aWriter.WriteEndElement();
            }
            aWriter.WriteEndElement();
        }

        internal static void Account(XmlWriter aWriter, string sTag, SepaIBAN aIBAN)
        {
            if (aIBAN.IsEmpty)
            {
                throw new InvalidOperationException("The IBAN of " + sTag + " is missing.");
            }
            aWriter.WriteStartElement(sTag);
            aWriter.WriteStartElement("Id");
            aWriter.WriteElementString("IBAN", aIBAN.ToString());
            aWriter.WriteEndElement();
            aWriter.WriteEndElement();
        }

        /// <summary>An agent without BIC is left out where it is optional; where it is required the
        /// first schemes need the BIC, the later ones take NOTPROVIDED.</summary>
        internal static void Agent(XmlWriter aWriter, string sTag, SepaBIC aBIC, bool fRequired, SepaMessageInfo aMessageInfo)
        {
            if (aBIC.IsEmpty && !fRequired)
            {
                return;
            }
            if (aBIC.IsEmpty && aMessageInfo.IsFirstScheme)
            {
                throw new InvalidOperationException("The BIC of " + sTag + " is missing.");
            }
            aWriter.WriteStartElement(sTag);
            aWriter.WriteStartElement("FinInstnId");
            if (aBIC.IsEmpty)
            {
                aWriter.WriteStartElement("Othr");
                aWriter.WriteElementString("Id", "NOTPROVIDED");
                aWriter.WriteEndElement();
            }
            else
            {
                aWriter.WriteElementString("BIC", aBIC.ToString());
            }
            aWriter.WriteEndElement();
            aWriter.WriteEndElement();
        }
    }
}
