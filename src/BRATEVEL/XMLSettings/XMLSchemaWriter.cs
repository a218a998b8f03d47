/*
 * Wraps an XmlWriter to emit an XML Schema document for one target namespace, through helpers that
 * each open or close a fixed group of xs elements. Calls must be paired and ordered.
 * WriteXMLFileSchemaStart comes first because it binds the xs prefix that every later element
 * relies on. Each WriteComplexSequenceElementSchemaStart opens three elements that a matching end
 * call closes, and WriteXMLFileSchemaEnd comes last. The simple element and attribute helpers each
 * write one self-closed element inside whatever is currently open.
 */
using System;
using System.Xml;
using System.IO;

namespace BRATEVEL.XMLSettings
{
    public class XMLSchemaWriter: IDisposable
    {
        /// <summary>
        /// Guards Dispose so the inner writer is disposed at most once.
        /// </summary>
        private bool _disposed = false;

        private const string _schemaNameSpace = "http://www.w3.org/2001/XMLSchema";
        private const string _schemaTypePrefix = "xs";

        private XmlWriter _writer = null;
        /// <summary>
        /// Written both as targetNamespace and as the schema's default namespace, so unprefixed
        /// type names such as FileVersionType resolve to types declared in this schema.
        /// </summary>
        private string _targetNamespace;


        public XMLSchemaWriter(Stream stream, XmlWriterSettings writerSettings, String targetNamespace)
        {
            // writerSettings.CloseOutput decides whether disposing the inner writer also closes
            // the stream.
            _writer = XmlWriter.Create(stream, writerSettings);
            _targetNamespace = targetNamespace;
        }

        public XMLSchemaWriter(String filePath, XmlWriterSettings writerSettings, String targetNamespace)
        {
            // This overload creates or replaces the file at filePath.
            _writer= XmlWriter.Create(filePath, writerSettings);
            _targetNamespace = targetNamespace;
        }

        /// <summary>
        /// With ns null, XmlWriter looks the prefix up among declarations already open, so the xs
        /// prefix must already be declared.
        /// </summary>
        public void WriteStartElement(string prefix, string localName, string ns)
        {
            _writer.WriteStartElement(prefix, localName, ns);
        }

        public void WriteEndElement()
        {
            _writer.WriteEndElement();
        }

        public void WriteAttributeString(string localName, string value)
        {
            _writer.WriteAttributeString(localName, value);
        }

        public void Flush()
        {
            _writer.Flush();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
            

        /// <summary>
        /// Only the inner XmlWriter is released, and only on the disposing path; this class defines
        /// no finalizer, so the false path only sets the flag.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                if (disposing)
                {
                    _writer.Dispose();
                }


                // indicate that the instance has been disposed.
                _disposed = true;
            }
        }

        /// <summary>
        /// Closes the inner writer and flushes pending output without setting _disposed, so a later
        /// Dispose still reaches the inner writer.
        /// </summary>
        public void Close()
        {
            _writer.Close();
        }

        /// <summary>
        /// Declares a string type whose only allowed value is "1.0", as a direct child of the
        /// schema element, so it must be written after WriteXMLFileSchemaStart and outside any
        /// element declaration.
        /// </summary>
        public void WriteXMLSchemaWriteFileVersionType()
        {
            // Global attribute for file version
            //<xs:simpleType name="FileVersionType">
            //    <xs:restriction base="xs:string">
            //        <xs:enumeration value="1.0"/>
            //    </xs:restriction>
            // </xs:simpleType>

            WriteStartElement(_schemaTypePrefix, "simpleType", null);
            WriteAttributeString("name", "FileVersionType");

            WriteStartElement(_schemaTypePrefix, "restriction", null);
            WriteAttributeString("base", _schemaTypePrefix + ":string");

            WriteStartElement(_schemaTypePrefix, "enumeration", null);
            WriteAttributeString("value", "1.0");
            // The three ends close enumeration, restriction and simpleType in turn.
            WriteEndElement();

            WriteEndElement();

            WriteEndElement();
        }

        /// <summary>
        /// Writes one xs:element with a built-in xs type, e.g. ("Port", "integer") gives name Port
        /// and type xs:integer; with no minOccurs the element is required exactly once.
        /// </summary>
        public void WriteSimpleElementSchema(string elementName, string elementType)
        {
            WriteStartElement(_schemaTypePrefix, "element", null);

            WriteAttributeString("name", elementName);
            WriteAttributeString("type", _schemaTypePrefix + ":" + elementType);

            WriteEndElement();
        }

        /// <summary>
        /// Adds minOccurs; a value of 0 makes the element optional.
        /// </summary>
        public void WriteSimpleElementSchema(string elementName, string elementType, int minOccurs)
        {
            WriteStartElement(_schemaTypePrefix, "element", null);

            WriteAttributeString("name", elementName);
            WriteAttributeString("type", _schemaTypePrefix + ":" + elementType);
            WriteAttributeString("minOccurs", XmlConvert.ToString(minOccurs));

            WriteEndElement();
        }

