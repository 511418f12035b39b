// Stand-in for the XMLParse plug-in (XML.parseAsXML and XMLTag): a small tag tree read and written
// through System.Xml.Linq.
using System.Collections.Generic;
using System.Xml.Linq;

namespace XMLParse
{
    public class XML
    {
        /// <summary>
        /// The root tag of the XML text, with its child tags.
        /// </summary>
        public static XMLTag parseAsXML(string text)
        {
            return XMLTag.FromElement(XElement.Parse(text));
        }
    }

    /// <summary>
    /// A tag with a name, a text content and child tags.
    /// </summary>
    public class XMLTag
    {
        public string name;
        public string content;
        private List<XMLTag> m_Children = new List<XMLTag>();

        public XMLTag(string name)
        {
            this.name = name;
        }

        public XMLTag(string name, string content)
        {
            this.name = name;
            this.content = content;
        }

        public void insert(XMLTag tag)
        {
            m_Children.Add(tag);
        }

        /// <summary>
        /// The first child tag of that name, or null.
        /// </summary>
        public XMLTag inside(string tagName)
        {
            return m_Children.Find(t => t.name == tagName);
        }

        /// <summary>
        /// Every child tag of that name, in order.
        /// </summary>
        public List<XMLTag> allInside(string tagName)
        {
            return m_Children.FindAll(t => t.name == tagName);
        }

        public override string ToString()
        {
            return ToElement().ToString();
        }

        private XElement ToElement()
        {
            XElement element = new XElement(name, content ?? "");
            foreach (XMLTag child in m_Children)
            {
                element.Add(child.ToElement());
            }
            return element;
        }

        internal static XMLTag FromElement(XElement element)
        {
            XMLTag tag = new XMLTag(element.Name.LocalName);
            tag.content = element.HasElements ? "" : element.Value;
            foreach (XElement child in element.Elements())
            {
                tag.insert(FromElement(child));
            }
            return tag;
        }
    }
}
