using System.Linq;
using System.Windows.Forms;
using System.Xml;

namespace Bid.Bidder.GUI
{
    public class frmFileSigning : Form
    {
        /// <summary>
        /// Writes the element the reader is on, with its attributes but those in skip, to the
        /// writer; an empty element is closed at once, any other by its end element.
        /// </summary>
        public static void SteXmlWriter(XmlReader reader, XmlWriter writer, string[] skip)
        {
            bool empty = reader.IsEmptyElement;
            writer.WriteStartElement(reader.Prefix, reader.LocalName, reader.NamespaceURI);
            if (reader.MoveToFirstAttribute())
            {
                do
                {
                    if (skip == null || !skip.Contains(reader.Name))
                        writer.WriteAttributeString(reader.Prefix, reader.LocalName, reader.NamespaceURI, reader.Value);
                }
                while (reader.MoveToNextAttribute());
                reader.MoveToElement();
            }
            if (empty)
                writer.WriteEndElement();
        }
    }
}
