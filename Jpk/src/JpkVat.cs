/*
 * Keeps one JPK_VAT document in memory (header, taxpayer, declaration positions P_10 to P_69 and
 * lists of sales and purchase rows) and converts it to and from XML with System.Xml. LoadFromFile
 * reads the text, and loadFromXml picks the form variant by searching that text for a namespace,
 * which through the Vat7MK setter switches the active tns/etd/xsi namespaces and header defaults
 * before any value is copied into properties by the getN* and setProperty* helpers. SaveToFile
 * calls prepareXml, which rebuilds the shared xml document from the properties and rows through
 * the prepareXml* builders and the prepare* formatters, and then writes it as UTF-8.
 * CountDeklaracja, CountDeklaracjaSoft and CountDeklaracjaNoReset fill declaration totals from the
 * row amounts, and prepareXmlDeclaracja writes exactly those totals. Most P_, GTU_ and K_ values
 * are matched to properties by name through reflection, so renaming such a property makes loading
 * skip it without an error and makes saving leave it out.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Xml;
using System.Reflection;

namespace Jpk
{
    /// <summary>
    /// Every field has a default, so a new instance already saves a complete document; the defaults
    /// equal what the Vat7MK setter assigns for "M". Setting Vat7MK later overwrites several header
    /// fields, so any custom header values must be set after it.
    /// </summary>
    public class JpkVat
    {
        // #####################################################################
        // ############### N A G L O W E K #####################################
        // #####################################################################
        
        private string kodFormularza = "JPK_VAT";
        /// <summary>
        /// Written as the text of the KodFormularza element; KodSystemowy and WersjaSchemy become
        /// attributes on that same element.
        /// </summary>
        public string KodFormularza { get { return kodFormularza; } set { kodFormularza = value; } }
        /// <summary>
        /// Only written as the kodSystemowy attribute of KodFormularza. Loading never reads it from
        /// the file, so after a load it holds whatever the Vat7MK setter chose for the detected
        /// variant.
        /// </summary>
        private string kodSystemowy = "JPK_V7M (1)";
        public string KodSystemowy { get { return kodSystemowy; } set { kodSystemowy = value; } }
        /// <summary>
        /// Like KodSystemowy, this comes from the Vat7MK setter and is not read back from a loaded
        /// file.
        /// </summary>
        private string wersjaSchemy = "1-2E";
        public string WersjaSchemy { get { return wersjaSchemy; } set { wersjaSchemy = value; } }
        private string wariantFormularza = "1";
        public string WariantFormularza { get { return wariantFormularza; } set { wariantFormularza = value; } }
        /// <summary>
        /// prepareXmlNaglowek writes whatever is held here as year-month-dayThour:minute:second;
        /// nothing in this class sets it to the current time, so an untouched instance writes the
        /// year-1900 default.
        /// </summary>
        private DateTime dataWytworzeniaJPK = new DateTime(1900, 1, 1);
        public DateTime DataWytworzeniaJPK { get { return dataWytworzeniaJPK; } set { dataWytworzeniaJPK = value; } }
        /// <summary>
        /// Saved through prepareNoEmptyString, so a blank name is written as "BRAK".
        /// </summary>
        private string nazwaSystemu = "jaldaNo";
        public string NazwaSystemu { get { return nazwaSystemu; } set { nazwaSystemu = value; } }
        /// <summary>
        /// Saved as is, without the "BRAK" substitution, and always given the attribute poz="P_7".
        /// </summary>
        private string celZlozenia = "1";
        public string CelZlozenia { get { return celZlozenia; } set { celZlozenia = value; } }
        /// <summary>
        /// KodUrzedu, Rok and Miesiac are free strings; saving replaces a blank value with "BRAK"
        /// and otherwise performs no range check.
        /// </summary>
        private string kodUrzedu = "1";
        public string KodUrzedu { get { return kodUrzedu; } set { kodUrzedu = value; } }
        private string rok = "2020";
        public string Rok { get { return rok; } set { rok = value; } }
        private string miesiac = "1";
        public string Miesiac { get { return miesiac; } set { miesiac = value; } }


        // #####################################################################
        // ############### P O D M I O T 1 #####################################
        // #####################################################################
        private bool fizyczny = false;
        /// <summary>
        /// Chooses which Podmiot1 builder prepareXml calls; loadFromXml sets it from whichever
        /// person element the file contains.
        /// </summary>
        public bool Fizyczny { get { return fizyczny; } set { fizyczny = value; } }
        /// <summary>
        /// Read from tns:NIP for a non-natural person and etd:NIP for a natural person; saving
        /// strips dashes and spaces through prepareNIP.
        /// </summary>
        private string nIP = "";
        public string NIP { get { return nIP; } set { nIP = value; } }
        private string pelnaNazwa = "";
        public string PelnaNazwa { get { return pelnaNazwa; } set { pelnaNazwa = value; } }
        private string email = "";
        public string Email { get { return email; } set { email = value; } }
        private string telefon = "";
        public string Telefon { get { return telefon; } set { telefon = value; } }
        /// <summary>
        /// ImiePierwsze, Nazwisko and DataUrodzenia are written only when Fizyczny is true; loading
        /// a non-natural person does not clear them.
        /// </summary>
        private string imiePierwsze = "";
        public string ImiePierwsze { get { return imiePierwsze; } set { imiePierwsze = value; } }
        private string nazwisko = "";
        public string Nazwisko { get { return nazwisko; } set { nazwisko = value; } }
        /// <summary>
        /// Saved as a date without time through PrepareDateTimeSimple; the year-1900 default is
        /// written as is when nothing else is set.
        /// </summary>
        private DateTime dataUrodzenia = new DateTime(1900, 1, 1);
        public DateTime DataUrodzenia { get { return dataUrodzenia; } set { dataUrodzenia = value; } }

        // #####################################################################
        // ############### D E K L A R A C J A ################################# 
        // #####################################################################
        private string kodFormularzaDekl = "VAT-7";
        /// <summary>
        /// Written as the text of KodFormularzaDekl; the attributes on that element are chosen from
        /// Vat7MK instead, not from this value.
        /// </summary>
        public string KodFormularzaDekl { get { return kodFormularzaDekl; } set { kodFormularzaDekl = value; } }
        /// <summary>
        /// Text of WariantFormularzaDekl; loading a file overwrites the value the Vat7MK setter
        /// assigned.
        /// </summary>
        private string wariantFormularzaDekl = "21";
        public string WariantFormularzaDekl { get { return wariantFormularzaDekl; } set { wariantFormularzaDekl = value; } }
        /// <summary>
        /// The Kwartal element is written only when this holds text; the M and M2 branches of
        /// Vat7MK clear it, the K and K2 branches leave it unchanged.
        /// </summary>
        private string kwartal = "";
        public string Kwartal { get { return kwartal; } set { kwartal = value; } }

        /// <summary>
        /// Backing fields for declaration positions; all are decimals except p_61 and p_ORDZU,
        /// which are strings. p_540, p_560 and p_660 are positions written just before P_55, P_57
        /// and P_67.
        /// </summary>
        private decimal p_10 = 0;
        private decimal p_11 = 0;
        private decimal p_12 = 0;
        private decimal p_13 = 0;
        private decimal p_14 = 0;
        private decimal p_15 = 0;
        private decimal p_16 = 0;
        private decimal p_17 = 0;
        private decimal p_18 = 0;
        private decimal p_19 = 0;
        private decimal p_20 = 0;
        private decimal p_21 = 0;
        private decimal p_22 = 0;
        private decimal p_23 = 0;
        private decimal p_24 = 0;
        private decimal p_25 = 0;
        private decimal p_26 = 0;
        private decimal p_27 = 0;
        private decimal p_28 = 0;
        private decimal p_29 = 0;
        private decimal p_30 = 0;
        private decimal p_31 = 0;
        private decimal p_32 = 0;
        private decimal p_33 = 0;
        private decimal p_34 = 0;
        private decimal p_35 = 0;
        private decimal p_36 = 0;
        private decimal p_37 = 0;
        private decimal p_38 = 0;
        private decimal p_39 = 0;
        private decimal p_40 = 0;
        private decimal p_41 = 0;
        private decimal p_42 = 0;
        private decimal p_43 = 0;
        private decimal p_44 = 0;
        private decimal p_45 = 0;
        private decimal p_46 = 0;
        private decimal p_47 = 0;
        private decimal p_48 = 0;
        private decimal p_49 = 0;
        private decimal p_50 = 0;
        private decimal p_51 = 0;
        private decimal p_52 = 0;
        private decimal p_53 = 0;
        private decimal p_54 = 0;
        private decimal p_540 = 0;
        private decimal p_55 = 0;
        private decimal p_56 = 0;
        private decimal p_560 = 0;
        private decimal p_57 = 0;
        private decimal p_58 = 0;
        private decimal p_59 = 0;
        private decimal p_60 = 0;
        /// <summary>
        /// The only string among P_10 to P_69, so loading, saving and resetDeklaracja each test its
        /// name to treat it as text instead of a number.
        /// </summary>
        private string p_61 = "";
        private decimal p_62 = 0;
        private decimal p_63 = 0;
        private decimal p_64 = 0;
        private decimal p_65 = 0;
        private decimal p_66 = 0;
        private decimal p_660 = 0;
        private decimal p_67 = 0;
        private decimal p_68 = 0;
        private decimal p_69 = 0;
        /// <summary>
        /// Written after all numbered positions, and only when it holds text.
        /// </summary>
        private string p_ORDZU = "";
        /// <summary>
        /// These property names are matched by string in loadFromXml, prepareXmlDeklaracja and
        /// resetDeklaracja, so each must keep the exact form P_ followed by the number.
        /// </summary>
        public decimal P_10 { get { return p_10; } set { p_10 = value; } }
        public decimal P_11 { get { return p_11; } set { p_11 = value; } }
        public decimal P_12 { get { return p_12; } set { p_12 = value; } }
        public decimal P_13 { get { return p_13; } set { p_13 = value; } }
        public decimal P_14 { get { return p_14; } set { p_14 = value; } }
        public decimal P_15 { get { return p_15; } set { p_15 = value; } }
        public decimal P_16 { get { return p_16; } set { p_16 = value; } }
        public decimal P_17 { get { return p_17; } set { p_17 = value; } }
        public decimal P_18 { get { return p_18; } set { p_18 = value; } }
        public decimal P_19 { get { return p_19; } set { p_19 = value; } }
        public decimal P_20 { get { return p_20; } set { p_20 = value; } }
        public decimal P_21 { get { return p_21; } set { p_21 = value; } }
        public decimal P_22 { get { return p_22; } set { p_22 = value; } }
        public decimal P_23 { get { return p_23; } set { p_23 = value; } }
        public decimal P_24 { get { return p_24; } set { p_24 = value; } }
        public decimal P_25 { get { return p_25; } set { p_25 = value; } }
        public decimal P_26 { get { return p_26; } set { p_26 = value; } }
        public decimal P_27 { get { return p_27; } set { p_27 = value; } }
        public decimal P_28 { get { return p_28; } set { p_28 = value; } }
        public decimal P_29 { get { return p_29; } set { p_29 = value; } }
        public decimal P_30 { get { return p_30; } set { p_30 = value; } }
        public decimal P_31 { get { return p_31; } set { p_31 = value; } }
        public decimal P_32 { get { return p_32; } set { p_32 = value; } }
        public decimal P_33 { get { return p_33; } set { p_33 = value; } }
        public decimal P_34 { get { return p_34; } set { p_34 = value; } }
        public decimal P_35 { get { return p_35; } set { p_35 = value; } }
        public decimal P_36 { get { return p_36; } set { p_36 = value; } }
        public decimal P_37 { get { return p_37; } set { p_37 = value; } }
        public decimal P_38 { get { return p_38; } set { p_38 = value; } }
        public decimal P_39 { get { return p_39; } set { p_39 = value; } }
        public decimal P_40 { get { return p_40; } set { p_40 = value; } }
        public decimal P_41 { get { return p_41; } set { p_41 = value; } }
        public decimal P_42 { get { return p_42; } set { p_42 = value; } }
        public decimal P_43 { get { return p_43; } set { p_43 = value; } }
        public decimal P_44 { get { return p_44; } set { p_44 = value; } }
        public decimal P_45 { get { return p_45; } set { p_45 = value; } }
        public decimal P_46 { get { return p_46; } set { p_46 = value; } }
        public decimal P_47 { get { return p_47; } set { p_47 = value; } }
        public decimal P_48 { get { return p_48; } set { p_48 = value; } }
        public decimal P_49 { get { return p_49; } set { p_49 = value; } }
        public decimal P_50 { get { return p_50; } set { p_50 = value; } }
        public decimal P_51 { get { return p_51; } set { p_51 = value; } }
        public decimal P_52 { get { return p_52; } set { p_52 = value; } }
        public decimal P_53 { get { return p_53; } set { p_53 = value; } }
        public decimal P_54 { get { return p_54; } set { p_54 = value; } }
        public decimal P_540 { get { return p_540; } set { p_540 = value; } }
        public decimal P_55 { get { return p_55; } set { p_55 = value; } }
        public decimal P_56 { get { return p_56; } set { p_56 = value; } }
        public decimal P_560 { get { return p_560; } set { p_560 = value; } }
        public decimal P_57 { get { return p_57; } set { p_57 = value; } }
        public decimal P_58 { get { return p_58; } set { p_58 = value; } }
        public decimal P_59 { get { return p_59; } set { p_59 = value; } }
        public decimal P_60 { get { return p_60; } set { p_60 = value; } }
        public string P_61 { get { return p_61; } set { p_61 = value; } }
        public decimal P_62 { get { return p_62; } set { p_62 = value; } }
        public decimal P_63 { get { return p_63; } set { p_63 = value; } }
        public decimal P_64 { get { return p_64; } set { p_64 = value; } }
        public decimal P_65 { get { return p_65; } set { p_65 = value; } }
        public decimal P_66 { get { return p_66; } set { p_66 = value; } }
        public decimal P_660 { get { return p_660; } set { p_660 = value; } }
        public decimal P_67 { get { return p_67; } set { p_67 = value; } }
        public decimal P_68 { get { return p_68; } set { p_68 = value; } }
        public decimal P_69 { get { return p_69; } set { p_69 = value; } }
        public string P_ORDZU { get { return p_ORDZU; } set { p_ORDZU = value; } }

        /// <summary>
        /// Always written as a Pouczenia element through InnerXml; CountDeklaracjaNoReset sets it
        /// to "1".
        /// </summary>
        private string pouczenia = "1";
        public string Pouczenia { get { return pouczenia; } set { pouczenia = value; } }

        
        // #####################################################################
        // ############### E W I D E N C J A ################################### 
        // #####################################################################
        private XmlDocument xml = new XmlDocument();

        /// <summary>
        /// tns, etd and xsi are the active namespaces: loadFromXml binds its XPath prefixes to them
        /// and every element created on save uses them. The Vat7MK setter replaces them with one of
        /// the alternatives below.
        /// </summary>
        private string etd = "http://crd.gov.pl/xml/schematy/dziedzinowe/mf/2020/03/11/eD/DefinicjeTypy/";
        /// <summary>
        /// Value the K and M branches of Vat7MK put back into etd, so switching from K2 or M2 to K
        /// or M restores it.
        /// </summary>
        private string etd_1 = "http://crd.gov.pl/xml/schematy/dziedzinowe/mf/2020/03/11/eD/DefinicjeTypy/";
        private string tns = "http://crd.gov.pl/wzor/2020/05/08/9393/";
        private string xsi = "http://www.w3.org/2001/XMLSchema-instance";

        /// <summary>
        /// Alternatives taken by the K2 and M2 branches; xsi_2 holds the same text as the initial
        /// xsi.
        /// </summary>
        private string etd_2 = "http://crd.gov.pl/xml/schematy/dziedzinowe/mf/2021/06/08/eD/DefinicjeTypy/";
        private string tns_2 = "http://crd.gov.pl/wzor/2021/12/27/11148/";
        private string xsi_2 = "http://www.w3.org/2001/XMLSchema-instance";

        /// <summary>
        /// Per-form namespaces checked by loadFromXml; each Vat7MK branch takes tns from its own.
        /// </summary>
        private string tnsK = "http://crd.gov.pl/wzor/2020/05/08/9394/";
        /// <summary>
        /// The M branch copies this into tns; its text also equals the initial value of tns, so a
        /// fresh instance already uses the M namespace.
        /// </summary>
        private string tnsM = "http://crd.gov.pl/wzor/2020/05/08/9393/";

        /// <summary>
        /// Searched for in the raw file text by loadFromXml to recognise the K2 and M2 variants.
        /// </summary>
        private string tnsK_2 = "http://crd.gov.pl/wzor/2021/12/27/11149/";
        private string tnsM_2 = "http://crd.gov.pl/wzor/2021/12/27/11148/";

        /// <summary>
        /// Only the setter below writes this field, and only with "K", "M", "K2" or "M2", so
        /// prepareXmlDeklaracja always finds one of its four cases.
        /// </summary>
        private string vat7MK = "M";
        public string Vat7MK { 
            get { return vat7MK; } 
            set { 
                // Comparisons run on the lower-cased value, so "k2" and "K2" act alike; any other
                // text leaves every field unchanged, and a null value throws at ToLower.
                if(value.ToLower() == "k") 
                {
                    // K keeps the current xsi and Kwartal and only sets etd back to etd_1, so
                    // switching from K2 or M2 to K leaves xsi at xsi_2, which has the same text.
                    vat7MK = "K";
                    tns = tnsK;
                    etd = etd_1;

                    KodFormularzaDekl = "VAT-7K";
                    KodSystemowy = "JPK_V7K (1)";
                    WersjaSchemy = "1-2E";
                    WariantFormularza = "1";
                    WariantFormularzaDekl = "15";
                }
                else if(value.ToLower() == "m")
                {
                    // M also clears Kwartal, so a quarter set before switching to M is not
                    // written.
                    vat7MK = "M";
                    tns = tnsM;
                    etd = etd_1;

                    KodFormularzaDekl = "VAT-7";
                    KodSystemowy = "JPK_V7M (1)";
                    WersjaSchemy = "1-2E";
                    WariantFormularza = "1";
                    Kwartal = "";
                    WariantFormularzaDekl = "21";
                }
                else if(value.ToLower() == "k2")
                {
                    // K2 and M2 move etd and xsi to the second set of namespaces, which affects
                    // both the XPath prefixes on load and the namespaces of elements created on
                    // save.
                    etd = etd_2;
                    xsi = xsi_2;

                    vat7MK = "K2";
                    tns = tnsK_2;

                    KodFormularzaDekl = "VAT-7K";
                    KodSystemowy = "JPK_V7K (2)";
                    WersjaSchemy = "1-0E";
                    WariantFormularza = "2";
                    WariantFormularzaDekl = "16";
                }
                else if (value.ToLower() == "m2")
                {
                    // M2 takes tns from tns_2, whose text matches tnsM_2.
                    tns = tns_2;
                    etd = etd_2;
                    xsi = xsi_2;

                    vat7MK = "M2";

                    KodFormularzaDekl = "VAT-7";
                    KodSystemowy = "JPK_V7M (2)";
                    WersjaSchemy = "1-0E";
                    WariantFormularza = "2";
                    Kwartal = "";
                    WariantFormularzaDekl = "22";
                }
            } 
        }
        /// <summary>
        /// Set by loadFromXml from whether the file had a Deklaracja element; SaveToFile takes its
        /// own flags and does not read this one.
        /// </summary>
        private bool generujDeklaracje = true;
        public bool GenerujDeklaracje { get { return generujDeklaracje; } set { generujDeklaracje = value; } }

        /// <summary>
        /// Set by loadFromXml from whether the file had an Ewidencja element; also not read by
        /// SaveToFile.
        /// </summary>
        private bool generujEwidencje = true;
        public bool GenerujEwidencje { get { return generujEwidencje; } set { generujEwidencje = value; } }

        /// <summary>
        /// The lists are exposed without a setter, so callers can add or remove rows but not
        /// replace the list; loadFromXml appends to them.
        /// </summary>
        private List<JpkVatSprzedazWiersz> sprzedaz = new List<JpkVatSprzedazWiersz>();
        private List<JpkVatZakupWiersz> zakupy = new List<JpkVatZakupWiersz>();

        public List<JpkVatSprzedazWiersz> Sprzedaz { get { return sprzedaz; } }
        public List<JpkVatZakupWiersz> Zakupy { get { return zakupy; } }

        // #####################################################################
        // ############### F U N K C J E #######################################
        // #####################################################################

        public bool LoadFromFile(string filename)
        {
            // Any exception from opening, reading or parsing makes the method return false instead
            // of throwing; the caught exception is not kept.
            bool result = true;
            try
            {
                // read file to string
                string xml = "";
                // A BOM-less UTF-8 encoding is passed, and this StreamReader constructor still
                // honours a byte order mark at the start of the file.
                Encoding encoding = new UTF8Encoding(false);
                using(StreamReader sr = new StreamReader(filename, encoding))
                {
                    xml = sr.ReadToEnd();
                }

                // Parsing works on the whole text because variant detection below searches the raw
                // string and not the parsed tree.
                loadFromXml(xml);
            }
            catch(Exception e)
            {
                return false;
            }

            return result;
        }


        private void loadFromXml(string _xml)
        {
            // Replaces the previously loaded or prepared tree; properties and row lists are not
            // reset, so values absent from the file can survive from earlier use.
            xml = new XmlDocument();
            // With no resolver, LoadXml does not fetch external DTDs or entities that the text
            // refers to.
            xml.XmlResolver = null;
            xml.LoadXml(_xml);
            

            // wersja formularza:
            if (_xml.Contains(tnsK))
            {
                // Detection is a substring search in the raw text, tried as K, K2, M, M2; the
                // first match runs the Vat7MK setter, which rewrites namespaces and header
                // defaults before anything is read, so values read below override those defaults.
                // With no match the namespaces of the current variant stay active and the queries
                // may find nothing.
                Vat7MK = "K";
            }
            else if(_xml.Contains(tnsK_2))
            {
                Vat7MK = "K2";
            }
            else if(_xml.Contains(tnsM))
            {
                Vat7MK = "M";
            }
            else if(_xml.Contains(tnsM_2))
            {
                Vat7MK = "M2";
            }


            
            // The manager must be built after Vat7MK has run, because it captures the tns, etd and
            // xsi values present at this moment.
            XmlNamespaceManager mgr = new XmlNamespaceManager(xml.NameTable);

            mgr.AddNamespace("tns", tns);
            mgr.AddNamespace("etd", etd);
            mgr.AddNamespace("xsi", xsi); 




            XmlNodeList nodeList;



            // The XPath here matches by namespace URI through mgr, but the helpers called on each
            // found node look children up by qualified name, so they rely on the file using the
            // literal prefixes tns and etd.
            nodeList = xml.SelectNodes("//tns:JPK/tns:Naglowek", mgr);

            foreach (XmlNode n in nodeList)
            {
                // getNStringValue returns "" for a missing child, so an absent header element
                // blanks the property instead of keeping its previous value; missing dates become
                // the year-1900 default.
                KodFormularza = getNStringValue(n, "tns:KodFormularza");
                WariantFormularza = getNStringValue(n, "tns:WariantFormularza");
                DataWytworzeniaJPK = getNDateValue(n, "tns:DataWytworzeniaJPK");
                NazwaSystemu = getNStringValue(n, "tns:NazwaSystemu");
                CelZlozenia = getNStringValue(n, "tns:CelZlozenia");
                KodUrzedu = getNStringValue(n, "tns:KodUrzedu");
                Rok = getNStringValue(n, "tns:Rok");
                Miesiac = getNStringValue(n, "tns:Miesiac");
            }

            // Podmiot1 may hold either person element; each child is tested by local name only.
            nodeList = xml.SelectNodes("//tns:JPK/tns:Podmiot1", mgr);


            foreach (XmlNode n in nodeList)
            {
                foreach (XmlNode nn in n.ChildNodes)
                {
                    // All non-natural person fields are tns-prefixed; if both person kinds appear,
                    // the one that comes later decides Fizyczny and NIP.
                    if (nn.LocalName == "OsobaNiefizyczna")
                    {
                        NIP = getNStringValue(nn, "tns:NIP");
                        PelnaNazwa = getNStringValue(nn, "tns:PelnaNazwa");
                        Email = getNStringValue(nn, "tns:Email");
                        Telefon = getNStringValue(nn, "tns:Telefon");
                        Fizyczny = false;
                    }

                    if (nn.LocalName == "OsobaFizyczna")
                    {
                        // Identity fields of a natural person are read with the etd prefix,
                        // contact fields with tns, matching how prepareXmlPodmiot1OsobaFizyczna
                        // writes them.
                        NIP = getNStringValue(nn, "etd:NIP");
                        ImiePierwsze = getNStringValue(nn, "etd:ImiePierwsze");
                        Nazwisko = getNStringValue(nn, "etd:Nazwisko");
                        DataUrodzenia = getNDateValue(nn, "etd:DataUrodzenia");
                        Email = getNStringValue(nn, "tns:Email");
                        Telefon = getNStringValue(nn, "tns:Telefon");
                        Fizyczny = true;
                    }


                }
            }

            

            // Presence of the section, not its content, sets GenerujDeklaracje.
            nodeList = xml.SelectNodes("//tns:JPK/tns:Deklaracja", mgr);
            if (nodeList.Count == 0)
            {
                GenerujDeklaracje = false;
            }
            else
            {
                GenerujDeklaracje = true;
            }
            foreach (XmlNode n in nodeList)
            {
                foreach (XmlNode nn in n.ChildNodes)
                {
                    if (nn.LocalName == "Naglowek")
                    {
                        // Read after Vat7MK ran, so the file's values replace the setter's
                        // defaults; a missing element sets "".
                        KodFormularzaDekl = getNStringValue(nn, "tns:KodFormularzaDekl");
                        WariantFormularzaDekl = getNStringValue(nn, "tns:WariantFormularzaDekl");
                        Kwartal = getNStringValue(nn, "tns:Kwartal");
                    }
                    else if(nn.LocalName == "PozycjeSzczegolowe")
                    {
                        // P_10 ... P_69
                        for (int i = 10; i <= 69; i++)
                        {
                            // For example i = 10 gives "P_10"; the same string names the XML
                            // element and the property to set.
                            string field = "P_" + i.ToString("F0");

                            // The setProperty* helpers swallow a missing element, so a position
                            // absent from the file keeps its current value, while an empty element
                            // sets 0 or "".
                            if (field == "P_61")
                                setPropertyStringValue(this, nn, field);
                            else
                                setPropertyDecimalValue(this, nn, field);
                        }


                        // The loop only forms two-digit names, so these three positions are read
                        // separately.
                        setPropertyDecimalValue(this, nn, "P_540");
                        setPropertyDecimalValue(this, nn, "P_560");
                        setPropertyDecimalValue(this, nn, "P_660");

                        // Read as text; a blank value becomes "".
                        setPropertyStringValue(this, nn, "P_ORDZU");

                    }
                    else if (nn.LocalName == "Pouczenia")
                    {
                        // Takes the element's full text content.
                        Pouczenia = nn.InnerText;
                    }

                }
            }

            
            
            // Presence of the section sets GenerujEwidencje; rows are appended to the existing
            // lists, so loading twice into one instance duplicates them.
            nodeList = xml.SelectNodes("//tns:JPK/tns:Ewidencja", mgr);
            if (nodeList.Count == 0)
            {
                GenerujEwidencje = false;
            }
            else
            {
                GenerujEwidencje = true;
            }
            foreach (XmlNode n in nodeList)
            {
                foreach (XmlNode nn in n.ChildNodes)
                {
                    if(nn.LocalName == "SprzedazWiersz")
                    {
                        // Fields read through the getN* helpers get "", 0 or the year-1900 date
                        // when their element is missing.
                        JpkVatSprzedazWiersz wiersz = new JpkVatSprzedazWiersz();
                        wiersz.LpSprzedazy = getNIntValue(nn, "tns:LpSprzedazy");
                        wiersz.KodKrajuNadaniaTIN = getNStringValue(nn, "tns:KodKrajuNadaniaTIN");
                        wiersz.NrKontrahenta = getNStringValue(nn, "tns:NrKontrahenta");
                        wiersz.NazwaKontrahenta = getNStringValue(nn, "tns:NazwaKontrahenta");
                        wiersz.DowodSprzedazy = getNStringValue(nn, "tns:DowodSprzedazy");
                        wiersz.DataWystawienia = getNDateValue(nn, "tns:DataWystawienia");
                        wiersz.DataSprzedazy = getNDateValue(nn, "tns:DataSprzedazy");
                        wiersz.TypDokumentu = getNStringValue(nn, "tns:TypDokumentu");

                        //  GTU_01 ... GTU_13
                        for (int i = 1; i <= 13; i++)
                        {
                            // Zero-pads one-digit numbers: i = 3 gives "GTU_03", i = 12 gives
                            // "GTU_12"; the row property has the same name as the element.
                            string field = "GTU_";
                            if (i < 10)
                            {
                                field = field + "0" + i.ToString();
                            }
                            else
                            {
                                field += i.ToString();
                            }

                            setPropertyIntValue(wiersz, nn, field);
                        }

                        // Element names differ from property names here (SW goes to IndicatorSw,
                        // MPP to SalesMppFlag); text "1" gives 1, a missing or non-numeric element
                        // gives 0.
                        wiersz.IndicatorSw = getNIntValue(nn, "tns:SW");
                        wiersz.IndicatorEe = getNIntValue(nn, "tns:EE");
                        wiersz.IndicatorTp = getNIntValue(nn, "tns:TP");
                        wiersz.IndicatorTtWnt = getNIntValue(nn, "tns:TT_WNT");
                        wiersz.IndicatorTtD = getNIntValue(nn, "tns:TT_D");
                        wiersz.IndicatorMrT = getNIntValue(nn, "tns:MR_T");
                        wiersz.IndicatorMrUz = getNIntValue(nn, "tns:MR_UZ");
                        wiersz.IndicatorI42 = getNIntValue(nn, "tns:I_42");
                        wiersz.IndicatorI63 = getNIntValue(nn, "tns:I_63");
                        wiersz.IndicatorBSpv = getNIntValue(nn, "tns:B_SPV");
                        wiersz.B_SPV_DOSTAWA = getNIntValue(nn, "tns:B_SPV_DOSTAWA");
                        wiersz.B_MPV_PROWIZJA = getNIntValue(nn, "tns:B_MPV_PROWIZJA");
                        wiersz.SalesMppFlag = getNIntValue(nn, "tns:MPP");
                        wiersz.WSTO_EE = getNIntValue(nn, "tns:WSTO_EE");
                        wiersz.IndicatorIed = getNIntValue(nn, "tns:IED");
                        wiersz.KorektaPodstawyOpodt = getNIntValue(nn, "tns:KorektaPodstawyOpodt");
                        // A missing payment date leaves the year-1900 value, which
                        // prepareXmlSprzedazWiersz treats as "do not write".
                        wiersz.TerminPlatnosci = getNDateValue(nn, "tns:TerminPlatnosci");
                        wiersz.DataZaplaty = getNDateValue(nn, "tns:DataZaplaty");
                        //  K_10 ... K_36
                        for (int i = 10; i <= 36; i++)
                        {
                            // Element K_15, for example, is stored in property AmountK15; an empty
                            // element gives 0 and an absent one leaves the default.
                            string field = "K_";

                            field += i.ToString();

                            setPropertyDecimalValue(wiersz, nn, field, "AmountK" + i.ToString());
                        }


                        // Missing or unparseable text gives 0, which makes saving leave the
                        // element out.
                        wiersz.SprzedazVAT_Marza = getNDecimalValue(nn, "tns:SprzedazVAT_Marza");
                        
                        // The row is added only after all its fields are filled.
                        sprzedaz.Add(wiersz);
                    }
                    else if(nn.LocalName == "ZakupWiersz")
                    {
                        // Purchase rows follow the same pattern as sales rows with their own
                        // element names.
                        JpkVatZakupWiersz wiersz = new JpkVatZakupWiersz();

                        wiersz.LpZakupu = getNIntValue(nn, "tns:LpZakupu");
                        wiersz.KodKrajuNadaniaTIN = getNStringValue(nn, "tns:KodKrajuNadaniaTIN");
                        wiersz.NrDostawcy = getNStringValue(nn, "tns:NrDostawcy");
                        wiersz.NazwaDostawcy = getNStringValue(nn, "tns:NazwaDostawcy");
                        wiersz.DowodZakupu = getNStringValue(nn, "tns:DowodZakupu");
                        wiersz.DataZakupu = getNDateValue(nn, "tns:DataZakupu");
                        wiersz.DataWplywu = getNDateValue(nn, "tns:DataWplywu");
                        wiersz.DokumentZakupu = getNStringValue(nn, "tns:DokumentZakupu");
                        // The purchase MPP element goes to PurchaseMppFlag, not to the sales flag.
                        wiersz.PurchaseMppFlag = getNIntValue(nn, "tns:MPP");
                        wiersz.IndicatorImp = getNIntValue(nn, "tns:IMP");

                        for (int i = 40; i <= 47; i++)
                        {
                            // Element K_40 goes to property PurchaseAmountK40, and likewise up to
                            // K_47.
                            string field = "K_";

                            field += i.ToString();

                            setPropertyDecimalValue(wiersz, nn, field, "PurchaseAmountK" + i.ToString());
                        }

                        wiersz.ZakupVAT_Marza = getNDecimalValue(nn, "tns:ZakupVAT_Marza");

                        // Appended, like sales rows, without any check against rows already
                        // present.
                        zakupy.Add(wiersz);
                    }
                }
            }
            

        }


        /// <summary>
        /// deklaracja and ewidencja decide which optional sections are written; header and Podmiot1
        /// are always written.
        /// </summary>
        public bool SaveToFile(string filePath, bool deklaracja, bool ewidencja)
        {

            // Runs outside the try, so an exception while building the tree reaches the caller,
            // while only a failed write turns into false.
            prepareXml(deklaracja, ewidencja);

            try
            {
                

                // Save the document to a file and auto-indent the output.
                Encoding encoding = new UTF8Encoding(false);
                // append is false, so an existing file is overwritten; the encoding writes no byte
                // order mark.
                using (TextWriter sw = new StreamWriter(filePath, false, encoding))
                {
                    // The output carries the utf-8 declaration that prepareXml appended as the
                    // first child.
                    xml.Save(sw);
                }
            } catch(Exception e)
            {
                
                return false;
            }

            return true;
        }


        private void prepareXml(bool deklaracja, bool ewidencja)
        {
            // Every builder calls xml.CreateElement on this field, and nodes can only be appended
            // inside the document that created them, so the builders run only after this new
            // document is assigned.
            xml = new XmlDocument();

            xml.AppendChild(xml.CreateXmlDeclaration("1.0", "utf-8", null));
            // The root is created in the tns namespace with the tns prefix, which fixes the prefix
            // loadFromXml later depends on.
            XmlElement root = xml.CreateElement("tns", "JPK", tns);
            xml.AppendChild(root);
            // Declaring xsi and etd on the root puts them in the output even when no element uses
            // them; etd elements appear only for a natural person.
            XmlAttribute xmlnsxsi = xml.CreateAttribute("xmlns:xsi");
            xmlnsxsi.InnerXml = xsi;
            root.Attributes.Append(xmlnsxsi);
            XmlAttribute xmlnstns = xml.CreateAttribute("xmlns:tns");
            xmlnstns.InnerXml = tns;
            root.Attributes.Append(xmlnstns);
            XmlAttribute xmlnsetd = xml.CreateAttribute("xmlns:etd");
            xmlnsetd.InnerXml = etd;
            root.Attributes.Append(xmlnsetd);

            // Child order is header, Podmiot1, then the optional Deklaracja and Ewidencja, in the
            // order they are appended here.
            XmlElement naglowek = prepareXmlNaglowek();
            root.AppendChild(naglowek);

            XmlElement podmiot;
            // Exactly one Podmiot1 form is written, chosen by Fizyczny.
            if (Fizyczny)
            {
                podmiot = prepareXmlPodmiot1OsobaFizyczna();
            }
            else
            {
                podmiot = prepareXmlPodmiot1OsobaNiefizyczna();
            }
            root.AppendChild(podmiot);

            // Writes the P_ values as they stand; this method does not compute them, so the totals
            // come from a prior CountDeklaracja call or from the loaded file.
            if (deklaracja)
            {
                XmlElement dekl = prepareXmlDeklaracja();
                root.AppendChild(dekl);
            }
            
            // The register lists all sales rows followed by their control block, then all purchase
            // rows followed by theirs.
            if (ewidencja)
            {
                XmlElement ewidencja1 = xml.CreateElement("tns", "Ewidencja", tns);
                root.AppendChild(ewidencja1);

                // Rows are written in list order, each with its own Lp value; nothing renumbers
                // them.
                foreach (JpkVatSprzedazWiersz wiersz in sprzedaz)
                {
                    XmlElement sp = prepareXmlSprzedazWiersz(wiersz);
                    ewidencja1.AppendChild(sp);
                }

                XmlElement sprzedazCtrl = xml.CreateElement("tns", "SprzedazCtrl", tns);
                ewidencja1.AppendChild(sprzedazCtrl);

                // Counts every sales row, including those of type FP that countSprzedazSum leaves
                // out; three rows of which one is FP give a count of 3.
                XmlElement sprzedazCtrlilosc = xml.CreateElement("tns", "LiczbaWierszySprzedazy", tns);
                sprzedazCtrl.AppendChild(sprzedazCtrlilosc);
                sprzedazCtrlilosc.InnerXml = sprzedaz.Count.ToString("F0");

                XmlElement sprzedazCtrlsum = xml.CreateElement("tns", "PodatekNalezny", tns);
                sprzedazCtrl.AppendChild(sprzedazCtrlsum);
                // The sum is formatted with two decimals by prepareNumber.
                sprzedazCtrlsum.InnerXml = prepareNumber(countSprzedazSum());

                // Purchase rows come after the sales control block.
                foreach (JpkVatZakupWiersz wiersz in zakupy)
                {
                    XmlElement sp = prepareXmlZakupWiersz(wiersz);
                    ewidencja1.AppendChild(sp);
                }

                XmlElement zakupCtrl = xml.CreateElement("tns", "ZakupCtrl", tns);
                ewidencja1.AppendChild(zakupCtrl);

                XmlElement zakupCtrlilosc = xml.CreateElement("tns", "LiczbaWierszyZakupow", tns);
                zakupCtrl.AppendChild(zakupCtrlilosc);
                // Counts every purchase row.
                zakupCtrlilosc.InnerXml = zakupy.Count.ToString("F0");

                XmlElement zakupCtrlsum = xml.CreateElement("tns", "PodatekNaliczony", tns);
                zakupCtrl.AppendChild(zakupCtrlsum);
                // Sum of purchase tax columns from countZakupySum, with two decimals.
                zakupCtrlsum.InnerXml = prepareNumber(countZakupySum());
            }
        }


        private XmlElement prepareXmlNaglowek()
        {
            // Builds the header from the properties in a fixed element order.
            XmlElement e = xml.CreateElement("tns", "Naglowek", tns);
            
            XmlElement tnsKodFormularza = xml.CreateElement("tns", "KodFormularza", tns);
            e.AppendChild(tnsKodFormularza);
            tnsKodFormularza.InnerXml = KodFormularza;
            // The attributes come from KodSystemowy and WersjaSchemy, which only the Vat7MK setter
            // or the caller sets.
            XmlAttribute kodFormularzaKodSys = xml.CreateAttribute("kodSystemowy");
            kodFormularzaKodSys.InnerXml = KodSystemowy;
            tnsKodFormularza.Attributes.Append(kodFormularzaKodSys);
            XmlAttribute wersjaSchemy = xml.CreateAttribute("wersjaSchemy");
            wersjaSchemy.InnerXml = WersjaSchemy;
            tnsKodFormularza.Attributes.Append(wersjaSchemy);

            XmlElement tnsWariantFormularza = xml.CreateElement("tns", "WariantFormularza", tns);
            e.AppendChild(tnsWariantFormularza);
            tnsWariantFormularza.InnerXml = WariantFormularza;

            XmlElement tnsDataWytworzeniaJPK = xml.CreateElement("tns", "DataWytworzeniaJPK", tns);
            e.AppendChild(tnsDataWytworzeniaJPK);
            // Written with date and time down to seconds.
            tnsDataWytworzeniaJPK.InnerXml = PrepareDateTime(DataWytworzeniaJPK);

            XmlElement tnsNazwaSystemu = xml.CreateElement("tns", "NazwaSystemu", tns);
            e.AppendChild(tnsNazwaSystemu);
            tnsNazwaSystemu.InnerXml = prepareNoEmptyString(NazwaSystemu);

            XmlElement tnsCelZlozenia = xml.CreateElement("tns", "CelZlozenia", tns);
            // The poz attribute has fixed text and is attached before the value is set.
            XmlAttribute celZlozeniaAttPoz = xml.CreateAttribute("poz");
            celZlozeniaAttPoz.InnerXml = "P_7";
            tnsCelZlozenia.Attributes.Append(celZlozeniaAttPoz);
            e.AppendChild(tnsCelZlozenia);
            // Written as is through InnerXml, so an empty CelZlozenia gives an empty element.
            tnsCelZlozenia.InnerXml = CelZlozenia;

            XmlElement tnsKodUrzedu = xml.CreateElement("tns", "KodUrzedu", tns);
            e.AppendChild(tnsKodUrzedu);
            // KodUrzedu, Rok and Miesiac pass through prepareNoEmptyString, so a blank becomes
            // "BRAK".
            tnsKodUrzedu.InnerXml = prepareNoEmptyString(KodUrzedu);

            XmlElement tnsRok = xml.CreateElement("tns", "Rok", tns);
            e.AppendChild(tnsRok);
            tnsRok.InnerXml = prepareNoEmptyString(Rok);

            XmlElement tnsMiesiac = xml.CreateElement("tns", "Miesiac", tns);
            e.AppendChild(tnsMiesiac);
            tnsMiesiac.InnerXml = prepareNoEmptyString(Miesiac);            
            


            return e;
        }


        private XmlElement prepareXmlPodmiot1OsobaNiefizyczna()
        {
            // Both Podmiot1 builders set the same fixed rola attribute.
            XmlElement e = xml.CreateElement("tns", "Podmiot1", tns);
            XmlAttribute e_att = xml.CreateAttribute("rola");
            e_att.InnerXml = "Podatnik";
            e.Attributes.Append(e_att);

            // The variable name aside, this creates OsobaNiefizyczna, and all its children are in
            // the tns namespace.
            XmlElement tnsOsobaFizyczna = xml.CreateElement("tns", "OsobaNiefizyczna", tns);
            e.AppendChild(tnsOsobaFizyczna);
            
            XmlElement OsobaFizyczna_NIP = xml.CreateElement("tns", "NIP", tns);
            tnsOsobaFizyczna.AppendChild(OsobaFizyczna_NIP);
            // Dashes and spaces are removed and an empty result becomes "BRAK".
            OsobaFizyczna_NIP.InnerXml = prepareNIP(NIP);

            XmlElement OsobaFizyczna_PelnaNazwa = xml.CreateElement("tns", "PelnaNazwa", tns);
            tnsOsobaFizyczna.AppendChild(OsobaFizyczna_PelnaNazwa);
            // InnerText escapes characters such as & and < in the name, while the InnerXml setters
            // used for most other values parse their text as markup.
            OsobaFizyczna_PelnaNazwa.InnerText = prepareNoEmptyString(PelnaNazwa);

            XmlElement OsobaFizyczna_Email = xml.CreateElement("tns", "Email", tns);
            tnsOsobaFizyczna.AppendChild(OsobaFizyczna_Email);
            // The Email element is always present, with "BRAK" when blank.
            OsobaFizyczna_Email.InnerXml = prepareNoEmptyString(Email);


            // Telefon is written only when it has non-blank text, and then untrimmed.
            if (Telefon.Trim() != "")
            {
                XmlElement OsobaFizyczna_Telefon = xml.CreateElement("tns", "Telefon", tns);
                tnsOsobaFizyczna.AppendChild(OsobaFizyczna_Telefon);
                OsobaFizyczna_Telefon.InnerXml = Telefon;
            }

            return e;
        }

        private XmlElement prepareXmlPodmiot1OsobaFizyczna()
        {
            // Builds the natural-person form; identity fields go into the etd namespace and
            // contact fields into tns.
            XmlElement e = xml.CreateElement("tns", "Podmiot1", tns);
            XmlAttribute e_att = xml.CreateAttribute("rola");
            e_att.InnerXml = "Podatnik";
            e.Attributes.Append(e_att);

            XmlElement tnsOsobaFizyczna = xml.CreateElement("tns", "OsobaFizyczna", tns);
            e.AppendChild(tnsOsobaFizyczna);

            // NIP uses the etd prefix here, matching the etd:NIP lookup in loadFromXml.
            XmlElement OsobaFizyczna_NIP = xml.CreateElement("etd", "NIP", etd);
            tnsOsobaFizyczna.AppendChild(OsobaFizyczna_NIP);
            OsobaFizyczna_NIP.InnerXml = prepareNIP(NIP);

            

            XmlElement OsobaFizyczna_ImiePierwsze = xml.CreateElement("etd", "ImiePierwsze", etd);
            tnsOsobaFizyczna.AppendChild(OsobaFizyczna_ImiePierwsze);
            OsobaFizyczna_ImiePierwsze.InnerXml = prepareNoEmptyString(ImiePierwsze);

            XmlElement OsobaFizyczna_Nazwisko = xml.CreateElement("etd", "Nazwisko", etd);
            tnsOsobaFizyczna.AppendChild(OsobaFizyczna_Nazwisko);
            OsobaFizyczna_Nazwisko.InnerXml = prepareNoEmptyString(Nazwisko);


            XmlElement OsobaFizyczna_DataUrodzenia = xml.CreateElement("etd", "DataUrodzenia", etd);
            tnsOsobaFizyczna.AppendChild(OsobaFizyczna_DataUrodzenia);
            // Written as date only; the year-1900 default is written when no birth date was set.
            OsobaFizyczna_DataUrodzenia.InnerXml = PrepareDateTimeSimple(DataUrodzenia);



            // Email and Telefon follow the same rules as in the non-natural form.
            XmlElement OsobaFizyczna_Email = xml.CreateElement("tns", "Email", tns);
            tnsOsobaFizyczna.AppendChild(OsobaFizyczna_Email);
            OsobaFizyczna_Email.InnerXml = prepareNoEmptyString(Email);


            if (Telefon.Trim() != "")
            {
                XmlElement OsobaFizyczna_Telefon = xml.CreateElement("tns", "Telefon", tns);
                tnsOsobaFizyczna.AppendChild(OsobaFizyczna_Telefon);
                OsobaFizyczna_Telefon.InnerXml = Telefon;
            }

            return e;
        }


        private XmlElement prepareXmlDeklaracja()
        {
            // Builds Deklaracja with a header, the positions and Pouczenia, in that order.
            XmlElement element = xml.CreateElement("tns", "Deklaracja", tns);

            XmlElement naglowek = xml.CreateElement("tns", "Naglowek", tns);
            element.AppendChild(naglowek);


            XmlElement KodFormularzaDekl = xml.CreateElement("tns", "KodFormularzaDekl", tns);
            naglowek.AppendChild(KodFormularzaDekl);
            // The this. prefix reads the property, because a local variable with the same name
            // shadows it here.
            KodFormularzaDekl.InnerXml = this.KodFormularzaDekl;
            XmlAttribute KodFormularzaDeklKodSys = xml.CreateAttribute("kodSystemowy");
            // kodSystemowy has fixed text per variant and does not follow WariantFormularzaDekl,
            // so a loaded file with another declaration variant is still saved with these
            // attributes.
            if (Vat7MK == "K")
            {
                KodFormularzaDeklKodSys.InnerXml = "VAT-7K (15)";
            }else if(Vat7MK == "K2")
            {
                KodFormularzaDeklKodSys.InnerXml = "VAT-7K (16)";
            }else if(Vat7MK == "M")
            {
                KodFormularzaDeklKodSys.InnerXml = "VAT-7 (21)";
            }else if(Vat7MK == "M2")
            {
                KodFormularzaDeklKodSys.InnerXml = "VAT-7 (22)";
            }
            KodFormularzaDekl.Attributes.Append(KodFormularzaDeklKodSys);
            // kodPodatku and rodzajZobowiazania have fixed values for every variant.
            XmlAttribute KodFormularzaDeklKodPodatku = xml.CreateAttribute("kodPodatku");
            KodFormularzaDeklKodPodatku.InnerXml = "VAT";
            KodFormularzaDekl.Attributes.Append(KodFormularzaDeklKodPodatku);
            XmlAttribute KodFormularzaDeklRodzaj = xml.CreateAttribute("rodzajZobowiazania");
            KodFormularzaDeklRodzaj.InnerXml = "Z";
            KodFormularzaDekl.Attributes.Append(KodFormularzaDeklRodzaj);
            XmlAttribute KodFormularzaDeklWersjaSchemy = xml.CreateAttribute("wersjaSchemy");
            // wersjaSchemy is "1-2E" for K and M and "1-0E" for K2 and M2.
            if (Vat7MK == "K")
            {
                KodFormularzaDeklWersjaSchemy.InnerXml = "1-2E";
            }
            else if(Vat7MK == "K2")
            {
                KodFormularzaDeklWersjaSchemy.InnerXml = "1-0E";
            }
            else if (Vat7MK == "M")
            {
                KodFormularzaDeklWersjaSchemy.InnerXml = "1-2E";
            }
            else if (Vat7MK == "M2")
            {
                KodFormularzaDeklWersjaSchemy.InnerXml = "1-0E";
            }
            KodFormularzaDekl.Attributes.Append(KodFormularzaDeklWersjaSchemy);

            XmlElement WariantFormularzaDekl = xml.CreateElement("tns", "WariantFormularzaDekl", tns);
            naglowek.AppendChild(WariantFormularzaDekl);
            // The variant text comes from the property, which a loaded file or the Vat7MK setter
            // supplies.
            WariantFormularzaDekl.InnerXml = this.WariantFormularzaDekl;

            // Despite its name, empty ends up true only when Kwartal has text, and only then is
            // the Kwartal element written.
            bool empty = true;
            if (Kwartal == null) empty = false;
            else if (Kwartal == "") empty = false;


            if (empty)
            {

                XmlElement tnsKwartal = xml.CreateElement("tns", "Kwartal", tns);
                naglowek.AppendChild(tnsKwartal);
                if (this.Kwartal != null && this.Kwartal != "")
                {
                    tnsKwartal.InnerXml = this.Kwartal;
                }
            }

            // All numbered positions go into this element.
            XmlElement pozs = xml.CreateElement("tns", "PozycjeSzczegolowe", tns);
            element.AppendChild(pozs);


            // Properties are fetched once and then scanned by name for each position.
            Type type = typeof(JpkVat);
            PropertyInfo[] properties = type.GetProperties();

            // Positions are written in numeric order from 10 to 69, with P_540, P_560 and P_660
            // inserted at their places.
            for (int i = 10; i <= 69; i++)
            {
                string name = "";
                string value = "";

                // P_540 is written just before P_55, and only when its value is exactly 1.
                if (i == 55)
                {
                    name = "P_540";
                    value = "";

                    foreach (PropertyInfo prop in properties)
                    {
                        if (prop.Name == "P_540")
                        {
                            decimal dvalue = ToDecimalSafe(prop.GetValue(this, null));
                            value = prepareNumber1_empty(dvalue);

                            if (value != "")
                            {
                                XmlElement el = xml.CreateElement("tns", name, tns);
                                pozs.AppendChild(el);
                                el.InnerXml = value;
                            }
                        }

                    }
                }

                // P_560 goes between P_56 and P_57, again only when it is exactly 1.
                if (i == 57)
                {
                    name = "P_560";
                    value = "";

                    foreach (PropertyInfo prop in properties)
                    {
                        if (prop.Name == "P_560")
                        {
                            decimal dvalue = ToDecimalSafe(prop.GetValue(this, null));
                            value = prepareNumber1_empty(dvalue);

                            if (value != "")
                            {
                                XmlElement el = xml.CreateElement("tns", name, tns);
                                pozs.AppendChild(el);
                                el.InnerXml = value;
                            }
                        }

                    }
                }

                // P_660 goes between P_66 and P_67 under the same rule.
                if (i == 67)
                {
                    name = "P_660";
                    value = "";

                    foreach (PropertyInfo prop in properties)
                    {
                        if (prop.Name == "P_660")
                        {
                            decimal dvalue = ToDecimalSafe(prop.GetValue(this, null));
                            value = prepareNumber1_empty(dvalue);

                            if (value != "")
                            {
                                XmlElement el = xml.CreateElement("tns", name, tns);
                                pozs.AppendChild(el);
                                el.InnerXml = value;
                            }
                        }

                    }
                }


                name = "P_" + i.ToString();
                value = "";
                foreach (PropertyInfo prop in properties)
                {
                    if (prop.Name == name)
                    {
                        // These three are always written, even at zero: 0 gives "0", 150 gives
                        // "150" and 150.5 gives "150.50".
                        if (name == "P_38" || name == "P_46" || name == "P_51")
                        {
                            decimal dvalue = ToDecimalSafe(prop.GetValue(this, null));
                            value = prepareNumberInt(dvalue);
                        }
                        else if (name == "P_55" || name == "P_56" || name == "P_57" ||
                                name == "P_58" || name == "P_59" || name == "P_63" ||
                                name == "P_64" || name == "P_65" || name == "P_66" ||
                                name == "P_67")
                        {
                            // These positions act as flags: a value of exactly 1 writes "1", and
                            // any other value, 0 or 2 alike, leaves the element out.
                            decimal dvalue = ToDecimalSafe(prop.GetValue(this, null));
                            value = prepareNumber1_empty(dvalue);
                        }
                        else if (prop.PropertyType == typeof(decimal))
                        {
                            // Other decimals are left out at zero; whole numbers are written
                            // without decimals and others with two, so 1200 gives "1200" and
                            // 1200.4 gives "1200.40".
                            decimal dvalue = ToDecimalSafe(prop.GetValue(this, null));
                            value = prepareEmptyNumberInt(dvalue);
                        }
                        else if (prop.PropertyType == typeof(string))
                        {
                            // P_61 is written as its text and left out when empty.
                            object ovalue = prop.GetValue(this, null);
                            if (ovalue == null)
                            {
                                value = "";
                            }
                            else
                            {
                                value = ovalue.ToString();
                            }
                            
                        }

                        // When the first position of a pair is non-zero, the second is forced to
                        // appear: P_23 = 5000 with P_24 = 0 writes P_24 as "0".
                        if (value == "")
                        {
                            if (name == "P_24" && this.P_23 != 0) value = "0";
                            if (name == "P_26" && this.P_25 != 0) value = "0";
                            if (name == "P_28" && this.P_27 != 0) value = "0";
                            if (name == "P_30" && this.P_29 != 0) value = "0";
                            if (name == "P_32" && this.P_31 != 0) value = "0";

                        }

                        // An empty value means the position is not written at all.
                        if (value == "")
                            break;

                        XmlElement el = xml.CreateElement("tns", name, tns);
                        pozs.AppendChild(el);
                        // InnerText escapes the value, which matters for the string position P_61.
                        el.InnerText = value;
                        break;
                    }
                }
            }



            // orzek is true only when P_ORDZU holds text; the element then follows all numbered
            // positions.
            bool orzek = true;
            if (P_ORDZU == null) orzek = false;
            else if (P_ORDZU == "") orzek = false;

            if (orzek)
            {
                XmlElement el = xml.CreateElement("tns", "P_ORDZU", tns);
                pozs.AppendChild(el);
                if (P_ORDZU != null)
                    el.InnerText = P_ORDZU;
                else
                    el.InnerXml = "";
            }

            

            // pouczenia
            XmlElement pouczenia = xml.CreateElement("tns", "Pouczenia", tns);
            // Pouczenia is always written, as an empty element when the property is "".
            element.AppendChild(pouczenia);
            pouczenia.InnerXml = Pouczenia;

            

            return element;

        }

        

        private XmlElement prepareXmlSprzedazWiersz(JpkVatSprzedazWiersz wiersz)
        {
            // Builds one sales row with elements in a fixed order: identifiers, dates, type, GTU
            // codes, indicators, payment dates, amounts and margin.
            XmlElement element = xml.CreateElement("tns", "SprzedazWiersz", tns);

            XmlElement LpSprzedazy = xml.CreateElement("tns", "LpSprzedazy", tns);
            element.AppendChild(LpSprzedazy);
            // The ordinal is written as is; nothing checks it against the row's position in the
            // list.
            LpSprzedazy.InnerXml = wiersz.LpSprzedazy.ToString("F0");

            // The country code is optional and written only when non-blank.
            if (wiersz.KodKrajuNadaniaTIN.Trim() != "")
            {
                XmlElement KodKrajuNadaniaTIN = xml.CreateElement("tns", "KodKrajuNadaniaTIN", tns);
                element.AppendChild(KodKrajuNadaniaTIN);
                KodKrajuNadaniaTIN.InnerXml = wiersz.KodKrajuNadaniaTIN;
            }

            XmlElement NrKontrahenta = xml.CreateElement("tns", "NrKontrahenta", tns);
            element.AppendChild(NrKontrahenta);
            // The contractor number gets the same cleanup as NIP, with "BRAK" when empty.
            NrKontrahenta.InnerXml = prepareNIP(wiersz.NrKontrahenta);


            XmlElement NazwaKontrahenta = xml.CreateElement("tns", "NazwaKontrahenta", tns);
            element.AppendChild(NazwaKontrahenta);
            NazwaKontrahenta.InnerText = prepareNoEmptyString(wiersz.NazwaKontrahenta);


            XmlElement DowodSprzedazy = xml.CreateElement("tns", "DowodSprzedazy", tns);
            element.AppendChild(DowodSprzedazy);
            DowodSprzedazy.InnerText = prepareNoEmptyString(wiersz.DowodSprzedazy);


            XmlElement DataWystawienia = xml.CreateElement("tns", "DataWystawienia", tns);
            element.AppendChild(DataWystawienia);
            // Both dates are always written; an unset date appears as the year-1900 date.
            DataWystawienia.InnerXml = prepareDate(wiersz.DataWystawienia);


            XmlElement DataSprzedazy = xml.CreateElement("tns", "DataSprzedazy", tns);
            element.AppendChild(DataSprzedazy);
            DataSprzedazy.InnerXml = prepareDate(wiersz.DataSprzedazy);


            // The type is left out only when exactly ""; whitespace-only text is still written.
            if (wiersz.TypDokumentu != "")
            {
               XmlElement TypDokumentu = xml.CreateElement("tns", "TypDokumentu", tns);
               element.AppendChild(TypDokumentu);
               TypDokumentu.InnerXml = wiersz.TypDokumentu;
            }

            // Properties are listed once for the GTU and K lookups below.
            Type type = typeof(JpkVatSprzedazWiersz);
            PropertyInfo[] properties = type.GetProperties();

            // GTU
            for (int i = 1; i <= 13; i++)
            {
                // Names are zero-padded in the same way as on load, so i = 5 looks for GTU_05.
                string name = "GTU_";
                string value = "";

                if (i < 10)
                {
                    name = name + "0" + i.ToString();
                }
                else
                {
                    name += i.ToString();
                }

                foreach (PropertyInfo prop in properties)
                {
                    if (prop.Name == name)
                    {

                        // Only int properties are considered; a non-zero value is written as its
                        // number (1 gives "1") and zero leaves the element out.
                        if (prop.PropertyType == typeof(int))
                        {
                            decimal dvalue = Convert.ToInt32(prop.GetValue(wiersz, null));
                            if (dvalue == 0)
                            {
                                value = "";
                            }
                            else
                            {
                                value = dvalue.ToString("F0");
                            }

                        }

                        if (value == "")
                            break;

                        XmlElement el = xml.CreateElement("tns", name, tns);
                        element.AppendChild(el);
                        el.InnerXml = value;

                        break;
                    }
                }
            }

            // SW
            if (wiersz.IndicatorSw != 0)
            {
               // Each indicator follows one rule: 0 writes nothing, 1 writes "1", and any other
               // non-zero value writes an empty element. The order of these blocks is the order of
               // the elements in the output.
               XmlElement SW = xml.CreateElement("tns", "SW", tns);
               element.AppendChild(SW);
                if (wiersz.IndicatorSw == 1)
                {
                    SW.InnerXml = "1";
                }else
                {
                    SW.InnerXml = "";
                }
            }

            // EE
            if (wiersz.IndicatorEe != 0)
            {
                // EE, like every indicator after it, uses the same three-way rule on its own
                // property.
                XmlElement EE = xml.CreateElement("tns", "EE", tns);
                element.AppendChild(EE);
                if (wiersz.IndicatorEe == 1)
                {
                    EE.InnerXml = "1";
                }
                else
                {
                    EE.InnerXml = "";
                }
            }


            // TP
            if (wiersz.IndicatorTp != 0)
            {
                XmlElement TP = xml.CreateElement("tns", "TP", tns);
                element.AppendChild(TP);
                if (wiersz.IndicatorTp == 1)
                {
                    TP.InnerXml = "1";
                }
                else
                {
                    TP.InnerXml = "";
                }
            }

            // TT_WNT
            if (wiersz.IndicatorTtWnt != 0)
            {
                XmlElement TT_WNT = xml.CreateElement("tns", "TT_WNT", tns);
                element.AppendChild(TT_WNT);
                if (wiersz.IndicatorTtWnt == 1)
                {
                    TT_WNT.InnerXml = "1";
                }
                else
                {
                    TT_WNT.InnerXml = "";
                }
            }

            // TT_D
            if (wiersz.IndicatorTtD != 0)
            {
               XmlElement TT_D = xml.CreateElement("tns", "TT_D", tns);
               element.AppendChild(TT_D);
                if (wiersz.IndicatorTtD == 1)
                {
                    TT_D.InnerXml = "1";
                }
                else
                {
                    TT_D.InnerXml = "";
                }
            }


            // MR_T
            if (wiersz.IndicatorMrT != 0)
            {
                XmlElement MR_T = xml.CreateElement("tns", "MR_T", tns);
                element.AppendChild(MR_T);
                if (wiersz.IndicatorMrT == 1)
                {
                    MR_T.InnerXml = "1";
                }
                else
                {
                    MR_T.InnerXml = "";
                }
            }

            // MR_UZ
            if (wiersz.IndicatorMrUz != 0)
            {
                XmlElement MR_UZ = xml.CreateElement("tns", "MR_UZ", tns);
                element.AppendChild(MR_UZ);
                if (wiersz.IndicatorMrUz == 1)
                {
                    MR_UZ.InnerXml = "1";
                }
                else
                {
                    MR_UZ.InnerXml = "";
                }
            }


            // I_42
            if (wiersz.IndicatorI42 != 0)
            {
                XmlElement I_42 = xml.CreateElement("tns", "I_42", tns);
                element.AppendChild(I_42);
                if (wiersz.IndicatorI42 == 1)
                {
                    I_42.InnerXml = "1";
                }
                else
                {
                    I_42.InnerXml = "";
                }
            }
            // I_63
            if (wiersz.IndicatorI63 != 0)
            {
                XmlElement I_63 = xml.CreateElement("tns", "I_63", tns);
                element.AppendChild(I_63);
                if (wiersz.IndicatorI63 == 1)
                {
                    I_63.InnerXml = "1";
                }
                else
                {
                    I_63.InnerXml = "";
                }
            }


            // B_SPV
            if (wiersz.IndicatorBSpv != 0)
            {
                XmlElement B_SPV = xml.CreateElement("tns", "B_SPV", tns);
                element.AppendChild(B_SPV);
                if (wiersz.IndicatorBSpv == 1)
                {
                    B_SPV.InnerXml = "1";
                }
                else
                {
                    B_SPV.InnerXml = "";
                }
            }

            // B_SPV_DOSTAWA
            if (wiersz.B_SPV_DOSTAWA != 0)
            {
                // This property carries the same name as its element, unlike the Indicator*
                // properties.
                XmlElement B_SPV_DOSTAWA = xml.CreateElement("tns", "B_SPV_DOSTAWA", tns);
                element.AppendChild(B_SPV_DOSTAWA);
                if (wiersz.B_SPV_DOSTAWA == 1)
                {
                    B_SPV_DOSTAWA.InnerXml = "1";
                }
                else
                {
                    B_SPV_DOSTAWA.InnerXml = "";
                }
            }


            // B_MPV_PROWIZJA
            if (wiersz.B_MPV_PROWIZJA != 0)
            {
                XmlElement B_MPV_PROWIZJA = xml.CreateElement("tns", "B_MPV_PROWIZJA", tns);
                element.AppendChild(B_MPV_PROWIZJA);
                if (wiersz.B_MPV_PROWIZJA == 1)
                {
                    B_MPV_PROWIZJA.InnerXml = "1";
                }
                else
                {
                    B_MPV_PROWIZJA.InnerXml = "";
                }
            }


            // MPP
            if (wiersz.SalesMppFlag != 0)
            {
                // The sales MPP element is driven by SalesMppFlag.
                XmlElement MPP = xml.CreateElement("tns", "MPP", tns);
                element.AppendChild(MPP);
                if (wiersz.SalesMppFlag == 1)
                {
                    MPP.InnerXml = "1";
                }
                else
                {
                    MPP.InnerXml = "";
                }
            }

            // WSTO_EE
            if (wiersz.WSTO_EE != 0)
            {
                XmlElement WSTO_EE = xml.CreateElement("tns", "WSTO_EE", tns);
                element.AppendChild(WSTO_EE);
                if (wiersz.WSTO_EE == 1)
                {
                    WSTO_EE.InnerXml = "1";
                }
                else
                {
                    WSTO_EE.InnerXml = "";
                }
            }

            // IED
            if (wiersz.IndicatorIed != 0)
            {
                XmlElement IED = xml.CreateElement("tns", "IED", tns);
                element.AppendChild(IED);
                if (wiersz.IndicatorIed == 1)
                {
                    IED.InnerXml = "1";
                }
                else
                {
                    IED.InnerXml = "";
                }
            }

            // KorektaPodstawyOpodt
            if (wiersz.KorektaPodstawyOpodt != 0)
            {
                // Uses the same rule even though the property name does not start with Indicator.
                XmlElement KorektaPodstawyOpodt = xml.CreateElement("tns", "KorektaPodstawyOpodt", tns);
                element.AppendChild(KorektaPodstawyOpodt);
                if (wiersz.KorektaPodstawyOpodt == 1)
                {
                    KorektaPodstawyOpodt.InnerXml = "1";
                }
                else
                {
                    KorektaPodstawyOpodt.InnerXml = "";
                }
            }


            // The year-1900 value is what getNDateValue returns for a missing element; comparing
            // .Date ignores any time part.
            DateTime def = new DateTime(1900, 1, 1).Date;

            if (wiersz.TerminPlatnosci.Date != def)
            {
                XmlElement TerminPlatnosci = xml.CreateElement("tns", "TerminPlatnosci", tns);
                element.AppendChild(TerminPlatnosci);
                TerminPlatnosci.InnerXml = prepareDate(wiersz.TerminPlatnosci);
            }
            if (wiersz.DataZaplaty.Date != def)
            {
                XmlElement DataZaplaty = xml.CreateElement("tns", "DataZaplaty", tns);
                element.AppendChild(DataZaplaty);
                DataZaplaty.InnerXml = prepareDate(wiersz.DataZaplaty);
            }




            // K
            for (int i = 10; i <= 36; i++)
            {
                // Element K_n is filled from property AmountKn, for example K_19 from AmountK19.
                string name = "K_";
                string propertyName = "AmountK" + i.ToString();
                string value = "";

                name += i.ToString();

                foreach (PropertyInfo prop in properties)
                {
                    if (prop.Name == propertyName)
                    {

                        // Zero leaves the column out; other values get two decimals, so 1234.5
                        // gives "1234.50".
                        if (prop.PropertyType == typeof(decimal))
                        {
                            decimal dvalue = ToDecimalSafe(prop.GetValue(wiersz, null));
                            if (dvalue == 0)
                            {
                                value = "";
                            }
                            else
                            {
                                value = prepareNumber(dvalue);
                            }
                            
                        }

                        // As with the declaration pairs, a non-zero first column forces the
                        // second: AmountK23 = 800 with AmountK24 = 0 writes K_24 as "0.00".
                        if (value == "")
                        {
                            if (name == "K_24" && wiersz.AmountK23 != 0) value = "0.00";
                            if (name == "K_26" && wiersz.AmountK25 != 0) value = "0.00";
                            if (name == "K_28" && wiersz.AmountK27 != 0) value = "0.00";
                            if (name == "K_30" && wiersz.AmountK29 != 0) value = "0.00";
                            if (name == "K_32" && wiersz.AmountK31 != 0) value = "0.00";

                        }

                        if (value == "")
                            break;

                        XmlElement el = xml.CreateElement("tns", name, tns);
                        element.AppendChild(el);
                        el.InnerXml = value;

                        break;
                    }
                }
            }


            // The margin element is written only for a non-zero value.
            if(wiersz.SprzedazVAT_Marza != 0)
            {
                XmlElement SprzedazVAT_Marza = xml.CreateElement("tns", "SprzedazVAT_Marza", tns);
                element.AppendChild(SprzedazVAT_Marza);
                if (wiersz.SprzedazVAT_Marza == 0)
                {
                    SprzedazVAT_Marza.InnerXml = "";
                }
                else
                {
                    SprzedazVAT_Marza.InnerXml = prepareNumber(wiersz.SprzedazVAT_Marza);
                }
                
            }

            return element;
        }

        private XmlElement prepareXmlZakupWiersz(JpkVatZakupWiersz wiersz)
        {
            // Builds one purchase row; unlike the sales builder it writes each K column explicitly
            // without reflection.
            XmlElement element = xml.CreateElement("tns", "ZakupWiersz", tns);

            XmlElement LpZakupu = xml.CreateElement("tns", "LpZakupu", tns);
            element.AppendChild(LpZakupu);
            LpZakupu.InnerXml = wiersz.LpZakupu.ToString("F0");


            if (wiersz.KodKrajuNadaniaTIN.Trim() != "")
            {
                XmlElement KodKrajuNadaniaTIN = xml.CreateElement("tns", "KodKrajuNadaniaTIN", tns);
                element.AppendChild(KodKrajuNadaniaTIN);
                KodKrajuNadaniaTIN.InnerXml = wiersz.KodKrajuNadaniaTIN;
            }

            XmlElement NrDostawcy = xml.CreateElement("tns", "NrDostawcy", tns);
            element.AppendChild(NrDostawcy);
            // The supplier number is cleaned like NIP, with "BRAK" when empty.
            NrDostawcy.InnerXml = prepareNIP(wiersz.NrDostawcy);
            

            XmlElement NazwaDostawcy = xml.CreateElement("tns", "NazwaDostawcy", tns);
            element.AppendChild(NazwaDostawcy);
            NazwaDostawcy.InnerText = prepareNoEmptyString(wiersz.NazwaDostawcy);


            XmlElement DowodZakupu = xml.CreateElement("tns", "DowodZakupu", tns);
            element.AppendChild(DowodZakupu);
            DowodZakupu.InnerText = prepareNoEmptyString(wiersz.DowodZakupu);


            XmlElement DataZakupu = xml.CreateElement("tns", "DataZakupu", tns);
            element.AppendChild(DataZakupu);
            // Both dates are always written, with the year-1900 date when unset.
            DataZakupu.InnerXml = prepareDate(wiersz.DataZakupu);


            XmlElement DataWplywu = xml.CreateElement("tns", "DataWplywu", tns);
            element.AppendChild(DataWplywu);
            DataWplywu.InnerXml = prepareDate(wiersz.DataWplywu);


            // DokumentZakupu is left out only when exactly "".
            if (wiersz.DokumentZakupu != "")
            {
                XmlElement DokumentZakupu = xml.CreateElement("tns", "DokumentZakupu", tns);
                element.AppendChild(DokumentZakupu);
                DokumentZakupu.InnerXml = wiersz.DokumentZakupu;
            }
            
            // MPP and IMP follow the same indicator rule as the sales flags: 1 writes "1", other
            // non-zero values an empty element.
            if (wiersz.PurchaseMppFlag != 0)
            {
                XmlElement MPP = xml.CreateElement("tns", "MPP", tns);
                element.AppendChild(MPP);
                if (wiersz.PurchaseMppFlag == 1)
                {
                    MPP.InnerXml = "1";
                }
                else
                {
                    MPP.InnerXml = "";
                }
            }

            // IMP
            if (wiersz.IndicatorImp != 0)
            {
                XmlElement IMP = xml.CreateElement("tns", "IMP", tns);
                element.AppendChild(IMP);
                if (wiersz.IndicatorImp == 1)
                {
                    IMP.InnerXml = "1";
                }
                else
                {
                    IMP.InnerXml = "";
                }
            }





            // K_40 is written only when non-zero.
            if (wiersz.PurchaseAmountK40 != 0)
            {
                XmlElement K_40 = xml.CreateElement("tns", "K_40", tns);
                element.AppendChild(K_40);

                K_40.InnerXml = prepareNumber(wiersz.PurchaseAmountK40);
            }

            // K_41 appears whenever either column of the pair is non-zero: K_40 = 1000 with K_41 =
            // 0 writes K_40 "1000.00" and K_41 "0.00".
            if (wiersz.PurchaseAmountK41 != 0 || wiersz.PurchaseAmountK40 != 0)
            {
                XmlElement K_41 = xml.CreateElement("tns", "K_41", tns);
                element.AppendChild(K_41);

                K_41.InnerXml = prepareNumber(wiersz.PurchaseAmountK41);
            }

            if (wiersz.PurchaseAmountK42 != 0)
            {
                XmlElement K_42 = xml.CreateElement("tns", "K_42", tns);
                element.AppendChild(K_42);

                K_42.InnerXml = prepareNumber(wiersz.PurchaseAmountK42);
            }

            // The same pairing holds for K_42 and K_43.
            if (wiersz.PurchaseAmountK43 != 0 || wiersz.PurchaseAmountK42 != 0)
            {
                XmlElement K_43 = xml.CreateElement("tns", "K_43", tns);
                element.AppendChild(K_43);

                K_43.InnerXml = prepareNumber(wiersz.PurchaseAmountK43);
            }

            // K_44 to K_47 have no partner and are written only when non-zero.
            if (wiersz.PurchaseAmountK44 != 0)
            {
                XmlElement K_44 = xml.CreateElement("tns", "K_44", tns);
                element.AppendChild(K_44);

                K_44.InnerXml = prepareNumber(wiersz.PurchaseAmountK44);
            }

            if (wiersz.PurchaseAmountK45 != 0)
            {
                XmlElement K_45 = xml.CreateElement("tns", "K_45", tns);
                element.AppendChild(K_45);

                K_45.InnerXml = prepareNumber(wiersz.PurchaseAmountK45);
            }

            if (wiersz.PurchaseAmountK46 != 0)
            {
                XmlElement K_46 = xml.CreateElement("tns", "K_46", tns);
                element.AppendChild(K_46);

                K_46.InnerXml = prepareNumber(wiersz.PurchaseAmountK46);
            }

            if (wiersz.PurchaseAmountK47 != 0)
            {
                XmlElement K_47 = xml.CreateElement("tns", "K_47", tns);
                element.AppendChild(K_47);

                K_47.InnerXml = prepareNumber(wiersz.PurchaseAmountK47);
            }
            

            // The purchase margin is written only for a non-zero value.
            if (wiersz.ZakupVAT_Marza != 0)
            {
                XmlElement ZakupVAT_Marza = xml.CreateElement("tns", "ZakupVAT_Marza", tns);
                element.AppendChild(ZakupVAT_Marza);
                if (wiersz.ZakupVAT_Marza == 0)
                {
                    ZakupVAT_Marza.InnerXml = "";
                }
                else
                {
                    ZakupVAT_Marza.InnerXml = prepareNumber(wiersz.ZakupVAT_Marza);
                }
            }


            return element;
        }


        /// <summary>
        /// Appends without touching LpSprzedazy or checking for duplicates; the caller keeps the
        /// ordinals consistent.
        /// </summary>
        public void Add(JpkVatSprzedazWiersz row)
        {
            sprzedaz.Add(row);
        }

        /// <summary>
        /// Purchase rows are appended the same way, with LpZakupu left as given.
        /// </summary>
        public void Add(JpkVatZakupWiersz row)
        {
            zakupy.Add(row);
        }


        // #############################################################################
        // #############################################################################
        // #############################################################################



        public void CountDeklaracjaNoReset(JpkVat _jpk)
        {
            // These flags record whether any counted sales row carries the indicator value 1.
            bool MR_T = false;
            bool MR_UZ = false;
            bool TTWNT = false;

            // Rows come from _jpk, which may be this instance or another one, while totals are
            // added onto this instance's current P_ values.
            foreach (JpkVatSprzedazWiersz wiersz in _jpk.sprzedaz)
            {
                // Rows of type FP in any letter case are skipped; a null TypDokumentu throws at
                // ToLower.
                if (wiersz.TypDokumentu.ToLower() != "fp")
                {
                    P_10 += wiersz.AmountK10;
                    P_11 += wiersz.AmountK11;
                    P_12 += wiersz.AmountK12;
                    P_13 += wiersz.AmountK13;
                    P_14 += wiersz.AmountK14;
                    P_15 += wiersz.AmountK15;
                    P_16 += wiersz.AmountK16;
                    P_17 += wiersz.AmountK17;
                    P_18 += wiersz.AmountK18;
                    P_19 += wiersz.AmountK19;
                    P_20 += wiersz.AmountK20;
                    P_21 += wiersz.AmountK21;
                    P_22 += wiersz.AmountK22;
                    P_23 += wiersz.AmountK23;
                    P_24 += wiersz.AmountK24;
                    P_25 += wiersz.AmountK25;
                    P_26 += wiersz.AmountK26;
                    P_27 += wiersz.AmountK27;
                    P_28 += wiersz.AmountK28;
                    P_29 += wiersz.AmountK29;
                    P_30 += wiersz.AmountK30;
                    P_31 += wiersz.AmountK31;
                    P_32 += wiersz.AmountK32;
                    P_33 += wiersz.AmountK33;
                    P_34 += wiersz.AmountK34;
                    P_35 += wiersz.AmountK35;
                    P_36 += wiersz.AmountK36;
                    // Flags are taken only from rows that were counted, so an FP row with MR_T = 1
                    // does not set P_63.
                    if (wiersz.IndicatorMrT == 1) MR_T = true;
                    if (wiersz.IndicatorMrUz == 1) MR_UZ = true;
                    if (wiersz.IndicatorTtWnt == 1 || wiersz.IndicatorTtD == 1) TTWNT = true;
                }
            }
            // Every purchase row counts; there is no type filter on this side.
            foreach (JpkVatZakupWiersz wiersz in _jpk.zakupy)
            {
                P_40 += wiersz.PurchaseAmountK40;
                P_41 += wiersz.PurchaseAmountK41;
                P_42 += wiersz.PurchaseAmountK42;
                P_43 += wiersz.PurchaseAmountK43;
                P_44 += wiersz.PurchaseAmountK44;
                P_45 += wiersz.PurchaseAmountK45;
                P_46 += wiersz.PurchaseAmountK46;
                P_47 += wiersz.PurchaseAmountK47;
            }

            // zaokraglanie
            P_10 = CurrencyRound.Round(P_10, 0);
            // Rounding is applied to each accumulated total with CurrencyRound.Round and 0 as the
            // second argument, not to single rows, and the sums below use the rounded values.
            P_11 = CurrencyRound.Round(P_11, 0);
            P_12 = CurrencyRound.Round(P_12, 0);
            P_13 = CurrencyRound.Round(P_13, 0);
            P_14 = CurrencyRound.Round(P_14, 0);
            P_15 = CurrencyRound.Round(P_15, 0);
            P_16 = CurrencyRound.Round(P_16, 0);
            P_17 = CurrencyRound.Round(P_17, 0);
            P_18 = CurrencyRound.Round(P_18, 0);
            P_19 = CurrencyRound.Round(P_19, 0);
            P_20 = CurrencyRound.Round(P_20, 0);
            P_21 = CurrencyRound.Round(P_21, 0);
            P_22 = CurrencyRound.Round(P_22, 0);
            P_23 = CurrencyRound.Round(P_23, 0);
            P_24 = CurrencyRound.Round(P_24, 0);
            P_25 = CurrencyRound.Round(P_25, 0);
            P_26 = CurrencyRound.Round(P_26, 0);
            P_27 = CurrencyRound.Round(P_27, 0);
            P_28 = CurrencyRound.Round(P_28, 0);
            P_29 = CurrencyRound.Round(P_29, 0);
            P_30 = CurrencyRound.Round(P_30, 0);
            P_31 = CurrencyRound.Round(P_31, 0);
            P_32 = CurrencyRound.Round(P_32, 0);
            P_33 = CurrencyRound.Round(P_33, 0);
            P_34 = CurrencyRound.Round(P_34, 0);
            P_35 = CurrencyRound.Round(P_35, 0);
            P_36 = CurrencyRound.Round(P_36, 0);
            P_40 = CurrencyRound.Round(P_40, 0);
            P_41 = CurrencyRound.Round(P_41, 0);
            P_42 = CurrencyRound.Round(P_42, 0);
            P_43 = CurrencyRound.Round(P_43, 0);
            P_44 = CurrencyRound.Round(P_44, 0);
            P_45 = CurrencyRound.Round(P_45, 0);
            P_46 = CurrencyRound.Round(P_46, 0);
            P_47 = CurrencyRound.Round(P_47, 0);

            // SUMY
            P_37 = P_10 + P_11 + P_13 + P_15 +
                P_17 + P_19 + P_21 + P_22 +
                P_23 + P_25 + P_27 + P_29 +
                P_31;

            // P_37 above adds P_10, P_11, P_13, P_15, P_17, P_19, P_21, P_22, P_23, P_25, P_27,
            // P_29 and P_31. For P_38, P_16 = 230, P_18 = 80 and P_35 = 10 with the rest at zero
            // give 230 + 80 - 10 = 300.
            P_38 = P_16 + P_18 + P_20 +
                P_24 + P_26 +
                P_28 + P_30 + P_32 +
                P_33 + P_34 - (P_35 + P_36);

            // P_39, P_49, P_50, P_52 and P_54 are never derived in this method. They are inputs
            // that must already be set, from the loaded file or by the caller.
            P_48 = P_39 + P_41 + P_43 + P_44 +
                P_45 + P_46 + P_47;

            // The result is floored at zero: P_38 = 1000, P_48 = 300, P_49 = P_50 = 0 give P_51 =
            // 700.
            P_51 = Math.Max(0, (P_38 - (P_48 + P_49 + P_50)));

            // The two results exclude each other: with P_51 above zero, P_53 is 0. For P_38 = 200,
            // P_48 = 300 and P_52 = 50 (P_49, P_50 zero), P_51 is 0 and P_53 = 300 - 200 + 0 + 0 +
            // 50 = 150.
            if (P_51 > 0)
            {
                P_53 = 0;
            }
            else if ((P_48 + P_49 + P_50 + P_52 - P_38) > 0)
            {
                P_53 = (P_48 - P_38 + P_49 + P_50 + P_52);
            }
            else
            {
                P_53 = 0;
            }

            // Also floored at zero: P_53 = 150 and P_54 = 100 give P_62 = 50, while P_54 = 200
            // gives 0.
            P_62 = Math.Max(0, (P_53 - P_54));


            // P_63, P_64 and P_66 become 1 or 0 from the flags gathered above; P_65 and P_67 are
            // not touched by this method.
            if (MR_T)
            {
                P_63 = 1;
            }
            else
            {
                P_63 = 0;
            }

            if (MR_UZ)
            {
                P_64 = 1;
            }
            else
            {
                P_64 = 0;
            }

            if (TTWNT)
            {
                P_66 = 1;
            }
            else
            {
                P_66 = 0;
            }

            // Pouczenia is set to "1" on every calculation, replacing any loaded value.
            Pouczenia = "1";
        }

        /// <summary>
        /// A full reset zeroes every P_10 to P_69 except P_56, P_57 and P_58, including inputs such
        /// as P_39, P_49, P_50, P_52 and P_54. Those inputs therefore enter the sums as zero
        /// unless they are set again.
        /// </summary>
        public void CountDeklaracja(JpkVat _jpk)
        {

            // CountDeklaracjaNoReset adds onto the current values, so the reset has to run first
            // or totals from a previous run would be counted twice.
            resetDeklaracja();

            CountDeklaracjaNoReset(_jpk);
        }

        /// <summary>
        /// The soft reset zeroes only the fields this calculation accumulates or derives. P_39,
        /// P_49, P_50, P_52, P_54 and the other inputs keep their values, for example those read
        /// from a loaded file.
        /// </summary>
        public void CountDeklaracjaSoft(JpkVat _jpk)
        {
            // The soft reset clears only the accumulated and derived fields before the same
            // calculation runs.
            resetDeklaracjaSoft();
            CountDeklaracjaNoReset(_jpk);
        }

        private void resetDeklaracja()
        {
            // The reset finds each position by name in the property list.
            Type type = typeof(JpkVat);
            PropertyInfo[] properties = type.GetProperties();

            for (int i = 10; i <= 69; i++)
            {
                if(i != 56 && i!= 57 && i != 58)
                {
                    string name = "P_" + i.ToString();

                    foreach (PropertyInfo prop in properties)
                    {
                        if (prop.Name == name)
                        {
                            // P_61 is cleared to "", all other matched positions to decimal zero;
                            // P_540, P_560, P_660 and P_ORDZU lie outside this loop and keep their
                            // values.
                            if (name == "P_61")
                            {
                                prop.SetValue(this, "", null);
                            }else { 
                                prop.SetValue(this, (decimal)0, null);
                            }
                        }
                    }
                }
            }
   
        }

        private void resetDeklaracjaSoft()
        {
            // Zeroes every position that CountDeklaracjaNoReset adds row amounts into.
            P_10 = 0;
            P_11 = 0;
            P_12 = 0;
            P_13 = 0;
            P_14 = 0;
            P_15 = 0;
            P_16 = 0;
            P_17 = 0;
            P_18 = 0;
            P_19 = 0;
            P_20 = 0;
            P_21 = 0;
            P_22 = 0;
            P_23 = 0;
            P_24 = 0;
            P_25 = 0;
            P_26 = 0;
            P_27 = 0;
            P_28 = 0;
            P_29 = 0;
            P_30 = 0;
            P_31 = 0;
            P_32 = 0;
            P_33 = 0;
            P_34 = 0;
            P_35 = 0;
            P_36 = 0;
            P_40 = 0;
            P_41 = 0;
            P_42 = 0;
            P_43 = 0;
            P_44 = 0;
            P_45 = 0;
            P_46 = 0;
            P_47 = 0;

            // Also zeroes the positions the calculation derives, so none of them carries over from
            // a loaded file.
            P_37 = 0;
            P_38 = 0;
            P_48 = 0;
            P_51 = 0;
            P_53 = 0;
            P_62 = 0;
        }




        // #############################################################################
        // #############################################################################
        // #############################################################################

        public override string ToString()
        {
            // Builds a one-line dump of all public properties followed by the sales and purchase
            // rows.
            string result = "";

            Type type = typeof(JpkVat);
            PropertyInfo[] properties = type.GetProperties();

            // GetProperties returns properties in no guaranteed order, so the order of pairs in
            // the dump can vary.
            foreach (PropertyInfo prop in properties)
            {
                if (result != "")
                {
                    result += "  ";
                }
                var value = prop.GetValue(this, null);
                string strval = "";
                if (value == null)
                {
                    strval = "";
                }
                else
                {
                    strval = value.ToString();
                }
                result = result + prop.Name + ":" + strval;
            }
            // Each row is rendered by its own ToString, one per line, under the SPRZEDAŻ and
            // ZAKUPY headings.
            result += "\n\n";
            result += "SPRZEDAŻ\n";
            foreach (JpkVatSprzedazWiersz si in sprzedaz)
            {
                result += si.ToString();
                result += "\n";
            }
            result += "\n\n";
            result += "ZAKUPY\n";
            foreach (JpkVatZakupWiersz si in zakupy)
            {
                result += si.ToString();
                result += "\n";
            }

            return result;
        }

        private decimal countSprzedazSum()
        {
            // Adds the tax columns of each sales row: K16, K18, K20, K24, K26, K28, K30, K32, K33
            // and K34, minus K35 and K36.
            decimal result = 0;

            foreach(JpkVatSprzedazWiersz w in sprzedaz)
            {
                // Only the exact text "FP" is left out; "fp" counts here, while
                // CountDeklaracjaNoReset skips it. One row with AmountK20 = 23 and another with
                // AmountK16 = 100 and AmountK35 = 3 give 120.
                if(w.TypDokumentu != "FP")
                    result += w.AmountK16 + w.AmountK18 + w.AmountK20 + w.AmountK24 + w.AmountK26 + w.AmountK28 + w.AmountK30 + w.AmountK32 + w.AmountK33 + w.AmountK34 - w.AmountK35 - w.AmountK36;
            }

            return result;
        }

        private decimal countZakupySum()
        {
            // Adds K41 and K43 to K47 of every purchase row; K40 and K42 are not included.
            decimal result = 0;

            foreach (JpkVatZakupWiersz w in zakupy)
            {
                result += w.PurchaseAmountK41 + w.PurchaseAmountK43 + w.PurchaseAmountK44 + w.PurchaseAmountK45 + w.PurchaseAmountK46 + w.PurchaseAmountK47;
            }

            return result;
        }


        public static decimal ToDecimalSafe(object value)
        {
            decimal result = 0;
            // The value is parsed from its string form; a null argument throws here before any
            // parse is tried.
            string v = value.ToString();
            bool ex = false;

            try
            {
                // The first try uses the current culture's number format.
                result = Convert.ToDecimal(v);
            }
            catch (Exception e)
            {
                ex = true;
            }

            if (ex)
            {
                ex = false;
                try
                {
                    // If that fails the separators are swapped: when "12.50" cannot be parsed,
                    // "12,50" is tried next.
                    result = Convert.ToDecimal(v.Replace('.', ','));
                }
                catch (Exception ee)
                {
                    ex = true;
                }

                if (ex)
                {
                    try
                    {
                        // The last try swaps the other way, turning "12,50" into "12.50".
                        result = Convert.ToDecimal(v.Replace(',', '.'));
                    }
                    catch (Exception eee)
                    {
                        // When all three parses fail a plain Exception with no message is thrown;
                        // every caller in this class catches it and uses 0.
                        throw new Exception();
                    }
                }
            }


            return result;
        }


        public static double ToDoubleSafe(object value)
        {
            // Same three-step parse as ToDecimalSafe, producing a double for the number
            // formatters.
            double result = 0;
            string v = value.ToString();
            bool ex = false;

            try
            {
                result = Convert.ToDouble(v);
            }
            catch (Exception e)
            {
                ex = true;
            }

            if (ex)
            {
                ex = false;
                try
                {
                    result = Convert.ToDouble(v.Replace('.', ','));
                }
                catch (Exception ee)
                {
                    ex = true;
                }

                if (ex)
                {
                    try
                    {
                        result = Convert.ToDouble(v.Replace(',', '.'));
                    }
                    catch (Exception eee)
                    {
                        throw new Exception();
                    }
                }
            }


            return result;
        }

        private void setPropertyDecimalValue(JpkVat jpk, XmlNode n, string field)
        {
            try
            {
                // Sets a JpkVat position from the child element named tns: plus the field, using
                // the same string as the property name.
                object data = "";
                // The indexer matches the qualified name, so a missing child gives null and
                // .InnerText throws; the outer catch then leaves the property unchanged.
                data = n["tns:" + field].InnerText;

                Type type = typeof(JpkVat);

                // An unknown property name gives a null PropertyInfo, and the failed SetValue is
                // swallowed as well.
                PropertyInfo prop = type.GetProperty(field);
                if (data == null)
                {
                    prop.SetValue(jpk, 0M, null);
                }
                else if (data.ToString().Trim() == "")
                {
                    prop.SetValue(jpk, 0M, null);
                }
                else
                {
                    decimal value = 0;
                    try
                    {
                        // Text that parses in none of the three ways is stored as 0.
                        value = ToDecimalSafe(data);
                    }
                    catch (Exception e)
                    {
                        value = 0;
                    }

                    prop.SetValue(jpk, value, null);
                }
            }
            catch (Exception e)
            {

            }
        }
        /// <summary>
        /// The row overloads take the element name and the property name separately, so K_15 can be
        /// stored in AmountK15.
        /// </summary>
        private void setPropertyDecimalValue(JpkVatSprzedazWiersz jpk, XmlNode n, string field, string property)
        {
            try
            {
                object data = "";
                data = n["tns:" + field].InnerText;

                Type type = typeof(JpkVatSprzedazWiersz);

                PropertyInfo prop = type.GetProperty(property);
                if (data == null)
                {
                    prop.SetValue(jpk, 0M, null);
                }
                else if (data.ToString().Trim() == "")
                {
                    prop.SetValue(jpk, 0M, null);
                }
                else
                {
                    decimal value = 0;
                    try
                    {
                        value = ToDecimalSafe(data);
                    }
                    catch (Exception e)
                    {
                        value = 0;
                    }

                    prop.SetValue(jpk, value, null);
                }
            }
            catch (Exception e)
            {

            }
        }
        /// <summary>
        /// Purchase rows use the same rules, for example element K_41 stored in PurchaseAmountK41.
        /// </summary>
        private void setPropertyDecimalValue(JpkVatZakupWiersz jpk, XmlNode n, string field, string property)
        {
            try
            {
                object data = "";
                data = n["tns:" + field].InnerText;

                Type type = typeof(JpkVatZakupWiersz);

                PropertyInfo prop = type.GetProperty(property);
                if (data == null)
                {
                    prop.SetValue(jpk, 0M, null);
                }
                else if (data.ToString().Trim() == "")
                {
                    prop.SetValue(jpk, 0M, null);
                }
                else
                {
                    decimal value = 0;
                    try
                    {
                        value = ToDecimalSafe(data);
                    }
                    catch (Exception e)
                    {
                        value = 0;
                    }

                    prop.SetValue(jpk, value, null);
                }
            }
            catch (Exception e)
            {

            }
        }
        /// <summary>
        /// Integer variant: text "1" gives 1, while text such as "1.0" or "x" fails Convert.ToInt32
        /// and gives 0.
        /// </summary>
        private void setPropertyIntValue(JpkVat jpk, XmlNode n, string field)
        {
            try
            {
                object data = "";
                data = n["tns:" + field].InnerText;

                Type type = typeof(JpkVat);

                PropertyInfo prop = type.GetProperty(field);
                if (data == null)
                {
                    prop.SetValue(jpk, 0, null);
                }
                else if (data.ToString().Trim() == "")
                {
                    prop.SetValue(jpk, 0, null);
                }
                else
                {
                    int value = 0;
                    try
                    {
                        value = Convert.ToInt32(data);
                    }
                    catch (Exception e)
                    {
                        value = 0;
                    }

                    prop.SetValue(jpk, value, null);
                }
            }
            catch (Exception e)
            {

            }
        }
        /// <summary>
        /// Sets int properties of a sales row, which is how GTU_01 to GTU_13 are loaded.
        /// </summary>
        private void setPropertyIntValue(JpkVatSprzedazWiersz jpk, XmlNode n, string field)
        {
            try
            {
                object data = "";
                data = n["tns:" + field].InnerText;

                Type type = typeof(JpkVatSprzedazWiersz);

                PropertyInfo prop = type.GetProperty(field);
                if (data == null)
                {
                    prop.SetValue(jpk, 0, null);
                }
                else if (data.ToString().Trim() == "")
                {
                    prop.SetValue(jpk, 0, null);
                }
                else
                {
                    int value = 0;
                    try
                    {
                        value = Convert.ToInt32(data);
                    }
                    catch (Exception e)
                    {
                        value = 0;
                    }

                    prop.SetValue(jpk, value, null);
                }
            }
            catch (Exception e)
            {

            }
        }


        /// <summary>
        /// Stores the text untrimmed unless it is blank, in which case it stores "".
        /// </summary>
        private void setPropertyStringValue(JpkVat jpk, XmlNode n, string field)
        {
            try
            {
                object data = "";
                data = n["tns:" + field].InnerText;

                Type type = typeof(JpkVat);

                PropertyInfo prop = type.GetProperty(field);
                if (data == null)
                {
                    prop.SetValue(jpk, "", null);
                }
                else if (data.ToString().Trim() == "")
                {
                    prop.SetValue(jpk, "", null);
                }
                else
                {
                    prop.SetValue(jpk, data.ToString(), null);
                }
            }
            catch (Exception e)
            {

            }
        }
        /// <summary>
        /// Sales-row string variant, following the same rules as the JpkVat version.
        /// </summary>
        private void setPropertyStringValue(JpkVatSprzedazWiersz jpk, XmlNode n, string field)
        {
            try
            {
                object data = "";
                data = n["tns:" + field].InnerText;

                Type type = typeof(JpkVatSprzedazWiersz);

                PropertyInfo prop = type.GetProperty(field);
                if (data == null)
                {
                    prop.SetValue(jpk, "", null);
                }
                else if (data.ToString().Trim() == "")
                {
                    prop.SetValue(jpk, "", null);
                }
                else
                {
                    prop.SetValue(jpk, data.ToString(), null);
                }
            }
            catch (Exception e)
            {

            }
        }



        /// <summary>
        /// A missing child gives "", so unlike the setProperty* helpers the target is overwritten,
        /// not left as it was.
        /// </summary>
        private static string getNStringValue(XmlNode n, string name)
        {
            string result = "";

            try
            {
                result = n[name].InnerText;
            }
            catch (Exception e)
            {
                result = "";
            }

            return result;
        }

        /// <summary>
        /// A missing child or text that parses in none of ToDecimalSafe's three ways gives 0.
        /// </summary>
        private static decimal getNDecimalValue(XmlNode n, string name)
        {
            decimal result = 0;

            try
            {
                result = ToDecimalSafe(n[name].InnerText);
            }
            catch (Exception e)
            {
                result = 0;
            }

            return result;
        }

        /// <summary>
        /// A missing child or non-integer text gives 0, which the save side treats as "leave out".
        /// </summary>
        private static int getNIntValue(XmlNode n, string name)
        {
            int result = 0;

            try
            {
                result = Convert.ToInt32(n[name].InnerText);
            }
            catch (Exception e)
            {
                result = 0;
            }

            return result;
        }

        /// <summary>
        /// Parses with the current culture; a missing or unreadable value gives the year-1900
        /// sentinel that the row builders test for.
        /// </summary>
        private static DateTime getNDateValue(XmlNode n, string name)
        {
            DateTime result = new DateTime(1900, 1, 1);

            try
            {
                result = Convert.ToDateTime(n[name].InnerText);
            }
            catch (Exception e)
            {
                result = new DateTime(1900, 1, 1);
            }

            return result;
        }


        /// <summary>
        /// Formats a date and time from its parts with zero padding, ignoring culture; a value that
        /// cannot be converted gives "".
        /// </summary>
        public static string PrepareDateTime(object o)
        {
            string result = "";
            result = result ?? "";

            try
            {
                // Each component is padded on its own, so month 4 becomes "04", and the year-1900
                // default gives "1900-01-01T00:00:00".
                result = result + Convert.ToDateTime(o).Year.ToString("0000") + "-" + Convert.ToDateTime(o).Month.ToString("00") + "-" + Convert.ToDateTime(o).Day.ToString("00") + "T" + Convert.ToDateTime(o).Hour.ToString("00") + ":" + Convert.ToDateTime(o).Minute.ToString("00") + ":" + Convert.ToDateTime(o).Second.ToString("00");
            }
            catch (Exception e)
            {
                result = result ?? "";
            }

            result = result ?? "";
            return result;
        }

        /// <summary>
        /// Same padding as PrepareDateTime without the time; used for row dates and payment dates.
        /// </summary>
        private static string prepareDate(object o)
        {
            string result = "";
            result = result ?? "";

            try
            {
                result = result + Convert.ToDateTime(o).Year.ToString("0000") + "-" + Convert.ToDateTime(o).Month.ToString("00") + "-" + Convert.ToDateTime(o).Day.ToString("00");
            }
            catch (Exception e)
            {
                result = result ?? "";
            }

            result = result ?? "";
            return result;
        }


        /// <summary>
        /// Produces the same text as prepareDate and is public; the natural-person birth date uses
        /// it.
        /// </summary>
        public static string PrepareDateTimeSimple(object o)
        {
            string result = "";
            result = result ?? "";
            try
            {
                result = result + Convert.ToDateTime(o).Year.ToString("0000") + "-" + Convert.ToDateTime(o).Month.ToString("00") + "-" + Convert.ToDateTime(o).Day.ToString("00");
            }
            catch (Exception e)
            {
                result = result ?? "";
            }
            result = result ?? "";
            return result;
        }

        /// <summary>
        /// Whitespace-only or empty text becomes "BRAK"; other text is returned untrimmed, and null
        /// throws at Trim.
        /// </summary>
        private static string prepareNoEmptyString(string s)
        {
            string result = s;

            if (result.Trim() == "")
            {
                result = "BRAK";
            }

            return result;
        }

        /// <summary>
        /// Removes dashes and spaces, then trims: "12-34 5" gives "12345", and an empty result
        /// gives "BRAK".
        /// </summary>
        private static string prepareNIP(string nip)
        {
            string result = nip;

            result = result.Replace("-", "");
            result = result.Replace(" ", "");
            result = result.Trim();

            if (result == "") result = "BRAK";

            return result;
        }

        /// <summary>
        /// Converts to double, rounds with CurrencyRound.Round and 2, and always prints two
        /// decimals, so 0 gives "0.00".
        /// </summary>
        private static string prepareNumber(object o)
        {
            string result = "";

            double o2 = 0;

            try
            {
                o2 = ToDoubleSafe(o);
            }
            catch(Exception e)
            {
                o2 = 0;
            }

            // The comma swap keeps a dot as decimal separator under cultures that print a comma,
            // and F2 adds no group separators, so 1234.5 gives "1234.50".
            o2 = CurrencyRound.Round(o2, 2);

            result = o2.ToString("F2").Replace(',', '.');

            return result;
        }


        /// <summary>
        /// Prints whole numbers without decimals and others with two: 38 gives "38", 38.4 gives
        /// "38.40", and zero gives "0".
        /// </summary>
        private static string prepareNumberInt(object o)
        {
            string result = "";

            double o2 = 0;
            double oi = 0;

            try
            {
                o2 = ToDoubleSafe(o);
            }
            catch (Exception e)
            {
                o2 = 0;
            }

            oi = CurrencyRound.Round(o2, 0);

            // The rounded value is compared exactly with the original, so any fraction that
            // survives the double conversion selects the two-decimal form.
            if(oi == o2)
            {
                result = oi.ToString("F0");
            }
            else
            {
                result = o2.ToString("F2").Replace(',', '.');
            }

            return result;
        }

        /// <summary>
        /// Like prepareNumber, except that zero gives "" so the caller can leave the element out.
        /// </summary>
        private static string prepareEmptyNumber(object o)
        {
            string result = "";

            double o2 = 0;
            try
            {
                o2 = ToDoubleSafe(o);
            }
            catch (Exception e)
            {
                o2 = 0;
            }

            if (o2 == 0)
            {
                result = "";
            }else
            {
                o2 = CurrencyRound.Round(o2, 2);
                result = o2.ToString("F2").Replace(',', '.');
            }
            

            

            return result;
        }

        /// <summary>
        /// Zero gives "", whole values print without decimals (120 gives "120") and others with two
        /// (120.5 gives "120.50").
        /// </summary>
        private static string prepareEmptyNumberInt(object o)
        {
            string result = "";

            double o2 = 0; 
            double oi = 0;
            try
            {
                o2 = ToDoubleSafe(o);
            }
            catch (Exception e)
            {
                o2 = 0;
            }

            if (o2 == 0)
            {
                result = "";
            }
            else
            {
                oi = CurrencyRound.Round(o2, 0);

                if (oi == o2)
                {
                    result = oi.ToString("F0");
                }
                else
                {
                    result = o2.ToString("F2").Replace(',', '.');
                }
            }

            return result;
        }


        private static string prepareNumber1_empty(object o)
        {
            double o2 = 0;
            try
            {
                o2 = ToDoubleSafe(o);
            }
            catch (Exception e)
            {
                o2 = 0;
            }

            if (o2 == 1) return "1";

            return "";

        }
    }
}
