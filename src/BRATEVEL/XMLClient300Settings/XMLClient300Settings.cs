/*
 * Saves and loads the client's user settings, network settings and list of previously used hosts
 * as one XML file in a given folder. Write emits a root element with a FileVersion attribute and
 * three child sections. Read checks the root name, namespace and version of an existing file, then
 * reloads it while validating against a schema the Generate methods build in memory through
 * XMLSchemaWriter, so the writing methods and the schema methods must list the same elements in
 * the same order. On both save and load, password hashes pass through a repeating-key XOR with the
 * key given to the constructor.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Schema;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

using BRATEVEL.BTD.Common;

namespace BRATEVEL.XMLClient300Settings
{
    class XMLClient300Settings
    {
        /// <summary>
        /// Set once by the static constructor from the application's product name, so every
        /// instance reads and writes the same file name, e.g. a product named X gives "X
        /// Settings.xml".
        /// </summary>
        static public string Client300XMLFileName { get; private set; }
        /// <summary>
        /// Holds the folder only; XMLFilePath joins it with the shared file name on every read and
        /// write.
        /// </summary>
        private string _xMLFileFolderPath;

        /// <summary>
        /// Target namespace of both the written file and the generated schema;
        /// ReadSettingsXMLFileVersion rejects a root element in any other namespace.
        /// </summary>
        private const String bratevelNamespace = "http://www.bratevel.example/LWClient300Settings";
        /// <summary>
        /// Local name of the root element, shared by Write, the version check and the schema.
        /// </summary>
        private const String rootNodeName = "LWClient300Settings";

        /// <summary>
        /// Key for the XOR applied to password hashes; if it is null or empty, hashes go through a
        /// Base64 round trip only.
        /// </summary>
        private byte[] _keyBytes;

        static XMLClient300Settings()
        {
            Client300XMLFileName = Application.ProductName + " Settings.xml";
        }

        /// <summary>
        /// Keeps the folder and a reference to the key array; nothing is read or written until
        /// Write or Read is called.
        /// </summary>
        public XMLClient300Settings(string xMLFileFolderPath, byte[] keyBytes)
        {
            _xMLFileFolderPath = xMLFileFolderPath;
            _keyBytes = keyBytes;
        }

        /// <summary>
        /// Static so callers can locate the file for a folder without creating an instance.
        /// </summary>
        static public string XMLFilePath(string xMLFileFolderPath)
        {
            return Path.Combine(xMLFileFolderPath, Client300XMLFileName);
        }

        public void Write(Client300UserSettings client300UserSettings, ClientNetworkSettings networkSettings, List<GoodHost> previousHosts)
        {
            // Must equal the only value allowed by the schema's FileVersionType enumeration, or a
            // file written here fails validation on the next Read.
            string version = "1.0";
            string filePath = XMLFilePath(_xMLFileFolderPath);

            var settings = new XmlWriterSettings {Indent = true, IndentChars = "  "};

            // Creating the writer over a path replaces any existing file, and disposing it flushes
            // the document to disk.
            using (XmlWriter writer = XmlWriter.Create(filePath, settings))
            {
                writer.WriteStartElement(rootNodeName,bratevelNamespace);
                writer.WriteAttributeString("FileVersion", version);
                // Declares the same namespace as the default, so child elements written below with
                // no namespace stay in it, as the schema's elementFormDefault of qualified
                // expects.
                writer.WriteAttributeString("xmlns", bratevelNamespace);

                // The three sections go out in the order the generated schema's root sequence
                // declares them; reordering them here without changing the schema breaks
                // validation on Read.
                WriteUserSettings(writer, client300UserSettings);

                WriteNetworkParams(writer, networkSettings);

                WritePreviousHosts(writer, previousHosts);

                writer.WriteEndElement();
            }
        }

        public void WriteUserSettings(XmlWriter writer, Client300UserSettings userSettings)
        {
            writer.WriteStartElement("UserSettings");

            writer.WriteElementString("AutoAdministratorEnabled", XmlConvert.ToString(userSettings.AutoAdministratorEnabled));
            // The stored hash is Base64-decoded, masked and re-encoded, so it must be valid Base64
            // or Convert.FromBase64String throws partway through the write.
            writer.WriteElementString("AdminPasswordHash", LocalHashEncrypt(userSettings.AdminPasswordHash));

            writer.WriteElementString("Language", userSettings.Language);

            writer.WriteElementString("LocalCautionEnabled", XmlConvert.ToString(userSettings.LocalCautionEnabled));
            writer.WriteElementString("LocalCautionSoundIndex", XmlConvert.ToString(userSettings.LocalCautionSoundIndex));
            writer.WriteElementString("LocalCautionSnoozeTime", XmlConvert.ToString(userSettings.LocalCautionSnoozeTime));

            writer.WriteElementString("LocalWarningEnabled", XmlConvert.ToString(userSettings.LocalWarningEnabled));
            writer.WriteElementString("LocalWarningSoundIndex", XmlConvert.ToString(userSettings.LocalWarningSoundIndex));
            writer.WriteElementString("LocalWarningSnoozeTime", XmlConvert.ToString(userSettings.LocalWarningSnoozeTime));

            writer.WriteElementString("LocalAlertEnabled", XmlConvert.ToString(userSettings.LocalAlertEnabled));
            writer.WriteElementString("LocalAlertSoundIndex", XmlConvert.ToString(userSettings.LocalAlertSoundIndex));
            writer.WriteElementString("LocalAlertSnoozeTime", XmlConvert.ToString(userSettings.LocalAlertSnoozeTime));

            writer.WriteElementString("JumpToFrontEnabled", XmlConvert.ToString(userSettings.JumpToFrontEnabled));
            writer.WriteElementString("FlashDisplayTime", XmlConvert.ToString(userSettings.FlashDisplayTime));

            writer.WriteElementString("DistanceUnitIndex", XmlConvert.ToString(userSettings.DistanceUnitIndex));

            writer.WriteElementString("AutoStartEnabled", XmlConvert.ToString(userSettings.AutoStartEnabled));
            writer.WriteElementString("AutoStartMinimised", XmlConvert.ToString(userSettings.AutoStartMinimised));

            // These last four elements are optional in the schema (minOccurs 0), but they are
            // always written here.
            writer.WriteElementString("DownloadMaps", XmlConvert.ToString(userSettings.DownloadMaps));
            writer.WriteElementString("MapLanguageCode", userSettings.MapLanguageCode);
            writer.WriteElementString("MapType", userSettings.MapType);

            writer.WriteElementString("ActivationCode", userSettings.ActivationCode);

            writer.WriteEndElement();
        }

        public void WriteNetworkParams(XmlWriter writer, ClientNetworkSettings networkSettings)
        {
            // Element order matches GenerateXMLSchemaWriteNetworkParams; the settings object's
            // fields are read directly.
            writer.WriteStartElement("Network");

            writer.WriteElementString("BroadcastPort", XmlConvert.ToString(networkSettings._broadcastPort));
            writer.WriteElementString("ConnectionPort", XmlConvert.ToString(networkSettings._connectionPort));

            writer.WriteElementString("SpecifyServerAddress", XmlConvert.ToString(networkSettings._specifyServerAddress));
            writer.WriteElementString("SpecifiedServerAddress", networkSettings._specifiedServerAddress);

            writer.WriteElementString("NetworkUserName", networkSettings._networkUserName);
            // Masked with the same key as the admin hash.
            writer.WriteElementString("NetworkPasswordHash", LocalHashEncrypt(networkSettings._networkPasswordHash));

            writer.WriteEndElement();

        }

        /// <summary>
        /// Writes one Host element per list entry, in list order; an empty list still writes an
        /// empty PreviousHosts element, which the schema allows because Host has minOccurs 0.
        /// </summary>
        private void WritePreviousHosts(XmlWriter writer, List<GoodHost> previousHosts)
        {
            writer.WriteStartElement("PreviousHosts");

            foreach (GoodHost host in previousHosts)
            {
                writer.WriteStartElement("Host");

                writer.WriteElementString("Name", host.Name);

                writer.WriteElementString("BroadcastPort", XmlConvert.ToString(host.BroadcastPort));
                writer.WriteElementString("ConnectionPort", XmlConvert.ToString(host.ConnectionPort));

                writer.WriteElementString("SpecifyServerAddress", XmlConvert.ToString(host.SpecifyServerAddress));
                writer.WriteElementString("SpecifiedServerAddress", host.SpecifiedServerAddress);

                writer.WriteElementString("UserName", host.UserName);
                // Every host uses the same key as the main settings, so loading with a different
                // key yields different hash values rather than an error.
                writer.WriteElementString("PasswordHash", LocalHashEncrypt(host.PasswordHash));

                writer.WriteEndElement();

            }

            writer.WriteEndElement();

    }

        /// <summary>
        /// Fills the passed settings from the file. If the file is absent, it writes the passed
        /// values out as a new file and reports this through xMLFileMissing. Hosts read from the
        /// file are appended to previousHosts, and entries already in the list are kept.
        /// </summary>
        public void Read(ref Client300UserSettings userSettings, ref ClientNetworkSettings networkSettings, List<GoodHost> previousHosts,out bool xMLFileMissing)
        {
            string filePath = XMLFilePath(_xMLFileFolderPath);

            if (!File.Exists(filePath))
            {
                // The caller's current values become the file's contents; nothing is loaded, so
                // the ref arguments come back unchanged.
                Write(userSettings,networkSettings,previousHosts);
                xMLFileMissing = true;
                return;
            }

            xMLFileMissing = false;

            double version;
            // The version is read first without schema validation, so an unknown version gives a
            // FileVersion error instead of a schema failure.
            if (!double.TryParse(ReadSettingsXMLFileVersion(filePath), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out version))
            {
                throw new ArgumentException("Client300 settings invalid value", "FileVersion");
            }
            else
            {
                // Truncation lets any parsed value from 1 up to below 2 pass here, e.g. "1.5"
                // gives 1, and schema validation then accepts only "1.0"; "2.0" is rejected right
                // here.
                if ((int)version == 1)
                {
                    ReadSettingsXMLVersion1(filePath, ref userSettings, ref networkSettings, ref previousHosts);
                }
                else
                {
                    throw new ArgumentException("Client300 settings invalid value", "FileVersion");
                }
            }
        }

        /// <summary>
        /// Loads the whole document without validation and returns the root's FileVersion attribute
        /// text after checking the root's name and namespace; a mismatch or a missing attribute
        /// throws ArgumentException.
        /// </summary>
        public string ReadSettingsXMLFileVersion(string filePath)
        {
            XmlDocument settingsDocument = new XmlDocument();

            using (XmlReader reader = XmlReader.Create(filePath))
            {
                settingsDocument.Load(reader);
            }


            // Name includes any prefix, so a root written with a prefix fails here even if it is
            // in the right namespace.
            if (settingsDocument.DocumentElement.Name != rootNodeName)
            {
                throw new ArgumentException("Client300 settings wrong root node name", rootNodeName);
            }

            if (settingsDocument.DocumentElement.NamespaceURI != bratevelNamespace)
            {
                throw new ArgumentException("Client300 settings invalid value", "LWClient300Settings Name Space");
            }

            XmlAttribute fileVersionAttribute =settingsDocument.DocumentElement.GetAttributeNode("FileVersion");
            if (fileVersionAttribute == null)
            {
                throw new ArgumentException("Client300 settings invalid value", "FileVersion");
            }
            return fileVersionAttribute.InnerText;
        }

        public void ReadSettingsXMLVersion1(string filePath, ref Client300UserSettings userSettings, ref ClientNetworkSettings networkSettings, ref List<GoodHost> previousHosts)
        {
            // Validation settings are built on every call, including a schema regenerated from
            // code, so validation always follows the current Generate methods.
            XmlReaderSettings settings = new XmlReaderSettings();

            System.Xml.Schema.XmlSchema schema;
            try
            {
                schema = GetSchema();
            }
            catch(Exception e)
            {
                // Wraps any failure while building the schema so callers see it as a settings load
                // error, with the cause kept as the inner exception.
                throw new Exception("Error getting settings schema:", e);
            }

            settings.Schemas.Add(schema);

            // Any warning or error raised while the reader validates ends the load with an
            // exception thrown from this handler.
            settings.ValidationEventHandler += new ValidationEventHandler(Settings_ValidationEventHandler);
            // Without this flag, warnings are not reported, so the handler's warning branch could
            // not run.
            settings.ValidationFlags |= XmlSchemaValidationFlags.ReportValidationWarnings;
            settings.ValidationType = ValidationType.Schema;

            XmlDocument settingsDocument = new XmlDocument();

            // Validation runs while the document loads, so on failure the exception leaves every
            // ref argument untouched.
            using (XmlReader reader = XmlReader.Create(filePath, settings))
            {
                settingsDocument.Load(reader);
            }

            // The indexers return the first child element with each name; the schema requires
            // UserSettings, Network and PreviousHosts once each, so all three exist after
            // validation.
            XmlNode root = settingsDocument.DocumentElement;

            ReadUserSettingsXMLVersion1(root["UserSettings"],ref userSettings);
            ReadNetworkParamsXMLVersion1(root["Network"], ref networkSettings);
            ReadPreviousHostsXMLVersion1(root["PreviousHosts"], ref previousHosts);
        }

        /// <summary>
        /// Either severity throws, which aborts XmlDocument.Load in ReadSettingsXMLVersion1.
        /// </summary>
        private void Settings_ValidationEventHandler(object sender, ValidationEventArgs e)
        {
            if (e.Severity == XmlSeverityType.Warning)
                throw new ArgumentException("XML Validation Critical error: " + e.Message);
            else if (e.Severity == XmlSeverityType.Error)
                throw new ArgumentException("XML Validation Critical error: " + e.Message);
        }

        /// <summary>
        /// Copies each element's text into userSettings with XmlConvert, so booleans accept true,
        /// false, 1 or 0 and integers must fit in Int32; the schema checks only xs:integer, so an
        /// out-of-range number passes validation and then throws OverflowException here.
        /// </summary>
        private void ReadUserSettingsXMLVersion1(XmlNode userSettingsNode, ref Client300UserSettings userSettings)
        {
            userSettings.AutoAdministratorEnabled = XmlConvert.ToBoolean(userSettingsNode["AutoAdministratorEnabled"].InnerText);
            // Applies the same XOR as LocalHashEncrypt, which restores the saved hash because XOR
            // with the same key undoes itself.
            userSettings.AdminPasswordHash = LocalHashDecrypt(userSettingsNode["AdminPasswordHash"].InnerText);

            userSettings.Language = userSettingsNode["Language"].InnerText;

            userSettings.LocalCautionEnabled = XmlConvert.ToBoolean(userSettingsNode["LocalCautionEnabled"].InnerText);
            userSettings.LocalCautionSoundIndex = XmlConvert.ToInt32(userSettingsNode["LocalCautionSoundIndex"].InnerText);
            userSettings.LocalCautionSnoozeTime = XmlConvert.ToInt32(userSettingsNode["LocalCautionSnoozeTime"].InnerText);

            userSettings.LocalWarningEnabled = XmlConvert.ToBoolean(userSettingsNode["LocalWarningEnabled"].InnerText);
            userSettings.LocalWarningSoundIndex = XmlConvert.ToInt32(userSettingsNode["LocalWarningSoundIndex"].InnerText);
            userSettings.LocalWarningSnoozeTime = XmlConvert.ToInt32(userSettingsNode["LocalWarningSnoozeTime"].InnerText);

            userSettings.LocalAlertEnabled = XmlConvert.ToBoolean(userSettingsNode["LocalAlertEnabled"].InnerText);
            userSettings.LocalAlertSoundIndex = XmlConvert.ToInt32(userSettingsNode["LocalAlertSoundIndex"].InnerText);
            userSettings.LocalAlertSnoozeTime = XmlConvert.ToInt32(userSettingsNode["LocalAlertSnoozeTime"].InnerText);

            userSettings.JumpToFrontEnabled = XmlConvert.ToBoolean(userSettingsNode["JumpToFrontEnabled"].InnerText);
            userSettings.FlashDisplayTime = XmlConvert.ToInt32(userSettingsNode["FlashDisplayTime"].InnerText);

            userSettings.DistanceUnitIndex = XmlConvert.ToInt32(userSettingsNode["DistanceUnitIndex"].InnerText);

            userSettings.AutoStartEnabled = XmlConvert.ToBoolean(userSettingsNode["AutoStartEnabled"].InnerText);
            userSettings.AutoStartMinimised = XmlConvert.ToBoolean(userSettingsNode["AutoStartMinimised"].InnerText);

            userSettings.DownloadMaps = XmlConvert.ToBoolean(userSettingsNode["DownloadMaps"].InnerText);
            userSettings.MapLanguageCode = userSettingsNode["MapLanguageCode"].InnerText;
            userSettings.MapType = userSettingsNode["MapType"].InnerText;

            userSettings.ActivationCode = userSettingsNode["ActivationCode"].InnerText;
        }

        /// <summary>
        /// Writes straight into the settings object's fields; the schema requires all six elements,
        /// so each indexer finds its node.
        /// </summary>
        private void ReadNetworkParamsXMLVersion1(XmlNode networkNode, ref ClientNetworkSettings networkSettings)
        {
            networkSettings._broadcastPort = XmlConvert.ToInt32(networkNode["BroadcastPort"].InnerText);
            networkSettings._connectionPort = XmlConvert.ToInt32(networkNode["ConnectionPort"].InnerText);

            networkSettings._specifyServerAddress = XmlConvert.ToBoolean(networkNode["SpecifyServerAddress"].InnerText);
            networkSettings._specifiedServerAddress = networkNode["SpecifiedServerAddress"].InnerText;

            networkSettings._networkUserName = networkNode["NetworkUserName"].InnerText;
            networkSettings._networkPasswordHash = LocalHashDecrypt(networkNode["NetworkPasswordHash"].InnerText);
        }

        /// <summary>
        /// Builds one GoodHost per Host child and appends it to the list in file order.
        /// </summary>
        private void ReadPreviousHostsXMLVersion1(XmlNode previousHostsNode, ref List<GoodHost> previousHosts)
        {
            for (int index = 0; index < previousHostsNode.ChildNodes.Count; index++)
            {
                XmlNode hostNode = previousHostsNode.ChildNodes[index];

                // ChildNodes includes every node kind, so nodes other than Host elements, such as
                // comments, are skipped.
                if (hostNode.Name != "Host")
                    continue;

                GoodHost host = new GoodHost()
                {
                    Name = hostNode["Name"].InnerText,

                    BroadcastPort = XmlConvert.ToInt32(hostNode["BroadcastPort"].InnerText),
                    ConnectionPort = XmlConvert.ToInt32(hostNode["ConnectionPort"].InnerText),

                    SpecifyServerAddress = XmlConvert.ToBoolean(hostNode["SpecifyServerAddress"].InnerText)               
                };

                // Trimmed so surrounding spaces do not stop a stored address from parsing.
                String specifiedAddressString = hostNode["SpecifiedServerAddress"].InnerText.Trim();
                if ( specifiedAddressString!= "")
                {
                    System.Net.IPAddress specifiedAddress;
                    // A host whose non-blank address text is not a valid IP address is dropped
                    // entirely, and the remaining hosts still load.
                    if (!System.Net.IPAddress.TryParse(specifiedAddressString, out specifiedAddress))
                        continue;
                    // Stores the parsed address in canonical form, e.g. "::0001" comes back as
                    // "::1".
                    host.SpecifiedServerAddress = specifiedAddress.ToString();
                }
                else
                {
                    // Blank or whitespace-only text becomes an empty string.
                    host.SpecifiedServerAddress = "";
                }

                host.UserName = hostNode["UserName"].InnerText;
                // Unmasked with the same key used by WritePreviousHosts.
                host.PasswordHash = LocalHashDecrypt(hostNode["PasswordHash"].InnerText);

                previousHosts.Add(host);
            }

        }

        /// <summary>
        /// Builds the validation schema by writing it as XML into a memory stream and reading it
        /// back through an XmlSchemaSet, which parses it; a malformed generated schema throws here,
        /// and ReadSettingsXMLVersion1 wraps the error.
        /// </summary>
        private XmlSchema GetSchema()
        {

            XmlSchemaSet schemaSet = new XmlSchemaSet();
            XmlSchema schema;

            MemoryStream memStream = new MemoryStream();

            // Disposing the schema writer disposes its XmlWriter, but XmlWriterSettings leaves
            // CloseOutput false by default, so memStream stays open for the read below.
            using (BRATEVEL.XMLSettings.XMLSchemaWriter writer = new BRATEVEL.XMLSettings.XMLSchemaWriter(memStream, GetXmlWriterSettings(), bratevelNamespace))
            {
                GenerateXMLSchemaWrite(writer);
            }

            // Reset the steam position
            memStream.Flush();
            // Rewinds to the start, since writing left the position at the end and the reader must
            // see the whole schema.
            memStream.Position = 0;

            using (XmlReader schemaReader = XmlReader.Create(memStream))
            {
                // Add parses the schema, registers it under the target namespace and returns it;
                // only the returned schema is used by the caller.
                schema = schemaSet.Add(bratevelNamespace, schemaReader);
            }

            return schema;
        }

        /// <summary>
        /// Indentation only changes the layout of the in-memory schema text.
        /// </summary>
        XmlWriterSettings GetXmlWriterSettings()
        {
            return new XmlWriterSettings {Indent = true, IndentChars = "  "};
        }    

        /// <summary>
        /// Emits the schema in the nesting XMLSchemaWriter expects: the header, the shared
        /// FileVersionType, the root element with its three sections in the order Write produces
        /// them, the root closer that adds the FileVersion attribute, and then the schema end.
        /// </summary>
        private void GenerateXMLSchemaWrite(BRATEVEL.XMLSettings.XMLSchemaWriter writer)
        {
            writer.WriteXMLFileSchemaStart();
            writer.WriteXMLSchemaWriteFileVersionType();

            writer.WriteComplexSequenceElementSchemaStart(rootNodeName);

            GenerateXMLSchemaWriteUserSettings(writer);
            GenerateXMLSchemaWriteNetworkParams(writer);
            GenerateXMLSchemaWritePreviousHosts(writer);

            writer.WriteRootComplexSequenceElementSchemaEnd();

            writer.WriteXMLFileSchemaEnd();

            // Close flushes the buffered XML into memStream before GetSchema rewinds it and reads
            // it.
            writer.Close();
        }

        private void GenerateXMLSchemaWriteUserSettings(BRATEVEL.XMLSettings.XMLSchemaWriter writer)
        {
            // Each call adds an element to the sequence, so the order here must match
            // WriteUserSettings.
            writer.WriteComplexSequenceElementSchemaStart("UserSettings");

                // Elements declared without a minOccurs argument are required exactly once.
                writer.WriteSimpleElementSchema("AutoAdministratorEnabled", "boolean");
                writer.WriteSimpleElementSchema("AdminPasswordHash", "string");

                writer.WriteSimpleElementSchema("Language", "string");

                writer.WriteSimpleElementSchema("LocalCautionEnabled", "boolean");
                writer.WriteSimpleElementSchema("LocalCautionSoundIndex", "integer");
                writer.WriteSimpleElementSchema("LocalCautionSnoozeTime", "integer");

                writer.WriteSimpleElementSchema("LocalWarningEnabled", "boolean");
                writer.WriteSimpleElementSchema("LocalWarningSoundIndex", "integer");
                writer.WriteSimpleElementSchema("LocalWarningSnoozeTime", "integer");

                writer.WriteSimpleElementSchema("LocalAlertEnabled", "boolean");
                writer.WriteSimpleElementSchema("LocalAlertSoundIndex", "integer");
                writer.WriteSimpleElementSchema("LocalAlertSnoozeTime", "integer");

                writer.WriteSimpleElementSchema("JumpToFrontEnabled", "boolean");
                writer.WriteSimpleElementSchema("FlashDisplayTime", "integer");

                writer.WriteSimpleElementSchema("DistanceUnitIndex", "integer");

                writer.WriteSimpleElementSchema("AutoStartEnabled", "boolean");
                writer.WriteSimpleElementSchema("AutoStartMinimised", "boolean");

                // The trailing 0 sets minOccurs to 0, which makes these four elements optional in
                // the file.
                writer.WriteSimpleElementSchema("DownloadMaps", "boolean", 0);
                writer.WriteSimpleElementSchema("MapLanguageCode", "string", 0);
                writer.WriteSimpleElementSchema("MapType", "string", 0);

                writer.WriteSimpleElementSchema("ActivationCode", "string", 0);

            writer.WriteComplexSequenceElementSchemaEnd();

        }

        private void GenerateXMLSchemaWriteNetworkParams(BRATEVEL.XMLSettings.XMLSchemaWriter writer)
        {
            writer.WriteComplexSequenceElementSchemaStart("Network");

            writer.WriteSimpleElementSchema("BroadcastPort", "integer");
            writer.WriteSimpleElementSchema("ConnectionPort", "integer");

            writer.WriteSimpleElementSchema("SpecifyServerAddress", "boolean");
            // An empty address still validates, since xs:string allows empty text.
            writer.WriteSimpleElementSchema("SpecifiedServerAddress", "string");

            writer.WriteSimpleElementSchema("NetworkUserName", "string");
            writer.WriteSimpleElementSchema("NetworkPasswordHash", "string");

            writer.WriteComplexSequenceElementSchemaEnd();

        }

        private void GenerateXMLSchemaWritePreviousHosts(BRATEVEL.XMLSettings.XMLSchemaWriter writer)
        {
            writer.WriteComplexSequenceElementSchemaStart("PreviousHosts");

            // minOccurs 0 and maxOccurs unbounded allow any number of Host entries, including
            // none.
            writer.WriteComplexSequenceElementSchemaStart("Host","minOccurs","0","maxOccurs","unbounded");

            writer.WriteSimpleElementSchema("Name", "string");

            writer.WriteSimpleElementSchema("BroadcastPort", "integer");
            writer.WriteSimpleElementSchema("ConnectionPort", "integer");

            writer.WriteSimpleElementSchema("SpecifyServerAddress", "boolean");
            writer.WriteSimpleElementSchema("SpecifiedServerAddress", "string");

            writer.WriteSimpleElementSchema("UserName", "string");
            writer.WriteSimpleElementSchema("PasswordHash", "string");

            // The first end closes the Host declaration and the second closes PreviousHosts; each
            // end call closes the three elements its start call opened.
            writer.WriteComplexSequenceElementSchemaEnd();

            writer.WriteComplexSequenceElementSchemaEnd();

        }

        /// <summary>
        /// Decodes the Base64 text, XORs each byte with the key byte at the same position modulo
        /// the key length, and re-encodes the result; with a 3-byte key, the data byte at index 4
        /// uses key index 1. Output length equals input length, an empty string stays empty, and
        /// text that is not valid Base64 throws FormatException.
        /// </summary>
        private string LocalHashEncrypt(string adminHash)
        {
            byte[] data = Convert.FromBase64String(adminHash);

            if (_keyBytes != null && _keyBytes.Length > 0)
            {
                for (int index = 0; index < data.Length; index++)
                {
                    data[index] ^= _keyBytes[index%_keyBytes.Length];
                }
            }

            return Convert.ToBase64String(data);
        }

        /// <summary>
        /// Same steps as LocalHashEncrypt; applying the same XOR twice gives back the original
        /// bytes, so this undoes it when the key is the same.
        /// </summary>
        private string LocalHashDecrypt(string encryptedHash)
        {
            byte[] data = Convert.FromBase64String(encryptedHash);

            if (_keyBytes != null && _keyBytes.Length > 0)
            {
                for (int index = 0; index < data.Length; index++)
                {
                    data[index] ^= _keyBytes[index % _keyBytes.Length];
                }
            }

            return Convert.ToBase64String(data);
        }
    }
}
