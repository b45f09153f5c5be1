/*
 * Builds an XML document (form code JPK_FA by default) from header settings, one entity's
 * identifiers and address, and caller-supplied lists of invoices, invoice lines and orders, then
 * writes it to a file. Callers set the properties, add items through the Add overloads and set the
 * control counts and totals themselves, then call SaveToFile. SaveToFile runs prepareXml, which
 * rebuilds the whole tree in the shared xml field and calls the prepare* builders in a fixed
 * order. Item objects are read by reflection against ordered name lists. Scalar helpers format
 * values and use sentinel values to leave out absent optional fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;
using System.Reflection;
using System.IO;

namespace Jpk
{
    /// <summary>
    /// Holds all input in fields until SaveToFile; nothing is converted or checked when a property
    /// is set or an item is added.
    /// </summary>
    public class JpkFa
    {
        /// <summary>
        /// These header defaults are written unchanged unless a caller replaces them;
        /// prepareXmlNaglowek copies them into Naglowek.
        /// </summary>
        private string kodFormularza = "JPK_FA";
        private string _kodSystemowy = "JPK_FA (4)";
        private string _wersjaSchemy = "1-0";
        private string wariantFormularza = "4";
        private string celZlozenia = "1";
        /// <summary>
        /// The three dates start at the Date1900 value, and the header writes them as they are.
        /// Unlike the item builders, it does not drop this sentinel, so an unset date appears in
        /// the output.
        /// </summary>
        private DateTime dataWytworzeniaJPK = new DateTime(1900, 1, 1);
        private DateTime dataOd = new DateTime(1900, 1, 1);
        private DateTime dataDo = new DateTime(1900, 1, 1);
        private string kodUrzedu = "1";
        /// <summary>
        /// An empty NIP is still written, as BRAK by prepareNIP; only null leaves the NIP element
        /// out.
        /// </summary>
        private string nIP = "";
        /// <summary>
        /// Null here and in the other fields marked null means the element is omitted. An empty
        /// string still produces an element.
        /// </summary>
        private string eUPLVATID = null; // null
        private string iMPLVATID = null; // null
        private string pelnaNazwa = "";
        private string kodKraju = "";
        private string wojewodztwo = "";
        private string powiat = "";
        private string gmina = "";
        private string ulica = null; // null
        private string nrDomu = "";
        private string nrLokalu = null; // null
        private string miejscowosc = "";
        private string kodPocztowy = "";
        /// <summary>
        /// Invoices, invoice lines and orders are written in the order they were added.
        /// </summary>
        private List<JpkFaFaktura> faktury = new List<JpkFaFaktura>();
        /// <summary>
        /// The counts and totals are written into the control sections exactly as set. They are
        /// never computed from the lists, so the caller must keep them consistent with what was
        /// added.
        /// </summary>
        private int liczbaFaktur = 0;
        private decimal wartoscFaktur = 0;
        private List<JpkFaFakturaWiersz> fakturyWiersze = new List<JpkFaFakturaWiersz>();
        private int liczbaWierszyFaktur = 0;
        private decimal wartoscWierszyFaktur = 0;
        private List<JpkFaZamowienie> zamowienia = new List<JpkFaZamowienie>();
        private int liczbaZamowien = 0;
        private decimal wartoscZamowien = 0;

        /// <summary>
        /// Address elements use the etd namespace and every other element uses tns. prepareXml
        /// declares the xsi, tns and etd prefixes on the root element.
        /// </summary>
        private string etd = "http://crd.gov.pl/xml/schematy/dziedzinowe/mf/2018/08/24/eD/DefinicjeTypy/";
        private string tns = "http://jpk.mf.gov.pl/wzor/2022/02/17/02171/";
        private string xsi = "http://www.w3.org/2001/XMLSchema-instance";
        private string kck = "http://crd.gov.pl/xml/schematy/dziedzinowe/mf/2013/05/23/eD/KodyCECHKRAJOW/";

        /// <summary>
        /// Owner document for every node the builders create. prepareXml replaces it at the start
        /// of each build, so the builders must only run after that reset, or their nodes would
        /// belong to a different document.
        /// </summary>
        private XmlDocument xml = new XmlDocument();

        /// <summary>
        /// Sentinel for an unset date: item dates whose day equals this value are left out of the
        /// XML.
        /// </summary>
        public static DateTime Date1900 = new DateTime(1900, 1, 1).Date;
        /// <summary>
        /// Sentinel for an unset decimal: item decimal properties equal to this value are left out.
        /// Any other value, including 0, is written.
        /// </summary>
        public static decimal DecimalNull = new decimal(-1000000);

        /// <summary>
        /// The item is stored by reference, so later changes to it still show up in the output.
        /// LiczbaFaktur and WartoscFaktur are not updated here.
        /// </summary>
        public void Add(JpkFaFaktura faktura)
        {
            faktury.Add(faktura);
        }

        /// <summary>
        /// Stored by reference. LiczbaWierszyFaktur and WartoscWierszyFaktur are left for the
        /// caller to set.
        /// </summary>
        public void Add(JpkFaFakturaWiersz faktura_wiersz)
        {
            fakturyWiersze.Add(faktura_wiersz);
        }

        /// <summary>
        /// Stored by reference. The order's own lines are read from its ZamowienieWiersze when the
        /// XML is built.
        /// </summary>
        public void Add(JpkFaZamowienie zamowienie)
        {
            zamowienia.Add(zamowienie);
        }

        public string KodFormularza
        {
            set { kodFormularza = value; }
            get { return kodFormularza; }
        }

        /// <summary>
        /// Written as the kodSystemowy attribute of KodFormularza in the header.
        /// </summary>
        public string kodSystemowy
        {
            set { _kodSystemowy = value; }
            get { return _kodSystemowy; }
        }

        /// <summary>
        /// Written as the wersjaSchemy attribute of KodFormularza in the header.
        /// </summary>
        public string wersjaSchemy
        {
            set { _wersjaSchemy = value; }
            get { return _wersjaSchemy; }
        }

        public string WariantFormularza
        {
            set { wariantFormularza = value; }
            get { return wariantFormularza; }
        }

        public string CelZlozenia
        {
            set { celZlozenia = value; }
            get { return celZlozenia; }
        }

        /// <summary>
        /// Written with time of day (PrepareDateTime). DataOd and DataDo are written as dates only.
        /// </summary>
        public DateTime DataWytworzeniaJPK
        {
            set { dataWytworzeniaJPK = value; }
            get { return dataWytworzeniaJPK; }
        }

        public DateTime DataOd
        {
            set { dataOd = value; }
            get { return dataOd; }
        }

        public DateTime DataDo
        {
            set { dataDo = value; }
            get { return dataDo; }
        }

        public string KodUrzedu
        {
            set { kodUrzedu = value; }
            get { return kodUrzedu; }
        }

        public string NIP
        {
            set { nIP = value; }
            get { return nIP; }
        }

        /// <summary>
        /// When not null, written into IdentyfikatorPodmiotu as given, without the character
        /// stripping the other text fields get.
        /// </summary>
        public string EUPLVATID
        {
            set { eUPLVATID = value; }
            get { return eUPLVATID; }
        }

        public string IMPLVATID
        {
            set { iMPLVATID = value; }
            get { return iMPLVATID; }
        }

        public string PelnaNazwa
        {
            set { pelnaNazwa = value; }
            get { return pelnaNazwa; }
        }

        public string KodKraju
        {
            set { kodKraju = value; }
            get { return kodKraju; }
        }

        public string Wojewodztwo
        {
            set { wojewodztwo = value; }
            get { return wojewodztwo; }
        }

        public string Powiat
        {
            set { powiat = value; }
            get { return powiat; }
        }

        public string Gmina
        {
            set { gmina = value; }
            get { return gmina; }
        }

        /// <summary>
        /// Null omits the Ulica element. An empty or blank value writes BRAK instead.
        /// </summary>
        public string Ulica
        {
            set { ulica = value; }
            get { return ulica; }
        }

        public string NrDomu
        {
            set { nrDomu = value; }
            get { return nrDomu; }
        }

        /// <summary>
        /// Same rule as Ulica: null omits NrLokalu, and an empty value becomes BRAK.
        /// </summary>
        public string NrLokalu
        {
            set { nrLokalu = value; }
            get { return nrLokalu; }
        }

        public string Miejscowosc
        {
            set { miejscowosc = value; }
            get { return miejscowosc; }
        }

        public string KodPocztowy
        {
            set { kodPocztowy = value; }
            get { return kodPocztowy; }
        }

        /// <summary>
        /// Returns the live list, so items added or removed through it change the output just as
        /// Add does.
        /// </summary>
        public List<JpkFaFaktura> Faktury
        {
            get { return faktury; }
        }

        /// <summary>
        /// Copied into FakturaCtrl with ToString("F0"); it is not checked against Faktury.Count.
        /// </summary>
        public int LiczbaFaktur
        {
            set { liczbaFaktur = value; }
            get { return liczbaFaktur; }
        }

        /// <summary>
        /// Copied into FakturaCtrl through prepareNumber.
        /// </summary>
        public decimal WartoscFaktur
        {
            set { wartoscFaktur = value; }
            get { return wartoscFaktur; }
        }

        public List<JpkFaFakturaWiersz> FakturyWiersze
        {
            get { return fakturyWiersze; }
        }

        /// <summary>
        /// Copied into FakturaWierszCtrl as set; it is not checked against FakturyWiersze.
        /// </summary>
        public int LiczbaWierszyFaktur
        {
            set { liczbaWierszyFaktur = value; }
            get { return liczbaWierszyFaktur; }
        }

        public decimal WartoscWierszyFaktur
        {
            set { wartoscWierszyFaktur = value; }
            get { return wartoscWierszyFaktur; }
        }

        public List<JpkFaZamowienie> Zamowienia
        {
            get { return zamowienia; }
        }

        /// <summary>
        /// Copied into ZamowienieCtrl. That section is written only when at least one order was
        /// added, so this value is ignored for an empty order list.
        /// </summary>
        public int LiczbaZamowien
        {
            set { liczbaZamowien = value; }
            get { return liczbaZamowien; }
        }

        public decimal WartoscZamowien
        {
            set { wartoscZamowien = value; }
            get { return wartoscZamowien; }
        }

        /// <summary>
        /// Returns true once the document has been built and saved. On failure it returns false,
        /// and error holds the exception message followed by its stack trace. On success, error
        /// stays null.
        /// </summary>
        public bool SaveToFile(string filePath, out string error)
        {
            error = null;

            try
            {
                // Rebuilding on every call means repeated saves start from a fresh document and
                // never stack copies of the same elements.
                prepareXml();
            }
            catch (Exception ex)
            {
                // Nothing is written when the document cannot be built, so the file keeps its old
                // content.
                error = ex.Message + ", " + ex.StackTrace;
                return false;
            }

            try
            {
                // UTF-8 without a byte order mark, which matches the utf-8 declaration placed at
                // the top of the document.
                Encoding enc = new UTF8Encoding(false);

                // With append set to false, an existing file at filePath is overwritten, not
                // extended.
                using (TextWriter tw = new StreamWriter(filePath, false, enc))
                {
                    xml.Save(tw);
                }
            }
            catch (Exception ex)
            {
                // A failure while writing can leave a partly written file behind, because the
                // stream has already truncated it.
                error = ex.Message + ", " + ex.StackTrace;
                return false;
            }

            return true;
        }

        /// <summary>
        /// Produces, under the root JPK, this sequence: Naglowek, Podmiot1, every Faktura,
        /// FakturaCtrl, every FakturaWiersz, FakturaWierszCtrl, every Zamowienie, then
        /// ZamowienieCtrl. The nested braces below only group the steps; every section is appended
        /// to the root, so the append order decides the sequence.
        /// </summary>
        private void prepareXml()
        {
            // A fresh document is required because the builder methods create their nodes from
            // this field.
            xml = new XmlDocument();

            xml.AppendChild(xml.CreateXmlDeclaration("1.0", "utf-8", null));

            // The root carries the tns prefix and namespace. The namespace attributes below are
            // added as plain attributes named xmlns:prefix.
            XmlElement xmlJpk = xml.CreateElement("tns", "JPK", @tns);
            xml.AppendChild(xmlJpk);

            XmlAttribute attrXmlns_xsi = xml.CreateAttribute("xmlns:xsi");
            attrXmlns_xsi.InnerXml = xsi;
            xmlJpk.Attributes.Append(attrXmlns_xsi);

            XmlAttribute attrXmlns_tns = xml.CreateAttribute("xmlns:tns");
            attrXmlns_tns.InnerXml = tns;
            xmlJpk.Attributes.Append(attrXmlns_tns);

            XmlAttribute attrXmlns_etd = xml.CreateAttribute("xmlns:etd");
            attrXmlns_etd.InnerXml = etd;
            xmlJpk.Attributes.Append(attrXmlns_etd);

            //nagłówek
            XmlElement xmlNaglowek = prepareXmlNaglowek();
            xmlJpk.AppendChild(xmlNaglowek);

            //podmiot 1
            XmlElement xmlPodmiot1 = prepareXmlPodmiot1();
            xmlJpk.AppendChild(xmlPodmiot1);

            //faktury
            foreach (JpkFaFaktura faktura in faktury)
            {
                // Each invoice becomes one Faktura element built by reflection. An empty list
                // writes none, but FakturaCtrl still follows.
                xmlJpk.AppendChild(prepareXmlFaktura(faktura));
            }

            //faktura ctrl
            {
                XmlElement xmlFakturaCtrl = xml.CreateElement("tns", "FakturaCtrl", @tns);
                xmlJpk.AppendChild(xmlFakturaCtrl);

                {
                    XmlElement xmlLiczbaFaktur = xml.CreateElement("tns", "LiczbaFaktur", @tns);
                    xmlFakturaCtrl.AppendChild(xmlLiczbaFaktur);
                    // F0 formats the integer with no decimal places, so 12 is written as "12".
                    xmlLiczbaFaktur.InnerXml = liczbaFaktur.ToString("F0");

                    {
                        XmlElement xmlWartoscFaktur = xml.CreateElement("tns", "WartoscFaktur", @tns);
                        xmlFakturaCtrl.AppendChild(xmlWartoscFaktur);
                        xmlWartoscFaktur.InnerXml = prepareNumber(wartoscFaktur);

                        //fakturyWiersze
                        foreach (JpkFaFakturaWiersz fakturaWiersz in fakturyWiersze)
                        {
                            // Invoice lines are root-level siblings that follow FakturaCtrl. They
                            // are not nested inside their Faktura elements.
                            xmlJpk.AppendChild(prepareXmlFakturaWiersz(fakturaWiersz));
                        }
                        
                        //Faktura wiersz ctrl
                        {
                            // FakturaWierszCtrl is always written, even with no lines, and then
                            // carries whatever counts were set, 0 by default.
                            XmlElement xmlFakturaWierszCtrl = xml.CreateElement("tns", "FakturaWierszCtrl", @tns);
                            xmlJpk.AppendChild(xmlFakturaWierszCtrl);

                            {
                                XmlElement xmlLiczbaFakturWierszy = xml.CreateElement("tns", "LiczbaWierszyFaktur", @tns);
                                xmlFakturaWierszCtrl.AppendChild(xmlLiczbaFakturWierszy);
                                xmlLiczbaFakturWierszy.InnerXml = liczbaWierszyFaktur.ToString("F0");

                                {
                                    XmlElement xmlWartoscWierszyFaktur = xml.CreateElement("tns", "WartoscWierszyFaktur", @tns);
                                    xmlFakturaWierszCtrl.AppendChild(xmlWartoscWierszyFaktur);
                                    xmlWartoscWierszyFaktur.InnerXml = prepareNumber(wartoscWierszyFaktur);
                                }
                            }
                        }

                        //zamowienia
                        foreach (JpkFaZamowienie zamowienie in zamowienia)
                        {
                            // Each order gets P_2AZ and WartoscZamowienia first, then its lines.
                            // Its lines are nested inside the Zamowienie element, unlike invoice
                            // lines.
                            XmlElement xmlZamowienie = xml.CreateElement("tns", "Zamowienie", @tns);
                            xmlJpk.AppendChild(xmlZamowienie);

                            XmlElement xmlPodmiot2ID = xml.CreateElement("tns", "P_2AZ", @tns);
                            xmlZamowienie.AppendChild(xmlPodmiot2ID);
                            // prepareString strips &, < and > but has no empty-value substitute,
                            // so an empty P_2AZ gives an empty element.
                            xmlPodmiot2ID.InnerXml = prepareString(zamowienie.P_2AZ);

                            XmlElement xmlWartoscZamowienia = xml.CreateElement("tns", "WartoscZamowienia", @tns);
                            xmlZamowienie.AppendChild(xmlWartoscZamowienia);
                            // Formatted through the same rounding path as the control totals.
                            xmlWartoscZamowienia.InnerXml = prepareNumber(zamowienie.WartoscZamowienia);

                            // zamowienia - wiersze
                            foreach (JpkFaZamowienieWiersz zamowienieWiersz in zamowienie.ZamowienieWiersze)
                            {
                                XmlElement xmlZamowienieWiersz = prepareXmlZamowienieWiersz(zamowienieWiersz);
                                xmlZamowienie.AppendChild(xmlZamowienieWiersz);
                            }
                        }

                        // Zamowienia ctrl
                        if (zamowienia.Count > 0)
                        {
                            XmlElement xmlZamowienieCtrl = xml.CreateElement("tns", "ZamowienieCtrl", @tns);
                            xmlJpk.AppendChild(xmlZamowienieCtrl);

                            {
                                XmlElement xmlLiczbaZamowien = xml.CreateElement("tns", "LiczbaZamowien", @tns);
                                xmlZamowienieCtrl.AppendChild(xmlLiczbaZamowien);
                                xmlLiczbaZamowien.InnerXml = liczbaZamowien.ToString("F0");

                                XmlElement xmlWartoscZamowien = xml.CreateElement("tns", "WartoscZamowien", @tns);
                                xmlZamowienieCtrl.AppendChild(xmlWartoscZamowien);
                                xmlWartoscZamowien.InnerXml = prepareNumber(wartoscZamowien);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds Naglowek with fixed child order: KodFormularza (plus its two attributes),
        /// WariantFormularza, CelZlozenia, DataWytworzeniaJPK, DataOd, DataDo, KodUrzedu. Header
        /// text values are assigned through InnerXml without stripping, so they must already be
        /// valid XML text.
        /// </summary>
        private XmlElement prepareXmlNaglowek()
        {
            XmlElement xmlNaglowek = xml.CreateElement("tns", "Naglowek", @tns);

            {
                XmlElement xmlKodFormularza = xml.CreateElement("tns", "KodFormularza", @tns);
                xmlNaglowek.AppendChild(xmlKodFormularza);
                xmlKodFormularza.InnerXml = kodFormularza;

                {
                    XmlAttribute attrKodSystemowy = xml.CreateAttribute("kodSystemowy");
                    attrKodSystemowy.InnerXml = kodSystemowy;
                    xmlKodFormularza.Attributes.Append(attrKodSystemowy);
                }

                {
                    XmlAttribute attrWersjaSchemy = xml.CreateAttribute("wersjaSchemy");
                    attrWersjaSchemy.InnerXml = wersjaSchemy;
                    xmlKodFormularza.Attributes.Append(attrWersjaSchemy);
                }
            }

            {
                XmlElement xmlWariantFormularza = xml.CreateElement("tns", "WariantFormularza", @tns);
                xmlNaglowek.AppendChild(xmlWariantFormularza);
                xmlWariantFormularza.InnerXml = wariantFormularza;
            }

            {
                XmlElement xmlCelZlozenia = xml.CreateElement("tns", "CelZlozenia", @tns);
                xmlNaglowek.AppendChild(xmlCelZlozenia);
                xmlCelZlozenia.InnerXml = celZlozenia;
            }

            {
                XmlElement xmlDataWytworzeniaJPK = xml.CreateElement("tns", "DataWytworzeniaJPK", @tns);
                xmlNaglowek.AppendChild(xmlDataWytworzeniaJPK);
                // Only this header date carries a time part, for example 9:05:07 becomes T09:05:07
                // after the date.
                xmlDataWytworzeniaJPK.InnerXml = PrepareDateTime(dataWytworzeniaJPK);
            }

            {
                XmlElement xmlDataOd = xml.CreateElement("tns", "DataOd", @tns);
                xmlNaglowek.AppendChild(xmlDataOd);
                // DataOd and DataDo are cut to yyyy-MM-dd, so any time of day set on them is
                // dropped.
                xmlDataOd.InnerXml = prepareDate(dataOd);
            }

            {
                XmlElement xmlDataDo = xml.CreateElement("tns", "DataDo", @tns);
                xmlNaglowek.AppendChild(xmlDataDo);
                xmlDataDo.InnerXml = prepareDate(dataDo);
            }

            {
                XmlElement xmlKodUrzedu = xml.CreateElement("tns", "KodUrzedu", @tns);
                xmlNaglowek.AppendChild(xmlKodUrzedu);
                xmlKodUrzedu.InnerXml = kodUrzedu;
            }

            return xmlNaglowek;
        }

        /// <summary>
        /// Builds Podmiot1 with IdentyfikatorPodmiotu, then AdresPodmiotu. Optional identity and
        /// address parts are decided by null checks on the fields, and the mandatory text parts go
        /// through prepareNoEmptyString, so they are never empty.
        /// </summary>
        private XmlElement prepareXmlPodmiot1()
        {
            XmlElement xmlPodmiot1 = xml.CreateElement("tns", "Podmiot1", @tns);

            {
                XmlElement xmlIdentyfikator = xml.CreateElement("tns", "IdentyfikatorPodmiotu", @tns);
                xmlPodmiot1.AppendChild(xmlIdentyfikator);

                // NIP defaults to an empty string, so this element appears unless a caller sets
                // NIP to null.
                if (nIP != null)
                {
                    XmlElement xmlNIP = xml.CreateElement("tns", "NIP", @tns);
                    xmlIdentyfikator.AppendChild(xmlNIP);
                    xmlNIP.InnerXml = prepareNIP(nIP);
                }

                if (eUPLVATID != null)
                {
                    XmlElement xmlEUPLVATID = xml.CreateElement("tns", "EUPLVATID", @tns);
                    xmlIdentyfikator.AppendChild(xmlEUPLVATID);
                    // Assigned raw: these two identifiers skip the &, < and > stripping applied to
                    // names and addresses.
                    xmlEUPLVATID.InnerXml = eUPLVATID;
                }

                if (iMPLVATID != null)
                {
                    XmlElement xmlIMPLVATID = xml.CreateElement("tns", "IMPLVATID", @tns);
                    xmlIdentyfikator.AppendChild(xmlIMPLVATID);
                    xmlIMPLVATID.InnerXml = iMPLVATID;
                }

                // With the default empty name, this check passes and prepareNoEmptyString writes
                // BRAK.
                if (pelnaNazwa != null)
                {
                    XmlElement xmlPelnaNazwa = xml.CreateElement("tns", "PelnaNazwa", @tns);
                    xmlIdentyfikator.AppendChild(xmlPelnaNazwa);
                    xmlPelnaNazwa.InnerXml = prepareNoEmptyString(pelnaNazwa);
                }
            }

            {
                // Address children use the etd prefix and namespace, and their order is fixed:
                // KodKraju, Wojewodztwo, Powiat, Gmina, optional Ulica, NrDomu, optional NrLokalu,
                // Miejscowosc, KodPocztowy.
                XmlElement xmlAdresPodmiotu = xml.CreateElement("tns", "AdresPodmiotu", @tns);
                xmlPodmiot1.AppendChild(xmlAdresPodmiotu);

                {
                    XmlElement xmlKodKraju = xml.CreateElement("etd", "KodKraju", @etd);
                    xmlAdresPodmiotu.AppendChild(xmlKodKraju);
                    xmlKodKraju.InnerXml = prepareNoEmptyString(kodKraju);
                }

                {
                    XmlElement xmlWojewodztwo = xml.CreateElement("etd", "Wojewodztwo", @etd);
                    xmlAdresPodmiotu.AppendChild(xmlWojewodztwo);
                    xmlWojewodztwo.InnerXml = prepareNoEmptyString(wojewodztwo);
                }

                {
                    XmlElement xmlPowiat = xml.CreateElement("etd", "Powiat", @etd);
                    xmlAdresPodmiotu.AppendChild(xmlPowiat);
                    xmlPowiat.InnerXml = prepareNoEmptyString(powiat);
                }

                {
                    XmlElement xmlGmina = xml.CreateElement("etd", "Gmina", @etd);
                    xmlAdresPodmiotu.AppendChild(xmlGmina);
                    xmlGmina.InnerXml = prepareNoEmptyString(gmina);
                }

                // Ulica and NrLokalu are the only address parts that can be omitted. Every other
                // part is always written, with BRAK standing in for an empty value.
                if (ulica != null)
                {
                    XmlElement xmlUlica = xml.CreateElement("etd", "Ulica", @etd);
                    xmlAdresPodmiotu.AppendChild(xmlUlica);
                    xmlUlica.InnerXml = prepareNoEmptyString(ulica);
                }

                {
                    XmlElement xmlNrDomu = xml.CreateElement("etd", "NrDomu", @etd);
                    xmlAdresPodmiotu.AppendChild(xmlNrDomu);
                    xmlNrDomu.InnerXml = prepareNoEmptyString(nrDomu);
                }

                if (nrLokalu != null)
                {
                    XmlElement xmlNrLokalu = xml.CreateElement("etd", "NrLokalu", @etd);
                    xmlAdresPodmiotu.AppendChild(xmlNrLokalu);
                    xmlNrLokalu.InnerXml = prepareNoEmptyString(nrLokalu);
                }

                {
                    XmlElement xmlMiejscowosc = xml.CreateElement("etd", "Miejscowosc", @etd);
                    xmlAdresPodmiotu.AppendChild(xmlMiejscowosc);
                    xmlMiejscowosc.InnerXml = prepareNoEmptyString(miejscowosc);
                }

                {
                    XmlElement xmlKodPocztowy = xml.CreateElement("etd", "KodPocztowy", @etd);
                    xmlAdresPodmiotu.AppendChild(xmlKodPocztowy);
                    xmlKodPocztowy.InnerXml = prepareNoEmptyString(kodPocztowy);
                }
            }

            return xmlPodmiot1;
        }

        /// <summary>
        /// Writes one child element per listed property name, in list order, named after the
        /// property. Null strings, decimals equal to DecimalNull and dates equal to Date1900 are
        /// left out. Bools are always written. Names with no matching property, and properties of
        /// any other type, produce nothing.
        /// </summary>
        private XmlElement prepareXmlFaktura(JpkFaFaktura faktura)
        {
            XmlElement xmlFaktura = xml.CreateElement("tns", "Faktura", @tns);

            // The array, not the property order of the class, fixes the order of the child
            // elements in the output.
            string[] attrs = { "KodWaluty", "P_1", "P_2A", "P_3A", "P_3B", "P_3C", "P_3D", "P_4A", "P_4B", "P_5A", "P_5B", "P_6",
                "P_13_1", "P_14_1", "P_14_1W", "P_13_2", "P_14_2", "P_14_2W", "P_13_3", "P_14_3", "P_14_3W", "P_13_4", "P_14_4", "P_14_4W", "P_13_5", "P_14_5", "P_13_6", "P_13_7", "P_15",
                "P_16", "P_17", "P_18", "P_18A", "P_19", "P_19A", "P_19B", "P_19C", "P_20", "P_20A", "P_20B", "P_21", "P_21A", "P_21B", "P_21C", "P_22", "P_22A", "P_22B", "P_22C", "P_23",
                "P_106E_2", "P_106E_3", "P_106E_3A", "RodzajFaktury", "PrzyczynaKorekty", "NrFaKorygowanej", "OkresFaKorygowanej", "NrFaZaliczkowej"
            };

            for (int i = 0; i < attrs.Length; i++)
            {
                // The property list is fetched again for each name. Each name matches at most one
                // property, so each yields at most one element.
                Type thisType1 = typeof(JpkFaFaktura);
                PropertyInfo[] thisPropertyInfo1 = thisType1.GetProperties();
                foreach (PropertyInfo pi in thisPropertyInfo1)
                {
                    // Matching is by exact, case-sensitive name. A misspelled entry is skipped
                    // silently and its element simply goes missing.
                    if (pi.Name == attrs[i])
                    {
                        // Only string, decimal, DateTime and bool are handled. A nullable type
                        // such as decimal? fails each equality test and is never written.
                        if (pi.PropertyType == typeof(string))
                        {
                            object o1 = pi.GetValue(faktura, null);
                            if (o1 != null)
                            {
                                XmlElement xmlE1 = xml.CreateElement("tns", pi.Name, @tns);
                                xmlFaktura.AppendChild(xmlE1);
                                // The text passes through prepareString, so & < > are removed
                                // before InnerXml parses it. An empty string still yields an empty
                                // element.
                                xmlE1.InnerXml = prepareString(o1.ToString());
                            }
                        }

                        else if (pi.PropertyType == typeof(decimal))
                        {
                            object o1 = pi.GetValue(faktura, null);
                            if (o1 != null)
                            {
                                // The boxed decimal goes through its string form and back. This
                                // parses on the first try, because ToString and Convert use the
                                // same current culture.
                                decimal d = ToDecimalSafe(o1);
                                // The -1000000 sentinel marks "not set". 0 is a real value and is
                                // written as "0".
                                if (d != JpkFa.DecimalNull)
                                {
                                    XmlElement xmlE1 = xml.CreateElement("tns", pi.Name, @tns);
                                    xmlFaktura.AppendChild(xmlE1);
                                    xmlE1.InnerXml = prepareNumber(d);
                                }
                            }
                        }

                        else if (pi.PropertyType == typeof(DateTime))
                        {
                            object o1 = pi.GetValue(faktura, null);
                            if (o1 != null)
                            {
                                DateTime dt = Convert.ToDateTime(o1);
                                // Only the date part is compared, so any time on the sentinel day
                                // is also treated as unset.
                                if (dt.Date != JpkFa.Date1900.Date)
                                {
                                    XmlElement xmlE1 = xml.CreateElement("tns", pi.Name, @tns);
                                    xmlFaktura.AppendChild(xmlE1);
                                    xmlE1.InnerXml = prepareDate(dt);
                                }
                            }
                        }

                        else if (pi.PropertyType == typeof(bool))
                        {
                            // A bool has no unset sentinel, so false is written as "false" and
                            // never omitted.
                            object o1 = pi.GetValue(faktura, null);
                            if (o1 != null)
                            {
                                bool b = Convert.ToBoolean(o1);
                                XmlElement xmlE1 = xml.CreateElement("tns", pi.Name, @tns);
                                xmlFaktura.AppendChild(xmlE1);
                                xmlE1.InnerXml = prepareBool(b);
                            }
                        }
                    }
                }
            }

            return xmlFaktura;
        }

        /// <summary>
        /// Same reflection scheme as prepareXmlFaktura, over the invoice-line names. The one
        /// difference: P_8B keeps its full precision instead of going through the two-place
        /// rounding.
        /// </summary>
        private XmlElement prepareXmlFakturaWiersz(JpkFaFakturaWiersz fakturawiersz)
        {
            XmlElement xmlFakturaWiersz = xml.CreateElement("tns", "FakturaWiersz", @tns);

            string[] attrs = { "P_2B", "P_7", "P_8A", "P_8B", "P_9A", "P_9B", "P_10", "P_11", "P_11A", "P_12", "P_12_XII"};

            for (int i = 0; i < attrs.Length; i++)
            {
                Type thisType1 = typeof(JpkFaFakturaWiersz);
                PropertyInfo[] thisPropertyInfo1 = thisType1.GetProperties();
                foreach (PropertyInfo pi in thisPropertyInfo1)
                {
                    if (pi.Name == attrs[i])
                    {
                        if (pi.PropertyType == typeof(string))
                        {
                            object o1 = pi.GetValue(fakturawiersz, null);
                            if (o1 != null)
                            {
                                XmlElement xmlE1 = xml.CreateElement("tns", pi.Name, @tns);
                                xmlFakturaWiersz.AppendChild(xmlE1);
                                xmlE1.InnerXml = prepareString(o1.ToString());
                            }
                        }

                        else if (pi.PropertyType == typeof(decimal))
                        {
                            object o1 = pi.GetValue(fakturawiersz, null);
                            if (o1 != null)
                            {
                                decimal d = ToDecimalSafe(o1);
                                if (d != JpkFa.DecimalNull)
                                {
                                    XmlElement xmlE1 = xml.CreateElement("tns", pi.Name, @tns);
                                    xmlFakturaWiersz.AppendChild(xmlE1);
                                    // Example: a P_8B value of 1.125 is written as "1.125", while
                                    // P_9A with the same value goes through CurrencyRound.Round
                                    // with precision 2.
                                    if (pi.Name != "P_8B")
                                    {
                                        xmlE1.InnerXml = prepareNumber(d);
                                    }
                                    else
                                    {
                                        xmlE1.InnerXml = prepareNumberNoRound(d);
                                    }
                                }
                            }
                        }

                        else if (pi.PropertyType == typeof(DateTime))
                        {
                            object o1 = pi.GetValue(fakturawiersz, null);
                            if (o1 != null)
                            {
                                DateTime dt = Convert.ToDateTime(o1);
                                if (dt.Date != JpkFa.Date1900.Date)
                                {
                                    XmlElement xmlE1 = xml.CreateElement("tns", pi.Name, @tns);
                                    xmlFakturaWiersz.AppendChild(xmlE1);
                                    xmlE1.InnerXml = prepareDate(dt);
                                }
                            }
                        }

                        else if (pi.PropertyType == typeof(bool))
                        {
                            object o1 = pi.GetValue(fakturawiersz, null);
                            if (o1 != null)
                            {
                                bool b = Convert.ToBoolean(o1);
                                XmlElement xmlE1 = xml.CreateElement("tns", pi.Name, @tns);
                                xmlFakturaWiersz.AppendChild(xmlE1);
                                xmlE1.InnerXml = prepareBool(b);
                            }
                        }
                    }
                }
            }

            return xmlFakturaWiersz;
        }

        /// <summary>
        /// Same reflection scheme for the lines of an order, read from each order's
        /// ZamowienieWiersze. P_8BZ is the unrounded decimal, mirroring P_8B on invoice lines.
        /// </summary>
        private XmlElement prepareXmlZamowienieWiersz(JpkFaZamowienieWiersz zamowieniewiersz)
        {
            XmlElement xmlZamowienieWiersz = xml.CreateElement("tns", "ZamowienieWiersz", @tns);

            string[] attrs = { "P_7Z", "P_8AZ", "P_8BZ", "P_9AZ", "P_11NettoZ", "P_11VatZ", "P_12Z", "P_12Z_XII" };

            for (int i = 0; i < attrs.Length; i++)
            {
                Type thisType1 = typeof(JpkFaZamowienieWiersz);
                PropertyInfo[] thisPropertyInfo1 = thisType1.GetProperties();
                foreach (PropertyInfo pi in thisPropertyInfo1)
                {
                    if (pi.Name == attrs[i])
                    {
                        if (pi.PropertyType == typeof(string))
                        {
                            object o1 = pi.GetValue(zamowieniewiersz, null);
                            if (o1 != null)
                            {
                                XmlElement xmlE1 = xml.CreateElement("tns", pi.Name, @tns);
                                xmlZamowienieWiersz.AppendChild(xmlE1);
                                xmlE1.InnerXml = prepareString(o1.ToString());
                            }
                        }

                        else if (pi.PropertyType == typeof(decimal))
                        {
                            object o1 = pi.GetValue(zamowieniewiersz, null);
                            if (o1 != null)
                            {
                                decimal d = ToDecimalSafe(o1);
                                if (d != JpkFa.DecimalNull)
                                {
                                    XmlElement xmlE1 = xml.CreateElement("tns", pi.Name, @tns);
                                    xmlZamowienieWiersz.AppendChild(xmlE1);
                                    if (pi.Name != "P_8BZ")
                                    {
                                        xmlE1.InnerXml = prepareNumber(d);
                                    }
                                    else
                                    {
                                        xmlE1.InnerXml = prepareNumberNoRound(d);
                                    }
                                }
                            }
                        }

                        else if (pi.PropertyType == typeof(DateTime))
                        {
                            object o1 = pi.GetValue(zamowieniewiersz, null);
                            if (o1 != null)
                            {
                                DateTime dt = Convert.ToDateTime(o1);
                                if (dt.Date != JpkFa.Date1900.Date)
                                {
                                    XmlElement xmlE1 = xml.CreateElement("tns", pi.Name, @tns);
                                    xmlZamowienieWiersz.AppendChild(xmlE1);
                                    xmlE1.InnerXml = prepareDate(dt);
                                }
                            }
                        }

                        else if (pi.PropertyType == typeof(bool))
                        {
                            object o1 = pi.GetValue(zamowieniewiersz, null);
                            if (o1 != null)
                            {
                                bool b = Convert.ToBoolean(o1);
                                XmlElement xmlE1 = xml.CreateElement("tns", pi.Name, @tns);
                                xmlZamowienieWiersz.AppendChild(xmlE1);
                                xmlE1.InnerXml = prepareBool(b);
                            }
                        }
                    }
                }
            }

            return xmlZamowienieWiersz;
        }

        /// <summary>
        /// Parses value from its current-culture string in up to three tries: as is, then with '.'
        /// replaced by ',', then with ',' replaced by '.'. If all three fail, it throws a bare
        /// Exception. A null value throws at ToString before any try.
        /// </summary>
        public static decimal ToDecimalSafe(object value)
        {
            decimal result = 0;

            string v = value.ToString();
            bool error = false;

            try
            {
                // Uses the current culture, so "12,50" parses directly when comma is the decimal
                // separator.
                result = Convert.ToDecimal(v);
            }

            catch (Exception)
            {
                error = true;
            }

            // Example with a comma-decimal culture: "12.50" fails the first parse, becomes "12,50"
            // here and parses as 12.5.
            if (error)
            {
                error = false;
                try
                {
                    result = Convert.ToDecimal(v.Replace('.', ','));
                }

                catch (Exception)
                {
                    error = true;
                }

                if (error)
                {
                    try
                    {
                        // Reached only when both earlier forms failed, this covers a
                        // period-decimal culture that was handed a comma-separated string.
                        result = Convert.ToDecimal(v.Replace(',', '.'));
                    }

                    catch (Exception)
                    {
                        // The original parse exception is not kept. prepareNumber and
                        // prepareDecimal catch this and fall back to 0.
                        throw new Exception();
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Same three-try parse as ToDecimalSafe, but to double. The number formatters rely on it
        /// before rounding.
        /// </summary>
        public static double ToDoubleSafe(object value)
        {
            double result = 0;

            string v = value.ToString();
            bool error = false;

            try
            {
                result = Convert.ToDouble(v);
            }

            catch (Exception)
            {
                error = true;
            }

            if (error)
            {
                error = false;
                try
                {
                    result = Convert.ToDouble(v.Replace('.', ','));
                }

                catch (Exception)
                {
                    error = true;
                }

                if (error)
                {
                    try
                    {
                        result = Convert.ToDouble(v.Replace(',', '.'));
                    }

                    catch (Exception)
                    {
                        throw new Exception();
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Formats as yyyy-MM-dd with zero padding, so year 987, month 3, day 5 gives "0987-03-05".
        /// If o cannot be converted to DateTime, it returns the empty string instead of throwing.
        /// </summary>
        private static string prepareDate(object o)
        {
            string s = "";
            #pragma warning disable 219

            s = s ?? "";
            try
            {
                // Each part converts o again. Year uses four digits and month and day use two.
                s = s + Convert.ToDateTime(o).Year.ToString("0000") + "-" +
                    Convert.ToDateTime(o).Month.ToString("00") + "-" +
                    Convert.ToDateTime(o).Day.ToString("00");
            }
            catch (Exception)
            {
                s = s ?? "";
            }

            s = s ?? "";

            return s;
        }

        /// <summary>
        /// Formats as yyyy-MM-ddTHH:mm:ss in 24-hour time, with no fractional seconds or offset. An
        /// unconvertible input returns an empty string.
        /// </summary>
        public static string PrepareDateTime(object o)
        {
            string s = "";
            #pragma warning disable 219

            s = s ?? "";
            try
            {
                s = s +
                        Convert.ToDateTime(o).Year.ToString("0000") + "-" + Convert.ToDateTime(o).Month.ToString("00") + "-" + Convert.ToDateTime(o).Day.ToString("00") + "T" +
                        Convert.ToDateTime(o).Hour.ToString("00") + ":" + Convert.ToDateTime(o).Minute.ToString("00") + ":" + Convert.ToDateTime(o).Second.ToString("00");
            }
            catch (Exception)
            {
                s = s ?? "";
            }

            s = s ?? "";

            return s;
        }

        /// <summary>
        /// Removes every hyphen and space, then trims, so "12-34 5" becomes "12345". If nothing is
        /// left, it returns BRAK. The caller checks for null first.
        /// </summary>
        private static string prepareNIP(string nip)
        {
            string result = nip;

            // Trim still matters after the replacements, because tabs and other whitespace are not
            // removed by them.
            result = result.Replace("-", "");
            result = result.Replace(" ", "");
            result = result.Trim();

            if (result == "")
            {
                result = "BRAK";
            }

            return result;
        }

        /// <summary>
        /// Gives every mandatory text element non-empty content. Null, or a value that is blank
        /// after stripping, becomes BRAK. Otherwise &amp;, &lt; and &gt; are removed and other
        /// characters kept, so "A &amp; B" becomes "A  B" with two spaces.
        /// </summary>
        private static string prepareNoEmptyString(string s)
        {
            if (s == null)
            {
                return "BRAK";
            }

            string result = s;

            // The value is later assigned through InnerXml, which parses it as markup. Removing
            // these characters keeps a name from being read as a tag or an entity.
            result = result.Replace("&", "");
            result = result.Replace("<", "");
            result = result.Replace(">", "");

            // The blank test runs after stripping, so a value such as "&<>" also becomes BRAK. A
            // non-blank result is returned untrimmed.
            if (result.Trim() == "")
            {
                result = "BRAK";
            }

            return result;
        }

        /// <summary>
        /// Removes &amp;, &lt; and &gt; so that InnerXml takes the text as plain content. Unlike
        /// prepareNoEmptyString, it keeps empty results as they are and has no null branch.
        /// </summary>
        private static string prepareString(string s)
        {
            string result = s;

            result = result.Replace("&", "");
            result = result.Replace("<", "");
            result = result.Replace(">", "");

            return result;
        }

        /// <summary>
        /// Null and any value that ToDecimalSafe cannot parse both come back as 0.
        /// </summary>
        private static decimal prepareDecimal(object o)
        {
            if (o == null)
            {
                return 0;
            }

            decimal d = 0;
            try
            {
                d = ToDecimalSafe(o);
            }
            catch (Exception)
            {
                d = 0;
            }
            return d;
        }

        /// <summary>
        /// Turns a value into text with a '.' decimal separator: it parses to double (0 if parsing
        /// fails), passes it through CurrencyRound.Round with precision 2, and prints it with the
        /// current culture.
        /// </summary>
        private static string prepareNumber(object o)
        {
            string n = "";
            double d = 0;
            try
            {
                d = ToDoubleSafe(o);
            }
            catch (Exception)
            {
                // An unparseable value is written as "0", with no error reported.
                d = 0;
            }
            d = Jpk.CurrencyRound.Round(d, 2);
            // Swapping ',' for '.' makes comma-decimal cultures give "1234.5" where ToString
            // produced "1234,5".
            n = d.ToString().Replace(',', '.');
            return n;
        }

        /// <summary>
        /// Same conversion as prepareNumber but without CurrencyRound, so every digit the double
        /// holds is printed.
        /// </summary>
        private static string prepareNumberNoRound(object o)
        {
            string n = "";
            double d = 0;
            try
            {
                d = ToDoubleSafe(o);
            }
            catch (Exception)
            {
                d = 0;
            }
            n = d.ToString().Replace(',', '.');
            return n;
        }

        /// <summary>
        /// Writes lowercase "true" or "false", unlike bool.ToString, which gives "True" or "False".
        /// </summary>
        private static string prepareBool(object o)
        {
            string s = "false";
            if (Convert.ToBoolean(o) == true)
            {
                s = "true";
            }
            else
            {
                s = "false";
            }
            return s;
        }
    }
}
