namespace XML_LIB
{
    using System;
    using System.Xml;

    /// <summary>
    /// Builds and reads the small XML documents that the programs exchange.
    /// </summary>
    public static class XML
    {
        /// <summary>
        /// A new document, with an XML declaration only when a version is given.
        /// </summary>
        public static XmlDocument XML_CreateDocument(String theVersion, String theEncoding)
        {
            XmlDocument document = new XmlDocument();
            if (String.Empty != theVersion)
            {
                document.AppendChild(document.CreateXmlDeclaration(theVersion, theEncoding, null));
            }
            return document;
        }

        /// <summary>
        /// Appends to the parent a child element of that name holding that text.
        /// </summary>
        public static void XML_AddElement(XmlDocument theDocument, XmlElement theParent, String theName, String theValue)
        {
            XmlElement element = theDocument.CreateElement(theName);
            element.InnerText = theValue;
            theParent.AppendChild(element);
        }

        /// <summary>
        /// The text of the first element of that name anywhere in the document; "" when there is
        /// none.
        /// </summary>
        public static String XML_GetDescendantValue(ref XmlDocument theDocument, String theName)
        {
            XmlNodeList elements = theDocument.GetElementsByTagName(theName);
            return (elements.Count > 0) ? elements[0].InnerText : "";
        }
    }
}