        /// <summary>
        /// maxOccurs is an int here, so this overload cannot express unbounded.
        /// </summary>
        public void WriteSimpleElementSchema(string elementName, string elementType, int minOccurs, int maxOccurs)
        {
            WriteStartElement(_schemaTypePrefix, "element", null);

            WriteAttributeString("name", elementName);
            WriteAttributeString("type", _schemaTypePrefix + ":" + elementType);
            WriteAttributeString("minOccurs", XmlConvert.ToString(minOccurs));
            WriteAttributeString("maxOccurs", XmlConvert.ToString(maxOccurs));

            WriteEndElement();
        }

        /// <summary>
        /// The default is written as true or false through XmlConvert.
        /// </summary>
        public void WriteSimpleElementSchemaDefault(string elementName, string elementType, bool defaultValue)
        {
            WriteStartElement(_schemaTypePrefix, "element", null);

            WriteAttributeString("name", elementName);
            WriteAttributeString("type", _schemaTypePrefix + ":" + elementType);
            WriteAttributeString("default", XmlConvert.ToString(defaultValue));

            WriteEndElement();
        }

        /// <summary>
        /// The attribute must sit inside a complexType after its sequence has closed, which
        /// WriteRootComplexSequenceElementSchemaEnd arranges.
        /// </summary>
        public void WriteXMLSchemaWriteFileVersion()
        {
            //  <xs:attribute name="FileVersion" type="FileVersionType" use="required"/>

            WriteStartElement(_schemaTypePrefix, "attribute", null);

            WriteAttributeString("name", "FileVersion");
            WriteAttributeString("type", "FileVersionType");
            WriteAttributeString("use", "required");

            WriteEndElement();
        }

        /// <summary>
        /// Opens element, complexType and sequence, leaving three elements open for the matching
        /// end call. Attributes arrive as name and value pairs, and the pair count is Length / 2,
        /// so an odd trailing name is ignored; {"minOccurs","0","maxOccurs","unbounded"} writes two
        /// attributes.
        /// </summary>
        public void WriteComplexSequenceElementSchemaStart(string nameAttribute, string[] attributeNameValuePairs)
        {
            WriteStartElement(_schemaTypePrefix, "element", null);
            WriteAttributeString("name", nameAttribute);

            for (int pairsCount = 0; pairsCount < attributeNameValuePairs.Length / 2; pairsCount++)
            {
                WriteAttributeString(attributeNameValuePairs[pairsCount * 2], attributeNameValuePairs[pairsCount * 2 + 1]);
            }

            // The extra attributes must be written before this child starts, because XmlWriter can
            // add attributes only to the start tag that is still open.
            WriteStartElement(_schemaTypePrefix, "complexType", null);

            WriteStartElement(_schemaTypePrefix, "sequence", null);
        }


        public void WriteComplexSequenceElementSchemaStart(string nameAttribute)
        {
            WriteComplexSequenceElementSchemaStart(
                nameAttribute,
                new string[] { }
                );
        }

        public void WriteComplexSequenceElementSchemaStart(string nameAttribute, string Attribute1Name, string Attribute1Value)
        {
            WriteComplexSequenceElementSchemaStart(
                nameAttribute,
                new string[] { Attribute1Name, Attribute1Value }
                );
        }

        public void WriteComplexSequenceElementSchemaStart(string nameAttribute, string Attribute1Name, string Attribute1Value, string Attribute2Name, string Attribute2Value)
        {
            WriteComplexSequenceElementSchemaStart(
                nameAttribute,
                new string[] { Attribute1Name, Attribute1Value,Attribute2Name, Attribute2Value }
                );
        }

        /// <summary>
        /// Closes the root's sequence, adds the FileVersion attribute to the still-open
        /// complexType, then closes complexType and element; the plain end method leaves no place
        /// for the attribute.
        /// </summary>
        public void WriteRootComplexSequenceElementSchemaEnd()
        {
            //  <xs:attribute name="FileVersion" type="FileVersionType" use="required"/>

            WriteEndElement();

            WriteXMLSchemaWriteFileVersion();


            WriteEndElement();

            WriteEndElement();
        }

        /// <summary>
        /// Closes sequence, complexType and element, in that order.
        /// </summary>
        public void WriteComplexSequenceElementSchemaEnd()
        {
            WriteEndElement();
            WriteEndElement();
            WriteEndElement();
        }

        /// <summary>
        /// Opens the xs:schema root and binds the xs prefix to the XML Schema namespace;
        /// elementFormDefault of qualified puts local elements in the target namespace, as the
        /// settings file writes them.
        /// </summary>
        public void WriteXMLFileSchemaStart()
        {
            // Header
            WriteStartElement(_schemaTypePrefix, "schema", _schemaNameSpace);
            WriteAttributeString("attributeFormDefault", "unqualified");
            WriteAttributeString("elementFormDefault", "qualified");
            WriteAttributeString("targetNamespace", _targetNamespace);
            WriteAttributeString("xmlns", _targetNamespace);
        }

        /// <summary>
        /// Ends the innermost open element, which is the schema root only if every earlier start
        /// call has been matched.
        /// </summary>
        public void WriteXMLFileSchemaEnd()
        {
            WriteEndElement();
        }
    }
}
