/*
 * Checks e-invoice XML, given as a file path or as a string, against an XSD schema, and renders it
 * to HTML with an XSLT stylesheet. The version is found by scanning the text for an "FA (2)" or
 * "FA (3)" marker. The one-argument overloads use that version to choose fa2 or fa3 files from the
 * application base directory, then call the two-argument overloads. Validation results build up in
 * the static Error and counter fields through ValidationCallBack, so every validation call shares
 * that state and resets it first.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Xsl;

namespace eFaktury
{
    public class FA_Validation
    {
        /// <summary>
        /// Holds the result of the last validation: null when no errors were reported, otherwise
        /// numbered messages joined by newlines.
        /// </summary>
        public static string Error = null;
        /// <summary>
        /// Number given to the next reported validation error.
        /// </summary>
        private static int counter = 1;

        /// <summary>
        /// Returns null when the document is valid, otherwise the numbered errors or an exception
        /// message.
        /// </summary>
        public static string Validate(string xsdFilePath, string efakturaFilePath)
        {
            // Both fields are static and shared, so without this reset a second call would append
            // to the previous call's messages and continue its numbering.
            Error = null;
            counter = 1; // Initialize counter to start at 1
            try
            {
                XmlReaderSettings settings = new XmlReaderSettings();
                string efakturaSchemeEndpoint = @"http://crd.gov.pl/wzor/2023/06/29/12648/";
                // Gives -1 when the file is missing or unreadable, or when its text has neither
                // version marker.
                int faVer = ReadFaVerFromXmlFile(efakturaFilePath);
                if (faVer == -1)
                {
                    Error = "Nieprawidłowy plik";
                    return Error;
                }
                if (faVer == 2)
                {
                    efakturaSchemeEndpoint = @"http://crd.gov.pl/wzor/2023/06/29/12648/";
                }
                if (faVer == 3)
                {
                    efakturaSchemeEndpoint = @"http://crd.gov.pl/wzor/2025/06/25/13775/";
                }
                // The schema's namespace is chosen by version, and fa2 is also used when a version
                // is found that has no branch here.
                settings.Schemas.Add(efakturaSchemeEndpoint, xsdFilePath);
                settings.ValidationType = ValidationType.Schema;
                // The handler must be attached before the reader is created. Without it, the first
                // validation error would be thrown and end up in the catch block instead of being
                // collected.
                settings.ValidationEventHandler += ValidationCallBack;
                using (XmlReader reader = XmlReader.Create(efakturaFilePath, settings))
                {
                    // The loop body is empty because reading each node is what makes the reader
                    // validate it and raise callbacks.
                    while (reader.Read()) { }
                }
            }
            catch (Exception e)
            {
                // An exception replaces any messages collected so far with this prefix plus the
                // exception text.
                Error = "[Offline].Sprawdź połączenie z Internetem i dostępność stron rządowych.\n" + e.Message;
            }
            return Error;
        }

        /// <summary>
        /// Looks up the schema by version; fa2.xsd or fa3.xsd must sit next to the application.
        /// </summary>
        public static string Validate(string efakturaFilePath)
        {
            int faVer = ReadFaVerFromXmlFile(efakturaFilePath);
            if (faVer == 2)
            {
                string xsdFilePath = AppDomain.CurrentDomain.BaseDirectory + "fa2.xsd";
                return Validate(xsdFilePath, efakturaFilePath);
            }
            if (faVer == 3)
            {
                string xsdFilePath = AppDomain.CurrentDomain.BaseDirectory + "fa3.xsd";
                return Validate(xsdFilePath, efakturaFilePath);
            }
            // Returns the same text as the -1 case in the two-argument overload.
            return "Nieprawidłowy plik";
        }

        /// <summary>
        /// Same flow as the file-based Validate, but the version is read from the string and the
        /// XML is parsed from memory.
        /// </summary>
        public static string ValidateXmlString(string xsdFilePath, string efakturaXmlString)
        {
            Error = null;
            counter = 1; // Initialize counter to start at 1
            try
            {
                XmlReaderSettings settings = new XmlReaderSettings();
                string efakturaSchemeEndpoint = @"http://crd.gov.pl/wzor/2023/06/29/12648/";
                int faVer = ReadFaVerFromXmlString(efakturaXmlString);
                if (faVer == -1)
                {
                    Error = "Nieprawidłowy plik";
                    return Error;
                }
                if (faVer == 2)
                {
                    efakturaSchemeEndpoint = @"http://crd.gov.pl/wzor/2023/06/29/12648/";
                }
                if (faVer == 3)
                {
                    efakturaSchemeEndpoint = @"http://crd.gov.pl/wzor/2025/06/25/13775/";
                }
                settings.Schemas.Add(efakturaSchemeEndpoint, xsdFilePath);
                settings.ValidationType = ValidationType.Schema;
                settings.ValidationEventHandler += ValidationCallBack;
                // Wrapping the string in a StringReader lets XmlReader parse the text as XML
                // content instead of treating it as a path.
                using (TextReader tr = new StringReader(efakturaXmlString))
                {
                    using (XmlReader reader = XmlReader.Create(tr, settings))
                    {
                        while (reader.Read()) { }
                    }
                }
            }
            catch (Exception e)
            {
                Error = "[Offline].Sprawdź połączenie z Internetem i dostępność stron rządowych.\n" + e.Message;
            }
            return Error;
        }

        public static string ValidateXmlString(string efakturaXmlString)
        {
            int faVer = ReadFaVerFromXmlString(efakturaXmlString);
            if (faVer == 2)
            {
                string xsdFilePath = AppDomain.CurrentDomain.BaseDirectory + "fa2.xsd";
                return ValidateXmlString(xsdFilePath, efakturaXmlString);
            }
            if (faVer == 3)
            {
                string xsdFilePath = AppDomain.CurrentDomain.BaseDirectory + "fa3.xsd";
                return ValidateXmlString(xsdFilePath, efakturaXmlString);
            }
            return "Nieprawidłowy plik";
        }

        /// <summary>
        /// Collects only errors; warnings are dropped. For two errors the result is "1. first" and
        /// then "\n2. second".
        /// </summary>
        private static void ValidationCallBack(object sender, ValidationEventArgs args)
        {
            if (args.Severity == XmlSeverityType.Warning)
                return;
            if (args.Severity == XmlSeverityType.Error)
            {
                // Turning null into "" first means the opening message gets no leading newline.
                if (Error == null) Error = "";
                if (Error != "") Error += "\n";
                // The "F0" format prints the integer with no decimal places, so 1 becomes "1".
                Error += counter.ToString("F0") + ". ";
                Error += args.Message;
                counter++;
            }
        }

        /// <summary>
        /// Generuje strone z FA do wydruku zapisaną w formacie HTML
        /// </summary>
        /// <returns>tekst zapisany w formacie HTML</returns>
        public static string PrepareHtml(string xsltFilePath, string efakturaFilePath)
        {
            XslCompiledTransform xslTransform = new XslCompiledTransform();
            // The two true arguments enable the XSLT document() function and embedded script
            // blocks in the stylesheet.
            XsltSettings xsltSettings = new XsltSettings(true, true);
            // The stylesheet text is read fully first, then parsed from memory.
            string xsltString = File.ReadAllText(xsltFilePath);
            using (XmlReader xsltReader = XmlReader.Create(new StringReader(xsltString)))
            {
                xslTransform.Load(xsltReader, xsltSettings, new XmlUrlResolver());
            }
            using (StringWriter writer = new StringWriter())
            {
                string xmlContent = File.ReadAllText(efakturaFilePath);
                using (XmlReader reader = XmlReader.Create(new StringReader(xmlContent)))
                {
                    // Passes no XSLT arguments; the whole output goes to the in-memory writer.
                    xslTransform.Transform(reader, null, writer);
                }
                return writer.ToString();
            }
        }

        /// <summary>
        /// Picks fa2.xsl or fa3.xsl from the application base directory by version.
        /// </summary>
        public static string PrepareHtml(string efakturaFilePath)
        {
            int faVer = ReadFaVerFromXmlFile(efakturaFilePath);
            if (faVer == 2)
            {
                string xsltFilePath = AppDomain.CurrentDomain.BaseDirectory + "fa2.xsl";
                return PrepareHtml(xsltFilePath, efakturaFilePath);
            }
            if (faVer == 3)
            {
                string xsltFilePath = AppDomain.CurrentDomain.BaseDirectory + "fa3.xsl";
                return PrepareHtml(xsltFilePath, efakturaFilePath);
            }
            // An unrecognised version yields an empty string, not the message the Validate
            // overloads return.
            return "";
        }

        /// <summary>
        /// Same as PrepareHtml, except the invoice XML comes from a string, not a file.
        /// </summary>
        public static string PrepareHtmlFromXmlString(string xsltFilePath, string efakturaXmlString)
        {
            XslCompiledTransform xslTransform = new XslCompiledTransform();
            XsltSettings xsltSettings = new XsltSettings(true, true);
            string xsltString = File.ReadAllText(xsltFilePath);
            using (XmlReader xsltReader = XmlReader.Create(new StringReader(xsltString)))
            {
                xslTransform.Load(xsltReader, xsltSettings, new XmlUrlResolver());
            }
            using (StringWriter writer = new StringWriter())
            {
                using (XmlReader reader = XmlReader.Create(new StringReader(efakturaXmlString)))
                {
                    xslTransform.Transform(reader, null, writer);
                }
                return writer.ToString();
            }
        }

        public static string PrepareHtmlFromXmlString(string efakturaXmlString)
        {
            int faVer = ReadFaVerFromXmlString(efakturaXmlString);
            if (faVer == 2)
            {
                string xsltFilePath = AppDomain.CurrentDomain.BaseDirectory + "fa2.xsl";
                return PrepareHtmlFromXmlString(xsltFilePath, efakturaXmlString);
            }
            if (faVer == 3)
            {
                string xsltFilePath = AppDomain.CurrentDomain.BaseDirectory + "fa3.xsl";
                return PrepareHtmlFromXmlString(xsltFilePath, efakturaXmlString);
            }
            // An unrecognised version yields an empty string here too.
            return "";
        }

        /// <summary>
        /// Does a plain text search, not an XML parse, so the marker can match anywhere in the
        /// text. The "FA (3)" check runs last, so text that has both markers gives 3.
        /// </summary>
        public static int ReadFaVerFromXmlString(string xmlString)
        {
            int faVer = -1;
            if (xmlString.Contains("FA (2)"))
            {
                faVer = 2;
            }
            if (xmlString.Contains("FA (3)"))
            {
                faVer = 3;
            }
            return faVer;
        }

        /// <summary>
        /// A missing file gives -1 without reading anything.
        /// </summary>
        public static int ReadFaVerFromXmlFile(string efakturaFilePath)
        {
            int faVer = -1;
            if (File.Exists(efakturaFilePath))
            {
                string content = "";
                try
                {
                    content = File.ReadAllText(efakturaFilePath);
                }
                catch (Exception)
                {
                    // File read error
                }
                // After a read failure the content stays empty, so the version lookup returns -1.
                return ReadFaVerFromXmlString(content);
            }
            return faVer;
        }
    }
}
