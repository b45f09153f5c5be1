/*
 * Holds one structured VAT invoice of the FA (2) form as plain properties, reads it from XML and
 * writes it back as XML in the element order of that form. Loading runs LoadFromFile →
 * loadFromXml, which picks out Naglowek, Podmiot1–3, Fa and Stopka with XPath and fills properties
 * through the getN*Value helpers and the reflection-based setPropertyValue family. Saving runs
 * SaveToFile or SaveToString → prepareXml, which rebuilds the shared xml document from scratch
 * through the prepareXml* builders and then strips the tns prefix with RemoveTnsXml. Absent values
 * are marked by sentinels (null strings, decimal.MinValue, Int32.MinValue, a fixed sentinel date),
 * and the builders test for these to leave elements out. Public static helpers format numbers and
 * dates, split tax numbers and addresses, and map codes to display names.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.Reflection;
using System.Xml.Schema;
using System.IO;
namespace eFaktury
{

    /// <summary>
    /// Obiekt reprezentujący eFakturę
    /// CRD Faktura struktura FA wersja 2
    /// Otwarte API do wystawiania faktur w KSeF
    /// </summary>
    public class eFaktura
    {

        /// <summary>
        /// Header values for Naglowek. prepareXmlNaglowek writes kodSystemowy and wersjaSchemy as
        /// attributes of KodFormularza rather than as elements. loadFromXml reads back only
        /// KodFormularza, WariantFormularza, DataWytworzeniaFa and SystemInfo, so those two
        /// attribute values keep whatever the object already held.
        /// </summary>
        private String kodFormularza;             // max 1	Tak           Codes{C1: KodFormularza || Kod Formularza}
        private String kodSystemowy;            //  1	1	Tak   || FA (2)
        private String wersjaSchemy;              // 1	1	Tak   || 1-0E
        private String wariantFormularza;          // 1	1	Tak   || 1
        /// <summary>
        /// The only value written with both date and time; all the other DateTime fields go through
        /// prepareDate, which writes the date part only.
        /// </summary>
        private DateTime dataWytworzeniaFa;        // 1	1	Tak   || YYYY-mm-dd
        private String systemInfo;            //   max 256	Tak

        /// <summary>
        /// The parties of the invoice. Each stays null until a caller sets it or loadFromXml finds
        /// the matching element, and prepareXml writes a party element only for the non-null ones,
        /// in the order 1, 2, 3.
        /// </summary>
        private eFaktura_Podmiot podmiot1;
        private eFaktura_Podmiot podmiot2;
        private eFaktura_Podmiot podmiot3;

        /// <summary>
        /// Currency code, written as the first child of Fa; the constructor presets it, and
        /// GetWalutaFromEfaktura maps it to a display name.
        /// </summary>
        private String kodWaluty;                 //3   Tak
        /// <summary>
        /// Date fields of Fa. An unset date holds the sentinel date from the constructor; the
        /// builders compare only the date part against it, so any time of day on that day is also
        /// treated as unset.
        /// </summary>
        private DateTime p_1;                      //YYYY-MM-DD
        private String p_1M;                      //max 40   Tak
        private String p_2;                       //  max 256   Tak
        private String wz;                        // max 256   Nie
        private DateTime p_6;                  //YYYY-MM-DD
        /// <summary>
        /// p_6_Od and p_6_Do are written inside an OkresFa container rather than directly in Fa,
        /// and prepareXmlFa drops that container when neither of them is set.
        /// </summary>
        private DateTime p_6_Od;               //YYYY-MM-DD
        private DateTime p_6_Do;               //YYYY-MM-DD  


        /// <summary>
        /// Amount fields of Fa, found by name in prepareXmlFa. decimal.MinValue means absent; every
        /// other value, including zero and negatives, is written through prepareNumber with
        /// two-digit rounding.
        /// </summary>
        private decimal p_13_1;                    // ^[0-9]{1,17}$ | ^-[0-9]{1,17}$
        private decimal p_14_1;                    // ^[0-9]{1,17}$ | ^-[0-9]{1,17}$   
        private decimal p_14_1W;                   // ^[0-9]{1,17}$ | ^-[0-9]{1,17}$
        private decimal p_13_2;
        private decimal p_14_2;
        private decimal p_14_2W;
        private decimal p_13_3;
        private decimal p_14_3;
        private decimal p_14_3W;
        private decimal p_13_4;
        private decimal p_14_4;
        private decimal p_14_4W;
        private decimal p_13_5;
        private decimal p_14_5;
        private decimal p_13_6_1;
        private decimal p_13_6_2;
        private decimal p_13_6_3;
        private decimal p_13_7;
        private decimal p_15;                      //  ^[0-9]{1,17}(\.[0-9]{1,2})?$   

        /// <summary>
        /// Adnotacje flags. They are strings tested only for null, so any non-null value, even an
        /// empty one, is written. The constructor presets several of them, which puts those
        /// elements in every saved file unless a caller sets them to null.
        /// </summary>
        private String p_16;                  //max 1   B K N D Tak 1   Tak
        private String p_17;                  //max 1   B K N D Tak 1   Tak
        private String p_18;                  //max 1   B K N D Tak 1   Tak
        private String p_18A;                 //max 1   B K N D Tak 1   Tak
        private String p_19;                  //max 1   B K N D Tak 1   Tak
        /// <summary>
        /// Texts under Zwolnienie; null by default and then left out.
        /// </summary>
        private String p_19A;                 //max 255   Tak
        private String p_19B;                 //max 255   Tak
        private String p_19C;                 //max 255   Tak
        private String p_19N;                 //max 1   B K N D Tak 1   Tak
        private String p_22;                  //max 1   B K N D Tak 1   Tak
        private String p_22N;                 //max 1   B K N D Tak 1   Tak
        private String p_23;                  //max 1   B K N D Nie 1   Tak
        /// <summary>
        /// PMarzy group. p_PMarzy starts null while p_PMarzyN is preset by the constructor, so a
        /// default object writes a PMarzy element that holds only P_PMarzyN.
        /// </summary>
        private String p_PMarzy;              //max 1   B K N D Tak 1   Tak
        private String p_PMarzyN;             //max 1   B K N D Tak 1   Tak
        private String p_PMarzy_2;            //max 255   Tak
        private String p_PMarzy_3_1;          //max 255   Tak
        private String p_PMarzy_3_2;          //max 255   Tak
        private String p_PMarzy_3_3;          //max 255   Nie


        /// <summary>
        /// rodzajFaktury, przyczynaKorekty and typKorekty are written directly under Fa, after
        /// Adnotacje. The DaneFaKorygowanej fields below are grouped only when the condition in
        /// prepareXmlFa holds.
        /// </summary>
        private String rodzajFaktury;             //max 9   || VAT Marża, KOREKTA, ZAL, ROZ
        private String przyczynaKorekty;      //max 256   Tak 
        private String typKorekty;                //  1   1   Tak
        /// <summary>
        /// A value other than the sentinel date here is one of the three triggers for writing
        /// DaneFaKorygowanej.
        /// </summary>
        private DateTime dataWystFaKorygowanej; //YYYY-MM-DD
        private String nrFaKorygowanej;       //max 256   Tak 
        /// <summary>
        /// nrKSeF and nrKSeFN are written only inside DaneFaKorygowanej. Setting them alone,
        /// without the date or one of the two correction numbers, writes neither.
        /// </summary>
        private String nrKSeF;                //max 35   Tak 
        private String nrKSeFFaKorygowanej;   //max 35   Tak 
        private String nrKSeFN;               //max 1   Tak 1   Tak
        private String okresFaKorygowanej;    //max 256   Tak 
        private String nrFaKorygowany;        //max 256   Tak 
        /// <summary>
        /// Corrected party data, written through the eFaktura_Podmiot branch of
        /// preparePropertyXmlElement with the property name as the element name; null leaves them
        /// out.
        /// </summary>
        private eFaktura_Podmiot podmiot1K;
        private eFaktura_Podmiot podmiot2K;
        private String fP;                    //max 256   Tak 
        private String tP;                    //max 1   B K N D Tak 1   Tak

        /// <summary>
        /// Only one entry is held. loadFromXml replaces it for each DodatkowyOpis element it meets,
        /// so the last one in the file remains.
        /// </summary>
        private eFaktura_DodatkowyOpis dodatkowyOpis;
        /// <summary>
        /// This list and the other lists below are created by the constructor and exposed without
        /// setters. Callers fill them in place, and loadFromXml adds to them without clearing them
        /// first.
        /// </summary>
        private List<eFaktura_FakturaZaliczkowa> fakturyZaliczkowe;

        private int liczbaWierszyFaktury;          // max 6   Tak 	            	Zawiera liczbę wierszy FaWiersz
        private decimal wartoscWierszyFaktury1;    //^[0-9]{1,17}(\.[0-9]{1,2})?$  Nie	      Zawiera sumę wartości pól P_11A wierszy faktury FaWiersz + FaWierszCtrl
        private decimal wartoscWierszyFaktury2;    //^[0-9]{1,17}(\.[0-9]{1,2})?$  Nie	      Zawiera sumę wartości pól P_11Vat wierszy faktury FaWiersz + FaWierszCtrl
        /// <summary>
        /// Invoice rows. prepareXml appends one FaWiersz per entry to Fa after all of Fa's own
        /// fields, in list order.
        /// </summary>
        private List<eFaktura_FaWiersz> faWiersze;

        /// <summary>
        /// Payment data; null leaves the Platnosc element out.
        /// </summary>
        private eFaktura_Platnosc platnosc;

        /// <summary>
        /// Transaction terms. A WarunkiTransakcji element is written when either list has entries,
        /// with all contracts placed before all orders.
        /// </summary>
        private List<eFaktura_WT_Umowa> umowy;
        private List<eFaktura_WT_Zamowienie> zamowienia;
        /// <summary>
        /// Order data, written as Zamowienie inside Fa after WarunkiTransakcji; null leaves it out.
        /// </summary>
        private eFaktura_Zamowienie zamowienie;
        /// <summary>
        /// Footer. Unlike the other parts after the parties, it is appended to the root after Fa,
        /// not inside Fa.
        /// </summary>
        private eFaktura_Stopka stopka;

        /// <summary>
        /// Namespace URIs set by the constructor. tns is used for every element the builders
        /// create. RemoveTnsXml contains the same tns URI as a literal, so the two must change
        /// together.
        /// </summary>
        private String etd;
        private String tns;
        private String xsi;

        /// <summary>
        /// loadFromXml parses into this document and prepareXml builds into it. The builders call
        /// xml.CreateElement on this instance because a node can only be appended within the
        /// document that created it. prepareXml replaces the document before any builder runs.
        /// </summary>
        private XmlDocument xml;

        /// <summary>
        /// Public property names double as XML element names. prepareXmlFa and
        /// preparePropertyXmlElement find properties by element name, and setPropertyValue uses the
        /// element name from the file, so renaming a property changes or drops that element on both
        /// save and load.
        /// </summary>
        public String KodFormularza
        {
            get { return kodFormularza; }
            set { kodFormularza = value; }
        }
        public String KodSystemowy
        {
            get { return kodSystemowy; }
            set { kodSystemowy = value; }
        }
        public String WersjaSchemy
        {
            get { return wersjaSchemy; }
            set { wersjaSchemy = value; }
        }
        public String WariantFormularza
        {
            get { return wariantFormularza; }
            set { wariantFormularza = value; }
        }
        public DateTime DataWytworzeniaFa
        {
            get { return dataWytworzeniaFa; }
            set { dataWytworzeniaFa = value; }
        }
        public String SystemInfo
        {
            get { return systemInfo; }
            set { systemInfo = value; }
        }

        public eFaktura_Podmiot Podmiot1
        {
            get { return podmiot1; }
            set { podmiot1 = value; }
        }
        public eFaktura_Podmiot Podmiot2
        {
            get { return podmiot2; }
            set { podmiot2 = value; }
        }
        public eFaktura_Podmiot Podmiot3
        {
            get { return podmiot3; }
            set { podmiot3 = value; }
        }
        public String KodWaluty
        {
            get { return kodWaluty; }
            set { kodWaluty = value; }
        }
        public DateTime P_1
        {
            get { return p_1; }
            set { p_1 = value; }
        }
        public String P_1M
        {
            get { return p_1M; }
            set { p_1M = value; }
        }
        public String P_2
        {
            get { return p_2; }
            set { p_2 = value; }
        }
        public String WZ
        {
            get { return wz; }
            set { wz = value; }
        }
        public DateTime P_6
        {
            get { return p_6; }
            set { p_6 = value; }
        }
        public DateTime P_6_Od
        {
            get { return p_6_Od; }
            set { p_6_Od = value; }
        }
        public DateTime P_6_Do
        {
            get { return p_6_Do; }
            set { p_6_Do = value; }
        }
        public decimal P_13_1
        {
            get { return p_13_1; }
            set { p_13_1 = value; }
        }
        public decimal P_14_1
        {
            get { return p_14_1; }
            set { p_14_1 = value; }
        }
        public decimal P_14_1W
        {
            get { return p_14_1W; }
            set { p_14_1W = value; }
        }
        public decimal P_13_2
        {
            get { return p_13_2; }
            set { p_13_2 = value; }
        }
        public decimal P_14_2
        {
            get { return p_14_2; }
            set { p_14_2 = value; }
        }
        public decimal P_14_2W
        {
            get { return p_14_2W; }
            set { p_14_2W = value; }
        }
        public decimal P_13_3
        {
            get { return p_13_3; }
            set { p_13_3 = value; }
        }
        public decimal P_14_3
        {
            get { return p_14_3; }
            set { p_14_3 = value; }
        }
        public decimal P_14_3W
        {
            get { return p_14_3W; }
            set { p_14_3W = value; }
        }
        public decimal P_13_4
        {
            get { return p_13_4; }
            set { p_13_4 = value; }
        }
        public decimal P_14_4
        {
            get { return p_14_4; }
            set { p_14_4 = value; }
        }
        public decimal P_14_4W
        {
            get { return p_14_4W; }
            set { p_14_4W = value; }
        }
        public decimal P_13_5
        {
            get { return p_13_5; }
            set { p_13_5 = value; }
        }
        public decimal P_14_5
        {
            get { return p_14_5; }
            set { p_14_5 = value; }
        }
        public decimal P_13_6_1
        {
            get { return p_13_6_1; }
            set { p_13_6_1 = value; }
        }
        public decimal P_13_6_2
        {
            get { return p_13_6_2; }
            set { p_13_6_2 = value; }
        }
        public decimal P_13_6_3
        {
            get { return p_13_6_3; }
            set { p_13_6_3 = value; }
        }
        public decimal P_13_7
        {
            get { return p_13_7; }
            set { p_13_7 = value; }
        }
        public decimal P_15
        {
            get { return p_15; }
            set { p_15 = value; }
        }
        public String P_16
        {
            get { return p_16; }
            set { p_16 = value; }
        }
        public String P_17
        {
            get { return p_17; }
            set { p_17 = value; }
        }
        public String P_18
        {
            get { return p_18; }
            set { p_18 = value; }
        }
        public String P_18A
        {
            get { return p_18A; }
            set { p_18A = value; }
        }
        public String P_19
        {
            get { return p_19; }
            set { p_19 = value; }
        }
        public String P_19A
        {
            get { return p_19A; }
            set { p_19A = value; }
        }
        public String P_19B
        {
            get { return p_19B; }
            set { p_19B = value; }
        }
        public String P_19C
        {
            get { return p_19C; }
            set { p_19C = value; }
        }
        public String P_19N
        {
            get { return p_19N; }
            set { p_19N = value; }
        }
        public String P_22
        {
            get { return p_22; }
            set { p_22 = value; }
        }
        public String P_22N
        {
            get { return p_22N; }
            set { p_22N = value; }
        }
        public String P_23
        {
            get { return p_23; }
            set { p_23 = value; }
        }
        public String P_PMarzy
        {
            get { return p_PMarzy; }
            set { p_PMarzy = value; }
        }
        public String P_PMarzyN
        {
            get { return p_PMarzyN; }
            set { p_PMarzyN = value; }
        }
        public String P_PMarzy_2
        {
            get { return p_PMarzy_2; }
            set { p_PMarzy_2 = value; }
        }
        public String P_PMarzy_3_1
        {
            get { return p_PMarzy_3_1; }
            set { p_PMarzy_3_1 = value; }
        }
        public String P_PMarzy_3_2
        {
            get { return p_PMarzy_3_2; }
            set { p_PMarzy_3_2 = value; }
        }
        public String P_PMarzy_3_3
        {
            get { return p_PMarzy_3_3; }
            set { p_PMarzy_3_3 = value; }
        }

        public String RodzajFaktury
        {
            get { return rodzajFaktury; }
            set { rodzajFaktury = value; }
        }
        public String PrzyczynaKorekty
        {
            get { return przyczynaKorekty; }
            set { przyczynaKorekty = value; }
        }
        public String TypKorekty
        {
            get { return typKorekty; }
            set { typKorekty = value; }
        }
        public DateTime DataWystFaKorygowanej
        {
            get { return dataWystFaKorygowanej; }
            set { dataWystFaKorygowanej = value; }
        }
        public String NrFaKorygowanej
        {
            get { return nrFaKorygowanej; }
            set { nrFaKorygowanej = value; }
        }
        public String NrKSeF
        {
            get { return nrKSeF; }
            set { nrKSeF = value; }
        }
        public String NrKSeFFaKorygowanej
        {
            get { return nrKSeFFaKorygowanej; }
            set { nrKSeFFaKorygowanej = value; }
        }
        public String NrKSeFN
        {
            get { return nrKSeFN; }
            set { nrKSeFN = value; }
        }
        public String OkresFaKorygowanej
        {
            get { return okresFaKorygowanej; }
            set { okresFaKorygowanej = value; }
        }
        public String NrFaKorygowany
        {
            get { return nrFaKorygowany; }
            set { nrFaKorygowany = value; }
        }
        public eFaktura_Podmiot Podmiot1K
        {
            get { return podmiot1K; }
            set { podmiot1K = value; }
        }
        public eFaktura_Podmiot Podmiot2K
        {
            get { return podmiot2K; }
            set { podmiot2K = value; }
        }
        public String FP
        {
            get { return fP; }
            set { fP = value; }
        }
        public String TP
        {
            get { return tP; }
            set { tP = value; }
        }

        public eFaktura_DodatkowyOpis DodatkowyOpis
        {
            get { return dodatkowyOpis; }
            set { dodatkowyOpis = value; }
        }

        public List<eFaktura_FakturaZaliczkowa> FakturyZaliczkowe
        {
            get { return fakturyZaliczkowe; }
        }

        public int LiczbaWierszyFaktury
        {
            get { return liczbaWierszyFaktury; }
            set { liczbaWierszyFaktury = value; }
        }
        public decimal WartoscWierszyFaktury1
        {
            get { return wartoscWierszyFaktury1; }
            set { wartoscWierszyFaktury1 = value; }
        }
        public decimal WartoscWierszyFaktury2
        {
            get { return wartoscWierszyFaktury2; }
            set { wartoscWierszyFaktury2 = value; }
        }

        public List<eFaktura_FaWiersz> FaWiersze
        {
            get { return faWiersze; }
        }

        public eFaktura_Platnosc Platnosc
        {
            get { return platnosc; }
            set { platnosc = value; }
        }

        public List<eFaktura_WT_Umowa> Umowy
        {
            get { return umowy; }
        }
        public List<eFaktura_WT_Zamowienie> Zamowienia
        {
            get { return zamowienia; }
        }
        public eFaktura_Zamowienie Zamowienie
        {
            get { return zamowienie; }
            set { zamowienie = value; }
        }
        public eFaktura_Stopka Stopka
        {
            get { return stopka; }
            set { stopka = value; }
        }


        /// <summary>
        /// Sets the header constants, presets the currency and some Adnotacje flags, gives every
        /// amount and date its absent marker, and creates the lists and namespace strings. A
        /// default object saved at once gives a header, then an Fa holding KodWaluty and Adnotacje,
        /// with no parties.
        /// </summary>
        public eFaktura()
        {

            // These four header values are constants of the form. loadFromXml overwrites only
            // kodFormularza and wariantFormularza from the file.
            kodFormularza = "FA";
            kodSystemowy = "FA (2)";
            wersjaSchemy = "1-0E";
            wariantFormularza = "2";
            // prepareXmlNaglowek writes DataWytworzeniaFa without a sentinel test. If it is not
            // set before saving, 1900-01-01 local time, in UTC, appears in the header.
            dataWytworzeniaFa = new DateTime(1900, 1, 1);
            systemInfo = "mFaktura";

            kodWaluty = "PLN";
            p_1 = new DateTime(1900, 1, 1);
            p_6 = new DateTime(1900, 1, 1);
            p_6_Od = new DateTime(1900, 1, 1);
            p_6_Do = new DateTime(1900, 1, 1);
            // decimal.MinValue marks every amount as absent. The builders skip exactly that value,
            // so a real zero has to be assigned explicitly to appear.
            p_13_1 = decimal.MinValue;
            p_14_1 = decimal.MinValue;
            p_14_1W = decimal.MinValue;
            p_13_2 = decimal.MinValue;
            p_14_2 = decimal.MinValue;
            p_14_2W = decimal.MinValue;
            p_13_3 = decimal.MinValue;
            p_14_3 = decimal.MinValue;
            p_14_3W = decimal.MinValue;
            p_13_4 = decimal.MinValue;
            p_14_4 = decimal.MinValue;
            p_14_4W = decimal.MinValue;
            p_13_5 = decimal.MinValue;
            p_14_5 = decimal.MinValue;
            p_13_6_1 = decimal.MinValue;
            p_13_6_2 = decimal.MinValue;
            p_13_6_3 = decimal.MinValue;
            p_13_7 = decimal.MinValue;
            p_15 = decimal.MinValue;
            // Preset Adnotacje flags. Because the builders omit only null strings, these always
            // reach the output. P_19, P_22, P_PMarzy and the texts of those groups are not preset,
            // so they start out omitted.
            p_16 = "2";
            p_17 = "2";
            p_18 = "2";
            p_18A = "2";
            p_19N = "1";
            p_22N = "1";
            p_23 = "2";
            p_PMarzyN = "1";

            dataWystFaKorygowanej = new DateTime(1900, 1, 1);
            fakturyZaliczkowe = new List<eFaktura_FakturaZaliczkowa>();
            liczbaWierszyFaktury = Int32.MinValue;
            wartoscWierszyFaktury1 = decimal.MinValue;
            wartoscWierszyFaktury2 = decimal.MinValue;
            faWiersze = new List<eFaktura_FaWiersz>();
            umowy = new List<eFaktura_WT_Umowa>();
            zamowienia = new List<eFaktura_WT_Zamowienie>();

            etd = "http://crd.gov.pl/xml/schematy/dziedzinowe/mf/2022/01/05/eD/DefinicjeTypy/";
            tns = "http://crd.gov.pl/wzor/2023/06/29/12648/";
            xsi = "http://www.w3.org/2001/XMLSchema-instance";


            // An empty document until loadFromXml or prepareXml replaces it. SaveToFile and
            // SaveToString call prepareXml first, so this instance is never serialized.
            xml = new XmlDocument();

        }


        #region Class Methods

        #region Private Methods

        /// <summary>
        /// Parses an XML string into this object. XPath selects the top-level parts through the tns
        /// prefix, and each part is then read child by child. Values missing from the file take the
        /// sentinels the getN*Value helpers return. Nothing is reset beforehand, so a second load
        /// into the same object keeps earlier values wherever the file has no matching element.
        /// </summary>
        private void loadFromXml(String _xml)
        {

            // The parsed document stays in xml until the next prepareXml. LoadXml throws on
            // malformed text, and LoadFromFile turns that into its false result.
            xml = new XmlDocument();
            xml.LoadXml(_xml);

            // XPath needs a prefix to name a namespace even when the file uses a default
            // namespace. Matching is by URI, so this finds a file written unprefixed, as
            // SaveToFile writes it, and a file using any other prefix bound to the same URI.
            XmlNamespaceManager nsmgr = new XmlNamespaceManager(xml.NameTable);
            nsmgr.AddNamespace("tns", tns);
            nsmgr.AddNamespace("etd", etd);
            nsmgr.AddNamespace("xsi", xsi);


            // 1 NAGLOWEK
            //<Naglowek> 
            //    <KodFormularza kodSystemowy="FA (2)" wersjaSchemy="1-0E">FA</KodFormularza> 
            //    <WariantFormularza>2</WariantFormularza> 
            //    <DataWytworzeniaFa>2023-10-08T19:54:39Z</DataWytworzeniaFa> 
            //    <SystemInfo>mFaktura</SystemInfo> 
            //</Naglowek>
            XmlNodeList xl1 = xml.SelectNodes("//tns:Faktura/tns:Naglowek", nsmgr);
            // Normally there is one header; if several match, the last one read wins.
            foreach (XmlNode n1 in xl1)
            {

                // getNStringValue tries the tns-prefixed name first and then the bare name, so
                // both prefixed and unprefixed files load.
                KodFormularza = getNStringValue(n1, "tns:KodFormularza");
                WariantFormularza = getNStringValue(n1, "tns:WariantFormularza");
                // Text ending in Z is a UTC time. Convert.ToDateTime turns it into local time, and
                // PrepareDateTime converts it back to UTC on save, so the instant survives a round
                // trip.
                DataWytworzeniaFa = getNDateValue(n1, "tns:DataWytworzeniaFa");
                SystemInfo = getNStringValue(n1, "tns:SystemInfo");

            }

            // PODMIOT1
            //  1    DaneIdentyfikacyjne       
            //  1    NIP     ^[1-9]((\d[1-9])|([1-9]\d))\d{7}$ 
            //  1            BC Nazwa s      max 256
            //  1    Adres         
            //  2       KodKraju      
            //  2       AdresL1         max 256
            //  2       AdresL2         max 256                        
            //2    DaneKontaktowe       
            //  2       Email         max 256
            //  2       Telefon         max 9                        
            //   1          BM Prefiks podatnika VAT z UE        s    KodyUE
            //   1          BM Rola        ENUMERATION  DCGC_RolaPodmiotu1
            //   1              IDNabywcy         s    max 15
            // </Podmiot1> 
            XmlNodeList xl2 = xml.SelectNodes("//tns:Faktura/tns:Podmiot1", nsmgr);
            // The object is created only when the element exists, so a file without Podmiot1
            // leaves the property as it was, which is null on a fresh object.
            if (xl2.Count > 0)
            {
                Podmiot1 = new eFaktura_Podmiot();
            }
            foreach (XmlNode n2 in xl2)
            {
                // Several matches would all be read into the same object, with later values
                // overwriting earlier ones.
                loadFromXmlPodmiot(n2, Podmiot1);
            }
            // 5 PODMIOT2
            // PODMIOT2           
            //  1        DaneIdentyfikacyjne       
            //  1            NIP       ^[1-9]((\d[1-9])|([1-9]\d))\d{7}$
            //  1            BC Nazwa        max 256
            //                                       s
            //  1        Adres       s       max 256
            //  2            KodKraju      KodyKrajow       
            //  2            AdresL1         max 256
            //  2            AdresL2         max 256 
            //2        DaneKontaktowe           
            //  2            Email         max 256
            //  2            Telefon         max 9      
            //  1        BrakID           ENUMERATION BC s        
            //  1            BM Prefiks podatnika VAT z UE       s   KodyUE                     
            //  1            BM Rola             ENUMERATION DCGC_RolaPodmiotu2                     
            //  1            IDNabywcy          s        max 15                                                                                                
            //Podmiot2           

            XmlNodeList xl5 = xml.SelectNodes("//tns:Faktura/tns:Podmiot2", nsmgr);
            if (xl5.Count > 0)
            {
                // Same pattern as Podmiot1: created only when present, then filled by
                // loadFromXmlPodmiot.
                Podmiot2 = new eFaktura_Podmiot();
            }
            foreach (XmlNode n5 in xl5)
            {
                loadFromXmlPodmiot(n5, Podmiot2);
            }




            // 6 PODMIOT3
            //Podmiot3
            //	1		DaneIdentyfikacyjne		
            //		1	BK NIP     ^[1-9]((\d[1-9])|([1-9]\d))\d{7}$	
            //		1	KodUE		KodyUE	
            //		1	NrVatUE		max 20	
            //	1		Nazwa			max 256
            //		s			
            //		1	Adres			
            //		2		KodKraju	KodyKrajow	
            //		2		AdresL1		max 256	
            //		2		AdresL2		max 256	
            //	2		DaneKontaktowe		
            //		2		Email		max 256	
            //		2		Telefon		max 9	
            //		2		GLN		                 
            //	1		BrakID			
            //		1	BC	Nazwa		max 256	
            //	1		IDNabywcy			max 15	
            //Podmiot3

            XmlNodeList xl6 = xml.SelectNodes("//tns:Faktura/tns:Podmiot3", nsmgr);
            if (xl6.Count > 0)
            {
                Podmiot3 = new eFaktura_Podmiot();
            }
            foreach (XmlNode n6 in xl6)
            {
                loadFromXmlPodmiot(n6, Podmiot3);
            }

            // POZOSTAŁE DANE
            XmlNodeList xl7 = xml.SelectNodes("//tns:Faktura/tns:Fa", nsmgr);
            // Fa is read by walking its direct children in document order and dispatching on
            // LocalName, which ignores prefixes.
            foreach (XmlNode n in xl7)
            {

                // Named containers are handled in their own branches. Any remaining child whose
                // name starts with P_ (P_1, P_1M, P_2, P_6, the P_13_x and P_14_x amounts, P_15)
                // is copied by setPropertyValue into the property of the same name. Children that
                // match no branch are skipped.
                foreach (XmlNode an in n.ChildNodes)
                {
                    if (an.LocalName == "KodWaluty")
                    {
                        // Looked up from Fa itself, which finds the first KodWaluty child; that is
                        // the node being visited.
                        KodWaluty = getNStringValue(n, "tns:KodWaluty");
                    }
                    else if (an.LocalName == "Adnotacje")
                    {
                        // Adnotacje
                        // 14    P_16       s       max 1
                        // 15    P_17       s       max 1
                        // 16    P_18       s       max 1
                        // 17    P_18A      s       max 1
                        // Zwolnienie
                        // 21    P_19       max 1
                        // 22    P_19A      max 256
                        // 23    P_19B      max 256
                        // 24    P_19C      max 256
                        // 25    P_19N      s       max 1      
                        // NoweSrodkiTransportu
                        // 27    P_22       s       max 1
                        // 28    P_22N      s       max 1
                        // 29    P_23       s       max 1                        
                        // PMarzy
                        // 30.1 P_PMarzy   s      max 1                                
                        // 31.2 P_PMarzy_2 s v        max 256                        
                        // 32.3.1 P_PMarzy_3_1   s          max 256                                            
                        // 33.3.2 P_PMarzy_3_2   s          max 256                                            
                        // 34.3.3 P_PMarzy_3_3   s    s          max 256                                            
                        // 35.4 P_PMarzyN     s   s         max 1       

                        foreach (XmlNode ann in an)
                        {
                            // Adnotacje mixes sub-groups and plain flags, so its children are
                            // dispatched again: the three groups by name and the rest by the P_
                            // prefix.
                            if (ann.LocalName == "Zwolnienie")
                            {
                                // A field missing from Zwolnienie becomes null here and replaces
                                // any constructor preset. For example, a Zwolnienie without P_19N
                                // loads P_19N as null, and the file is then saved without it.
                                P_19 = getNStringValue(ann, "tns:P_19");
                                P_19A = getNStringValue(ann, "tns:P_19A");
                                P_19B = getNStringValue(ann, "tns:P_19B");
                                P_19C = getNStringValue(ann, "tns:P_19C");
                                P_19N = getNStringValue(ann, "tns:P_19N");
                            }
                            else if (ann.LocalName == "NoweSrodkiTransportu")
                            {
                                // Same rule for NoweSrodkiTransportu: when P_22N is absent, it
                                // loses its preset and becomes null.
                                P_22 = getNStringValue(ann, "tns:P_22");
                                P_22N = getNStringValue(ann, "tns:P_22N");
                            }
                            else if (ann.LocalName == "PMarzy")
                            {
                                // All six PMarzy values are read from the group; missing ones
                                // become null, including the preset P_PMarzyN.
                                P_PMarzy = getNStringValue(ann, "tns:P_PMarzy");
                                P_PMarzy_2 = getNStringValue(ann, "tns:P_PMarzy_2");
                                P_PMarzy_3_1 = getNStringValue(ann, "tns:P_PMarzy_3_1");
                                P_PMarzy_3_2 = getNStringValue(ann, "tns:P_PMarzy_3_2");
                                P_PMarzy_3_3 = getNStringValue(ann, "tns:P_PMarzy_3_3");
                                P_PMarzyN = getNStringValue(ann, "tns:P_PMarzyN");
                            }
                            else if (ann.LocalName.Length >= 2 && ann.LocalName.Substring(0, 2) == "P_")
                            {
                                // P_16, P_17, P_18, P_18A and P_23 sit directly in Adnotacje, so
                                // Adnotacje is passed as the node that holds them.
                                setPropertyValue(this, an, ann.LocalName);
                            }
                        }
                    }
                    else if (an.LocalName == "RodzajFaktury")
                    {
                        RodzajFaktury = getNStringValue(n, "tns:RodzajFaktury");
                    }
                    else if (an.LocalName == "PrzyczynaKorekty")
                    {
                        PrzyczynaKorekty = getNStringValue(n, "tns:PrzyczynaKorekty");
                    }
                    else if (an.LocalName == "TypKorekty")
                    {
                        TypKorekty = getNStringValue(n, "tns:TypKorekty");
                    }
                    else if (an.LocalName == "WZ")
                    {
                        WZ = getNStringValue(n, "tns:WZ");
                    }
                    else if (an.LocalName == "OkresFa")
                    {
                        // The period bounds sit inside OkresFa, so they are read from that node. A
                        // missing bound becomes the sentinel date and is left out on save.
                        P_6_Od = getNDateValue(an, "tns:P_6_Od");
                        P_6_Do = getNDateValue(an, "tns:P_6_Do");
                    }
                    else if (an.LocalName == "OkresFaKorygowanej")
                    {
                        OkresFaKorygowanej = getNStringValue(n, "tns:OkresFaKorygowanej");
                    }
                    else if (an.LocalName == "NrFaKorygowany")
                    {
                        NrFaKorygowany = getNStringValue(n, "tns:NrFaKorygowany");
                    }
                    else if (an.LocalName == "DaneFaKorygowanej")
                    {
                        // 37    DaneFaKorygowanej              s     		
                        // 38        DataWystFaKorygowanej                              YYYY-MM-DD                        
                        // 39        NrFaKorygowanej       s                s           max 256                        
                        // 40        NrKSeF       s            s
                        //           BC                s           ^[1-9]([0-9]*)$
                        // 41        NrKSeFFaKorygowanej     s              max 35                        
                        // 42        NrKSeFN       s             ENUMERATION

                        DataWystFaKorygowanej = getNDateValue(an, "tns:DataWystFaKorygowanej");
                        // The fields of DaneFaKorygowanej are read from that node; if there are
                        // several such elements, the last one wins.
                        NrFaKorygowanej = getNStringValue(an, "tns:NrFaKorygowanej");
                        NrKSeFFaKorygowanej = getNStringValue(an, "tns:NrKSeFFaKorygowanej");
                        NrKSeF = getNStringValue(an, "tns:NrKSeF");
                        NrKSeFN = getNStringValue(an, "tns:NrKSeFN");
                    }
                    else if (an.LocalName == "Podmiot1K")
                    {
                        // A fresh object per element, filled by the same loader as the top-level
                        // parties; Rodzaj is derived there.
                        Podmiot1K = new eFaktura_Podmiot();
                        loadFromXmlPodmiot(an, Podmiot1K);
                    }
                    else if (an.LocalName == "Podmiot2K")
                    {
                        Podmiot2K = new eFaktura_Podmiot();
                        loadFromXmlPodmiot(an, Podmiot2K);
                    }

                    else if (an.LocalName == "FP")
                    {
                        FP = getNStringValue(n, "tns:FP");
                    }
                    else if (an.LocalName == "TP")
                    {
                        TP = getNStringValue(n, "tns:TP");
                    }
                    else if (an.LocalName == "DodatkowyOpis")
                    {
                        // 57    DodatkowyOpis  
                        // 58        Klucz      max 256
                        // 59        Wartosc      max 256     

                        dodatkowyOpis = new eFaktura_DodatkowyOpis();
                        // Each DodatkowyOpis element replaces the previous object.
                        dodatkowyOpis.Klucz = getNStringValue(an, "tns:Klucz");
                        dodatkowyOpis.Wartosc = getNStringValue(an, "tns:Wartosc");

                    }
                    else if (an.LocalName == "FakturaZaliczkowa")
                    {
                        // Each FakturaZaliczkowa element adds one entry. Missing numbers stay null
                        // and are skipped on save.
                        eFaktura_FakturaZaliczkowa fz = new eFaktura_FakturaZaliczkowa();
                        fz.NrKSeFZN = getNStringValue(an, "tns:NrKSeFZN");
                        fz.NrFaZaliczkowej = getNStringValue(an, "tns:NrFaZaliczkowej");
                        fz.NrKSeFFaZaliczkowej = getNStringValue(an, "tns:NrKSeFFaZaliczkowej");
                        FakturyZaliczkowe.Add(fz);
                    }
                    else if (an.LocalName == "FaWiersz")
                    {
                        // Each FaWiersz element becomes one row object. Missing fields take the
                        // helpers' sentinels (null, decimal.MinValue, Int32.MinValue, the sentinel
                        // date). prepareXmlFaWiersz tests for the same values, so a round trip
                        // leaves out the same elements.
                        eFaktura_FaWiersz w = new eFaktura_FaWiersz();
                        // // 65    FaWiersz   
                        // ctrl z tyt zaliczka xxFakturaZaliczkowa 
                        //// 66        NrWierszaFa       ^([1-9]([0-9]*)Z|[1-9]([0-9]*))$     int
                        // 67        UU_ID                max 36
                        //// 68        P_6A               YYYY-MM-DD
                        //// 69        P_7     s           max 256
                        // 70        GTIN          s     ^[0-9]{8}([0-9]{4,6})?$
                        //// 71        PKWiU       s        max 19
                        // 72        CN          s        max 15
                        // 73       PKOB          s        max 15
                        //// 74        DodatkoweInfo        max 256
                        // 75    P_8A        z tyt wielokrot FaWiersz max 6
                        //// 76    P_8B       s             ^[0-9]{1,9}(\.[0-9]{1,6})?$
                        // 77    P_9A    z tyt. wielokrotn  though NR Wiersza only for     ^[0-9]{1,17}(\.[0-9]{1,8})?$ 
                        // 78    P_9B    z tyt. wielokrotn         ^[0-9]{1,17}(\.[0-9]{1,8})?$ 
                        //// 79    P_10    z tyt. wielokrotn         ^([0-9]{1,17}(\.[0-9]{1,4})?)$|^(-[0-9]{1,17}(\.[0-9]{1,4})?)$ 
                        //// 80    P_11    z tyt. wielokrotn         ^[0-9]{1,17}(\.[0-9]{1,2})?$ 
                        //// 81    P_11A         z tyt. wielokrotn     ^[0-9]{1,17}(\.[0-9]{1,2})?$
                        //// 82    P_12     z tyt. wielokrotn   s     max 256
                        // 83    P_12_XII z tyt. wielokrotn    s     max 256
                        // 84    P_12_Procedura z tyt. wielokrotn   s     max 256
                        // 85    KwotaAkcyzy    s                  ^-?[0-9]{1,17}(\.[0-9]{1,2})?$
                        // 86    GTU    s               max 5
                        // 87    Procedura     s                    max 256
                        // 88    KursWaluty                       max 15
                        // ^[0-9]{1,10}(\.[0-9]{1,6})?$
                        // 89    StanPrzed

                        w.CN = getNStringValue(an, "tns:CN");
                        w.DodatkoweInfo = getNStringValue(an, "tns:DodatkoweInfo");
                        w.GTIN = getNStringValue(an, "tns:GTIN");
                        w.GTU = getNStringValue(an, "tns:GTU");
                        // Decimals go through ToDecimalSafe, which retries with the separator
                        // swapped when the first parse fails.
                        w.KursWaluty = getNDecimalValue(an, "tns:KursWaluty");
                        w.KwotaAkcyzy = getNDecimalValue(an, "tns:KwotaAkcyzy");
                        w.NrWierszaFa = getNIntValue(an, "tns:NrWierszaFa");
                        w.P_10 = getNDecimalValue(an, "tns:P_10");
                        w.P_11 = getNDecimalValue(an, "tns:P_11");
                        w.P_11A = getNDecimalValue(an, "tns:P_11A");
                        w.P_12 = getNStringValue(an, "tns:P_12");
                        w.P_12_Procedura = getNStringValue(an, "tns:P_12_Procedura");
                        w.P_12_XII = getNStringValue(an, "tns:P_12_XII");
                        w.P_6A = getNDateValue(an, "tns:P_6A");
                        w.P_7 = getNStringValue(an, "tns:P_7");
                        w.P_8A = getNStringValue(an, "tns:P_8A");
                        w.P_8B = getNDecimalValue(an, "tns:P_8B");
                        w.P_9A = getNDecimalValue(an, "tns:P_9A");
                        w.P_9B = getNDecimalValue(an, "tns:P_9B");
                        w.PKOB = getNStringValue(an, "tns:PKOB");
                        w.PKWiU = getNStringValue(an, "tns:PKWiU");
                        w.Procedura = getNStringValue(an, "tns:Procedura");
                        w.StanPrzed = getNStringValue(an, "tns:StanPrzed");
                        w.UU_ID = getNStringValue(an, "tns:UU_ID");

                        FaWiersze.Add(w);
                    }
                    else if (an.LocalName == "Platnosc")
                    {
                        // 117 Platnosc   
                        // 118     Zaplacono          s                    ^1$
                        // 119     DataZaplaty        s        YYYY-MM-DD
                        // 120     ZnacznikZaplatyCzesciowej   s          ENUMERATION
                        //                                        ?empty element
                        // 121 ZaplataCzesciowa    z tyt wielokrotn
                        // 122     KwotaZaplatyCzesciowej z tyt wielokrotn     ^-?[0-9]{1,17}(\.[0-9]{1,2})?$
                        // 123     DataZaplatyCzesciowej    z tyt wielokrotn            YYYY-MM-DD
                        // 124 TerminPlatnosci   wielokrot  u
                        // 125     Termin   wielokrot  u          YYYY-MM-DD
                        // 126     FormaPlatnosci         s ?                   ENUMERATION
                        // 127     PlatnoscInna   s             ^1$
                        // 128     OpisPlatnosci           s   max 256
                        // 129 RachunekBankowy   s     z tyt warunek 1
                        // BC 130     NrRB       z tyt warunek 1        s v        ENUMERATION
                        // 131            SWIFT    z tyt warunek 2        s v        Ewentualnie ?empty ele

                        platnosc = new eFaktura_Platnosc();
                        // Platnosc codes are held as ints. A missing or non-numeric value becomes
                        // Int32.MinValue, and prepareXmlPlatnosc leaves it out. The new object
                        // replaces any earlier one.
                        platnosc.Zaplacono = getNIntValue(an, "tns:Zaplacono");
                        platnosc.DataZaplaty = getNDateValue(an, "tns:DataZaplaty");
                        platnosc.FormaPlatnosci = getNIntValue(an, "tns:FormaPlatnosci");
                        platnosc.ZnacznikZaplatyCzesciowej = getNIntValue(an, "tns:ZnacznikZaplatyCzesciowej");
                        platnosc.PlatnoscInna = getNIntValue(an, "tns:PlatnoscInna");
                        platnosc.OpisPlatnosci = getNStringValue(an, "tns:OpisPlatnosci");

                        // The flat values above were read by name. Repeatable and nested children
                        // are collected by walking the children instead.
                        foreach (XmlNode ann in an.ChildNodes)
                        {
                            if (ann.LocalName == "RachunekBankowy")
                            {
                                // 129 RachunekBankowy   s     z tyt warunek 1
                                // BC 130     NrRB       z tyt warunek 1        s v        ENUMERATION
                                platnosc.RachunekBankowy = getNStringValue(ann, "tns:NrRB");
                            }

                            if (ann.LocalName == "ZaplataCzesciowa")
                            {
                                // 121 ZaplataCzesciowa    z tyt wielokrotn
                                // 122     KwotaZaplatyCzesciowej z tyt wielokrotn     ^-?[0-9]{1,17}(\.[0-9]{1,2})?$
                                // 123     DataZaplatyCzesciowej    z tyt wielokrotn     YYYY-MM-DD
                                eFaktura_PlatnoscCzesciowa p = new eFaktura_PlatnoscCzesciowa();
                                // One entry per ZaplataCzesciowa, in document order; a missing
                                // amount or date takes its sentinel.
                                p.KwotaZaplatyCzesciowej = getNDecimalValue(ann, "tns:KwotaZaplatyCzesciowej");
                                p.DataZaplatyCzesciowej = getNDateValue(ann, "tns:DataZaplatyCzesciowej");
                                platnosc.ZaplatyCzesciowe.Add(p);
                            }

                            if (ann.LocalName == "TerminPlatnosci")
                            {
                                // 124 TerminPlatnosci   wielokrot  u
                                // 125     Termin   wielokrot  u          YYYY-MM-DD
                                eFaktura_TerminPlatnosci p = new eFaktura_TerminPlatnosci();
                                // One entry per TerminPlatnosci element.
                                p.Termin = getNDateValue(ann, "tns:Termin");
                                platnosc.TerminyPlatnosci.Add(p);
                            }

                        }

                    }
                    else if (an.LocalName == "Zamowienie")
                    {
                        // 132 Zamowienie ctrl
                        // 133     WartoscZamowienia ctrl     ^[0-9]{1,17}(\.[0-9]{1,2})?$
                        // 134     ZamowienieWiersz ctrl     wielokrot  u    M    
                        // 135  NrWierszaZam ctrl      ^([1-9]([0-9]*)Z|[1-9]([0-9]*))$ int
                        // 136      UU_IDZ ctrl     max 36
                        // 137     P_7Z ctrl     s     max 256
                        // 138     GTINZ ctrl     s     ^[0-9]{8}([0-9]{4,6})?$
                        // 139     PKWiUZ ctrl     s     max 19
                        // 140     CNZ ctrl     s     max 15
                        // 141     PKOBZ ctrl     s     max 15
                        // 142     DodatkoweInfoZ ctrl     max 256
                        // 143     P_8AZ ctrl     max 6
                        // 144     P_8BZ ctrl     s     ^[0-9]{1,9}(\.[0-9]{1,6})?$
                        // 145     P_9AZ ctrl     ^[0-9]{1,3}(\.[0-9]{1,8})?$ 
                        // 146     P_11NettoZ ctrl     ^[0-9]{1,17}(\.[0-9]{1,2})?$ 
                        // 147     P_11VatZ ctrl     ^[0-9]{1,17}(\.[0-9]{1,2})?$ 
                        // 148     P_12Z ctrl     s     max 256
                        // 149     P_12Z_XII ctrl     s     max 256
                        // 150     P_12Z_Procedura ctrl     s     max 256
                        // 151     GTUZ ctrl     s     max 5
                        // 152     ProceduraZ ctrl           max 256
                        // 153     KursWalutyZ ctrl     max 15

                        zamowienie = new eFaktura_Zamowienie();
                        // A new order object replaces any earlier one; its rows are collected from
                        // the ZamowienieWiersz children below.
                        zamowienie.WartoscZamowienia = getNDecimalValue(an, "tns:WartoscZamowienia");

                        // 134     ZamowienieWiersz ctrl     wielokrot  u    M    
                        foreach (XmlNode ann in an.ChildNodes)
                        {
                            if (ann.LocalName == "ZamowienieWiersz")
                            {
                                // Each ZamowienieWiersz becomes one row, with the same sentinel
                                // rules as FaWiersz.
                                eFaktura_ZamowienieWiersz z = new eFaktura_ZamowienieWiersz();

                                z.CNZ = getNStringValue(ann, "tns:CNZ");
                                z.DodatkoweInfoZ = getNStringValue(ann, "tns:DodatkoweInfoZ");
                                z.GTINZ = getNStringValue(ann, "tns:GTINZ");
                                z.GTUZ = getNStringValue(ann, "tns:GTUZ");
                                z.KursWalutyZ = getNDecimalValue(ann, "tns:KursWalutyZ");
                                // NrWierszaZam is an int. Missing or non-numeric text becomes
                                // Int32.MinValue and is omitted on save.
                                z.NrWierszaZam = getNIntValue(ann, "tns:NrWierszaZam");
                                z.P_11NettoZ = getNDecimalValue(ann, "tns:P_11NettoZ");
                                z.P_11VatZ = getNDecimalValue(ann, "tns:P_11VatZ");
                                z.P_12Z = getNStringValue(ann, "tns:P_12Z");
                                z.P_12Z_Procedura = getNStringValue(ann, "tns:P_12Z_Procedura");
                                z.P_12Z_XII = getNStringValue(ann, "tns:P_12Z_XII");
                                z.P_7Z = getNStringValue(ann, "tns:P_7Z");
                                z.P_8AZ = getNStringValue(ann, "tns:P_8AZ");
                                z.P_8BZ = getNDecimalValue(ann, "tns:P_8BZ");
                                z.P_9AZ = getNDecimalValue(ann, "tns:P_9AZ");
                                z.P_9BZ = getNDecimalValue(ann, "tns:P_9BZ");
                                z.PKOBZ = getNStringValue(ann, "tns:PKOBZ");
                                z.PKWiUZ = getNStringValue(ann, "tns:PKWiUZ");
                                z.ProceduraZ = getNStringValue(ann, "tns:ProceduraZ");
                                z.StanPrzedZ = getNStringValue(ann, "tns:StanPrzedZ");

                                zamowienie.ZamowienieWiersze.Add(z);

                            }
                        }

                    }
                    else if (an.LocalName == "WarunkiTransakcji")
                    {
                        // WarunkiTransakcji      wielokrot  u   s            	 	            
                        //parent node
                        //child node types

                        // Umowy
                        // 162     DataUmowy s            YYYY-MM-DD
                        // 163     NrUmowy   s            max 256



                        // Zamowienia
                        // 165     DataZamowienia s            YYYY-MM-DD
                        // 166     NrZamowienia  max 256

                        foreach (XmlNode ann in an.ChildNodes)
                        {
                            // WarunkiTransakcji holds repeated Zamowienia and Umowy entries. Each
                            // one is appended to the list exposed by Zamowienia or Umowy.
                            if (ann.LocalName == "Zamowienia")
                            {
                                eFaktura_WT_Zamowienie zat = new eFaktura_WT_Zamowienie();

                                zat.NrZamowienia = getNStringValue(ann, "tns:NrZamowienia");
                                zat.DataZamowienia = getNDateValue(ann, "tns:DataZamowienia");

                                zamowienia.Add(zat);

                            }

                            if (ann.LocalName == "Umowy")
                            {
                                eFaktura_WT_Umowa zat = new eFaktura_WT_Umowa();

                                // A contract without a date gets the sentinel date and is written
                                // back without DataUmowy.
                                zat.NrUmowy = getNStringValue(ann, "tns:NrUmowy");
                                zat.DataUmowy = getNDateValue(ann, "tns:DataUmowy");

                                umowy.Add(zat);

                            }
                        }

                    }
                    else if (an.LocalName.Length >= 2 && an.LocalName.Substring(0, 2) == "P_")
                    {
                        //w kolejnosci
                        //parent node
                        //child node types

                        // P_1        YYYY-MM-DD
                        // P_1M       max 40
                        // P_2        max 256            z tyt oznaczenie N=paragon       z tyt oznaczenie N=pa
                        // WZ       max 256
                        // P_6       YYYY-MM-DD
                        // OkresFa  s
                        // P_13_1       
                        // P_14_1       
                        // P_14_1W       
                        // P_13_2       
                        // P_14_2       
                        // P_14_2W       
                        // P_13_3       
                        // P_14_3       
                        // P_14_3W       
                        // P_13_4       
                        // P_14_4       
                        // P_14_4W       
                        // P_13_5       
                        // P_14_5       
                                        
                        //   P_13_6_1       
                        
                        //  P_13_6_2       
                        //  P_13_6_3       
                        //  P_13_7       
                        //  P_15       



                        setPropertyValue(this, n, an.LocalName);     

                    }



                }

            }

            // Each Stopka element replaces the footer object, so the last one wins. Informacje and
            // Rejestry are read from its children.
            XmlNodeList xl8 = xml.SelectNodes("//tns:Faktura/tns:Stopka", nsmgr);
            foreach (XmlNode n in xl8)
            {
                stopka = new eFaktura_Stopka();
                // 106 Stopka 
                // 107     Informacje
                // 108         StopkaFaktury s     max 10000
                // 109      Rejestry
                // 110             PelnaNazwa s     max 256
                // 111             KRS s     ^[0-9]{10}$
                // 112             REGON s     ^[0-9]{9}$|^[0-9]{14}$
                // 113             BDO s     ^[0-9]{9}$
                // 114     StopkaFakturyFP s     max 10000
                // 115     StopkaFakturyKor s     max 10000
                // 116     StopkaFakturyFPKor s     max 10000

                foreach (XmlNode an in n.ChildNodes)
                {
                    if (an.LocalName == "Informacje")
                    {
                        // Stopka is the property over the stopka field just assigned, so this
                        // fills the new object. Only StopkaFaktury is taken from Informacje.
                        Stopka.StopkaFaktury = getNStringValue(an, "tns:StopkaFaktury");
                    }
                    else if (an.LocalName == "Rejestry")
                    {
                        // 109      Rejestry
                        // 110             PelnaNazwa s     max 256
                        // 111             KRS s     ^[0-9]{10}$
                        // 112             REGON s     ^[0-9]{9}$|^[0-9]{14}$
                        // 113             BDO s     ^[0-9]{9}$
                        Stopka.Rejestry = new eFaktura_Rejestry();
                        // A new Rejestry object is created per Rejestry element. Missing registry
                        // numbers become null and are skipped on save.
                        Stopka.Rejestry.BDO = getNStringValue(an, "tns:BDO");
                        Stopka.Rejestry.KRS = getNStringValue(an, "tns:KRS");
                        Stopka.Rejestry.PelnaNazwa = getNStringValue(an, "tns:PelnaNazwa");
                        Stopka.Rejestry.REGON = getNStringValue(an, "tns:REGON");
                    }

                }
            }


        }

        /// <summary>
        /// Fills the given party object from a party element: PrefiksPodatnika from the element
        /// itself, then identification, address and contact data from its children. It also sets
        /// Rodzaj from whichever identification fields are non-blank, and prepareXmlPodmiot_fa2
        /// uses Rodzaj to choose which of those fields to write back.
        /// </summary>
        private void loadFromXmlPodmiot(XmlNode n, eFaktura_Podmiot podmiot)
        {

            // 1     PrefiksPodatnika                    PrefiksPodatnikaVAT ? 
            // PrefiksPodatnika   xs:string       s        KodyUE    	eFaktura_Podmiot.PrefiksPodatnika            
            podmiot.PrefiksPodatnika = getNStringValue(n, "tns:PrefiksPodatnika");

            foreach (XmlNode an in n.ChildNodes)
            {
                if (an.LocalName == "DaneIdentyfikacyjne")
                {

                    // // DaneIdentyfikacyjne   
                    // BC GLN          	 eFaktura_Podmiot.GLN
                    // 1         NIP          	eFaktura_Podmiot.NIP
                    // BC        BrakID     	eFaktura_Podmiot.BrakID
                    // 1        Nazwa     	eFaktura_Podmiot.Nazwa
                    // 1        KodKraju       
                    // 1        NrID          	eFaktura_Podmiot.NrID
                    // 1        KodUE         	eFaktura_Podmiot.KodUE 
                    // 1        NrVatUE    	eFaktura_Podmiot.NrVatUE


                    //NIP
                    podmiot.Nazwa = getNStringValue(an, "tns:Nazwa");
                    // All seven identification fields are read whatever the file contains; the
                    // absent ones become null.
                    podmiot.NIP = getNStringValue(an, "tns:NIP");
                    podmiot.BrakID = getNStringValue(an, "tns:BrakID");
                    podmiot.KodKraju = getNStringValue(an, "tns:KodKraju");
                    podmiot.NrID = getNStringValue(an, "tns:NrID");
                    podmiot.KodUE = getNStringValue(an, "tns:KodUE");
                    podmiot.NrVatUE = getNStringValue(an, "tns:NrVatUE");

                    // The checks run in this order, and each later match overwrites Rodzaj, so UE
                    // beats NOUE, NOUE beats BRAKID, and BRAKID beats PLNIP. For example, a party
                    // with a NIP and also KodUE plus NrVatUE ends as UE, and only KodUE, NrVatUE
                    // and Nazwa are written back. When none match, Rodzaj keeps its earlier value.
                    if (podmiot.NIP != null && podmiot.NIP.Trim() != "")
                    {
                        podmiot.Rodzaj = eFaktura_Podmiot_Rodzaj.PLNIP;
                    }
                    if (podmiot.BrakID != null && podmiot.BrakID.Trim() != "")
                    {
                        podmiot.Rodzaj = eFaktura_Podmiot_Rodzaj.BRAKID;
                    }
                    if (podmiot.KodKraju != null && podmiot.KodKraju.Trim() != "" && podmiot.NrID.Trim() != "")
                    {
                        podmiot.Rodzaj = eFaktura_Podmiot_Rodzaj.NOUE;
                    }
                    if (podmiot.KodUE != null && podmiot.KodUE.Trim() != "" && podmiot.NrVatUE.Trim() != "")
                    {
                        podmiot.Rodzaj = eFaktura_Podmiot_Rodzaj.UE;
                    }

                }

                if (an.LocalName == "Adres")
                {
                    // KodKraju is also read under Adres, into the same property. Adres follows
                    // DaneIdentyfikacyjne in document order, so the address value is what remains,
                    // after Rodzaj has already been decided. An Adres without KodKraju sets it to
                    // null.
                    podmiot.KodKraju = getNStringValue(an, "tns:KodKraju");
                    podmiot.AdresL1 = getNStringValue(an, "tns:AdresL1");
                    podmiot.AdresL2 = getNStringValue(an, "tns:AdresL2");
                    // GLN is read from Adres, which is also where prepareXmlPodmiot_fa2 writes it.
                    podmiot.GLN = getNStringValue(an, "tns:GLN");

                }
                if (an.LocalName == "DaneKontaktowe")
                {
                    // Absent contact values become null, and DaneKontaktowe is written back only
                    // when at least one of them is set.
                    podmiot.Email = getNStringValue(an, "tns:Email");
                    podmiot.Telefon = getNStringValue(an, "tns:Telefon");
                }

                // Rola and IDNabywcy sit directly under the party element, so they are read from
                // n, not from the child; the same values are read on every pass of the loop.
                podmiot.Rola = getNStringValue(n, "tns:Rola");
                podmiot.IDNabywcy = getNStringValue(n, "tns:IDNabywcy");

            }

        }







        #endregion



        #region Public Methods

        /// <summary>
        /// Otwiera plik e-faktury i wczytuje go do obiektu
        /// </summary>
        /// <param name="filename">nazwa pliku</param>
        /// <returns> True jeżeli się powiodło False jeżeli wystapił jakiś błąd</returns>
        public bool LoadFromFile(string filename)
        {
            // true only when reading and parsing both finished; a failure returns false from the
            // catch after showing the error.
            bool ret = true;
            try
            {
                // This local string hides the xml field inside this method only; loadFromXml
                // assigns the field.
                String xml = "";
                // When reading, StreamReader still recognises and skips a byte order mark at the
                // start of the file, and reads the rest as UTF-8.
                Encoding ec = new UTF8Encoding(false);
                using (StreamReader reader = new StreamReader(filename, ec))
                {
                    // The whole file is read into memory before parsing starts.
                    xml = reader.ReadToEnd();
                }
                // Properties set before a failure inside loadFromXml keep their new values; the
                // object is not rolled back.
                loadFromXml(xml);
            }
            catch (Exception ex)
            {
                // Shows a modal Windows Forms message box with the message and stack trace, so the
                // calling thread waits until the dialog is closed.
                System.Windows.Forms.MessageBox.Show("Wystąpił jakiś problem przy imporcie pliku e-faktury.\nPoniżej szczegóły błędu :\n" + ex.Message + "\n" + ex.StackTrace);
                return false;
            }

            return ret;
        }

        

        /// <summary>
        /// Returns the text of the first child element of n with the given name. XmlNode's indexer
        /// returns null when no such child exists, and reading InnerText of null throws. That sends
        /// control to a second attempt with the tns: and etd: prefixes removed, which finds
        /// elements in unprefixed files. If both are missing the result is null; a present but
        /// empty element gives an empty string, not null.
        /// </summary>
        private static String getNStringValue(XmlNode n, string name)
        {
            string ret = null;
            try
            {
                ret = n[name].InnerText;
            }
            catch (Exception)
            {
                try
                {
                    name = name.Replace("tns:", "");
                    name = name.Replace("etd:", "");
                    ret = n[name].InnerText;
                }
                catch (Exception)
                {
                    ret = null;
                }
            }
            return ret;
        }

        /// <summary>
        /// Same two-step lookup as getNStringValue, with the text converted by ToDecimalSafe. A
        /// missing element, empty text, or text that none of ToDecimalSafe's three attempts can
        /// parse all give decimal.MinValue, the absent marker.
        /// </summary>
        private static Decimal getNDecimalValue(XmlNode n, string name)
        {
            decimal ret = decimal.MinValue;
            try
            {

                ret = ToDecimalSafe(n[name].InnerText);
            }
            catch (Exception ex2)
            {
                try
                {
                    name = name.Replace("tns:", "");
                    name = name.Replace("etd:", "");
                    ret = ToDecimalSafe(n[name].InnerText);
                }
                catch (Exception ex3)
                {
                    ret = decimal.MinValue;
                }
            }
            return ret;
        }

        /// <summary>
        /// Same lookup with Convert.ToInt32; empty or non-numeric text throws and ends as
        /// Int32.MinValue. A missing element throws before Convert.ToInt32 is reached, so
        /// Convert.ToInt32's rule of turning a null string into zero never applies here.
        /// </summary>
        private static Int32 getNIntValue(XmlNode n, string name)
        {
            int ret = Int32.MinValue;
            try
            {

                ret = Convert.ToInt32(n[name].InnerText);
            }
            catch (Exception ex2)
            {
                try
                {
                    name = name.Replace("tns:", "");
                    name = name.Replace("etd:", "");
                    ret = Convert.ToInt32(n[name].InnerText);
                }
                catch (Exception ex3)
                {
                    ret = Int32.MinValue;
                }
            }
            return ret;
        }

        /// <summary>
        /// Same lookup with Convert.ToDateTime under the current culture. A date-only text gives
        /// midnight of that day, and missing or unparsable text gives the sentinel date, which the
        /// builders omit.
        /// </summary>
        private static DateTime getNDateValue(XmlNode n, string name)
        {
            DateTime ret = new DateTime(1900, 1, 1);
            try
            {
                ret = Convert.ToDateTime(n[name].InnerText);
            }
            catch (Exception ex2)
            {
                try
                {
                    name = name.Replace("tns:", "");
                    name = name.Replace("etd:", "");
                    ret = Convert.ToDateTime(n[name].InnerText);
                }
                catch (Exception ex3)
                {
                    ret = new DateTime(1900, 1, 1);
                }
            }
            return ret;
        }


        // 2. -- XML -------------------------------------------------------------------------------

        /// <summary>
        /// Zapisuje obiekt w formacie XML do pliku
        /// </summary>
        /// <param name="filePath">Plik docelowy</param>
        /// <param name="error">string z informacją o błędzie (null oznacza ok)</param>
        /// <returns>True jeżeli się powiodło False jeżeli wystapił jakiś błąd</returns>
        public bool SaveToFile(string filePath, out string error)
        {
            // A failure while building or writing gives false, with the message in error. If
            // prepareXml throws partway, nothing is written, so the file keeps its old content.
            error = null;

            try
            {
                //budowa xml
                prepareXml();
            }
            catch (Exception ex)
            {
                error = ex.Message + ", " + ex.StackTrace;
                return false;
            }

            try
            {

                // UTF-8 without a byte order mark, so the file begins directly with the XML
                // declaration.
                Encoding ec = new UTF8Encoding(false);
                // The XML is written into memory first because RemoveTnsXml works on the finished
                // text before anything reaches the file.
                using (MemoryStream mStream = new MemoryStream())
                {
                    XmlWriterSettings xmlWriterSettings = new XmlWriterSettings();

                    xmlWriterSettings.Encoding = ec;
                    // Indent only adds whitespace between elements; RemoveTnsXml's replacements do
                    // not depend on it.
                    xmlWriterSettings.Indent = true;

                    using (XmlWriter xmlWriter = XmlWriter.Create(mStream, xmlWriterSettings))
                    {

                        xml.Save(xmlWriter);

                        // append is false, so existing content is replaced. The file is opened
                        // only after the document has been written to memory.
                        using (TextWriter sw = new StreamWriter(filePath, false, ec))
                        {
                            // The bytes came from a UTF-8 writer without a preamble, so decoding
                            // them gives the XML text with no leading byte order mark.
                            String s = Encoding.UTF8.GetString(mStream.ToArray());
                            // Turns the tns-prefixed elements into unprefixed ones in the default
                            // namespace, a form loadFromXml also reads.
                            s = RemoveTnsXml(s);
                            sw.Write(s);
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                error = ex.Message + ", " + ex.StackTrace;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Zwraca efakturę jako stringa w formacie XML
        /// </summary>
        /// <param name="error">string z informacją o błędzie (null oznacza ok)</param>
        /// <returns>XML efaktury</returns>
        public string SaveToString(out string error)
        {
            // Returns an empty string when serialization fails; error then holds the message and
            // stack trace. A failure in prepareXml still lets whatever part of the document was
            // built be serialized, with error set.
            error = null;
            // Stays empty if serialization throws.
            String s = "";
            try
            {
                //budowa xml
                prepareXml();
            }
            catch (Exception ex)
            {
                error = ex.Message + ", " + ex.StackTrace;
            }

            try
            {

                // Same in-memory serialization and prefix rewrite as SaveToFile, returned as a
                // string instead of written to a file.
                Encoding ec = new UTF8Encoding(false);
                using (MemoryStream mStream = new MemoryStream())
                {

                    XmlWriterSettings xmlWriterSettings = new XmlWriterSettings();

                    xmlWriterSettings.Encoding = ec;
                    xmlWriterSettings.Indent = true;

                    using (XmlWriter xmlWriter = XmlWriter.Create(mStream, xmlWriterSettings))
                    {

                        xml.Save(xmlWriter);

                        s = Encoding.UTF8.GetString(mStream.ToArray());
                        s = RemoveTnsXml(s);
                    }
                }
            }
            catch (Exception ex)
            {
                error = ex.Message + ", " + ex.StackTrace;
            }
            return s;
        }

        /// <summary>
        /// Rebuilds the whole invoice into a new xml document, replacing whatever was loaded or
        /// built before. The order of the AppendChild calls is the order of elements in the output:
        /// Naglowek, the parties, then Fa with its own fields, rows, Platnosc, WarunkiTransakcji
        /// and Zamowienie, and finally Stopka. Every element is created with the tns prefix, which
        /// RemoveTnsXml removes afterwards.
        /// </summary>
        private void prepareXml()
        {

            xml = new XmlDocument();
            XmlDeclaration xmldecl;
            // A declaration with version and encoding only, and no standalone attribute.
            xmldecl = xml.CreateXmlDeclaration("1.0", "utf-8", null);
            xml.AppendChild(xmldecl);

            // The root element, in the tns namespace with the tns prefix.
            XmlElement xmlroot = xml.CreateElement("tns", "Faktura", tns);
            xml.AppendChild(xmlroot);

            // Setting InnerXml on an attribute sets its value. The xmlns:xsi name places the
            // attribute among the namespace declarations of the root.
            XmlAttribute xmlns = xml.CreateAttribute("xmlns:xsi");
            xmlns.InnerXml = xsi;
            xmlroot.Attributes.Append(xmlns);
            //
            //<Faktura xmlns="http://crd.gov.pl/wzor/2023/06/29/12648/"
            //       xmlns:etd="http://crd.gov.pl/xml/schematy/dziedzinowe/mf/2022/01/05/eD/DefinicjeTypy/"
            //       xmlns:xsi="http://www.w3.org/2001/XMLSchema-instance">
            XmlAttribute xmlnstns = xml.CreateAttribute("xmlns:tns");
            // Declared explicitly so the serialized root carries the literal xmlns:tns text, which
            // RemoveTnsXml rewrites into a default namespace declaration.
            xmlnstns.InnerXml = tns;
            xmlroot.Attributes.Append(xmlnstns);
            XmlAttribute xmlnsetd = xml.CreateAttribute("xmlns:etd");
            xmlnsetd.InnerXml = etd;
            xmlroot.Attributes.Append(xmlnsetd);


            // 1 NAGLOWEK
            XmlElement sn1 = prepareXmlNaglowek();
            // Naglowek is always written, whatever the header values are.
            xmlroot.AppendChild(sn1);

            // PODMIOT1
            //l1	DaneIdentyfikacyjne		
            //		l1	NIP	^[1-9]((\d[1-9])|([1-9]\d))\d{7}$	
            //		l1	Nazwa		max 256	
            //		l0	l2	KodKraju	KodyKrajow	s
            //		l0	l2	AdresL1		max 256	s
            //		l0	l2	AdresL2		max 256	s
            //l2	DaneKontaktowe		s
            //		l2		Email	max 256	s
            //		l2		Telefon	max 9	s
            //	l1		Prefiks podatnika VAT UE KodyUE	s	
            //	l1		Rola	ENUMERATION DCGC_RolaPodmiotu1 s	
            //l2		IDNabywcy	max 15	s		
            //</Podmiot1> 

            if (podmiot1 != null)
            {
                // The element name is passed in because the same builder also writes Podmiot1K and
                // Podmiot2K inside Fa.
                XmlElement sp1 = prepareXmlPodmiot_fa2(podmiot1, "Podmiot1");
                xmlroot.AppendChild(sp1);
            }

            // 5 PODMIOT2           
            // Podmiot2           
            //	1		DaneIdentyfikacyjne		
            //		l1	NIP       ^[1-9]((\d[1-9])|([1-9]\d))\d{7}$
            //		l1	Nazwa 	max 256	s	
            //	l1		Adres		max 256	s	
            //		l1	KodKraju	KodyKrajow	s
            //		l1	AdresL1	max 256	s
            //		l0	l2	AdresL2		max 256	s
            //	l2		DaneKontaktowe		s
            //		l2		Email	max 256	s
            //		l2		Telefon	max 9	s
            //	l1		BrakID	ENUMERATION BC s        
            //	l1		Prefiks podatnika VAT UE	KodyUE	s	
            //	l1		Rola	ENUMERATION DCGC_RolaPodmiotu2	s	
            //l1		IDNabywcy	max 15	s				

            // Podmiot2           

            if (podmiot2 != null)
            {
                XmlElement sp2 = prepareXmlPodmiot_fa2(podmiot2, "Podmiot2");
                xmlroot.AppendChild(sp2);
            }


            // 6 PODMIOT3
            //Podmiot3
            //	1		DaneIdentyfikacyjne		
            //		1	NIP     ^[1-9]((\d[1-9])|([1-9]\d))\d{7}$	
            //		1	BrakID		ENUMERATION BC Nie s	
            //		1	Nazwa		max 256		
            //		1	KodUE		KodyUE	Nie s	
            //		1	NrVatUE		max 20	Nie s	
            //		1	NrID		max 20	Nie s	
            //	1		Adres			
            //		2		KodKraju	KodyKrajow	s
            //		2		AdresL1		max 256	s
            //		2		AdresL2		max 256	s
            //	2		DaneKontaktowe		
            //		2		Email		max 256	s
            //		2		Telefon		max 9	s
            //	1		Rola		ENUMERATION DCGC_RolaPodmiotu3	Nie s	W zbiorach zdefiniowanych w definicjach typów zapis danych na elementach z listy enumeracyjne
            //	1		IDNabywcy		max 15	Nie s		
            //Podmiot3
            if (podmiot3 != null)
            {
                XmlElement sp3 = prepareXmlPodmiot_fa2(podmiot3, "Podmiot3");
                xmlroot.AppendChild(sp3);
            }

            // POZOSTAŁE DANE
            // NOTATKI

            // Fa                          ROZNE
            // Fa
            // 	1	KodWaluty	s **	                    eFaktura.KodWaluty  
            // 	1	P_1		                    eFaktura.P_1        
            // 	1	P_1M		                eFaktura.P_1M       
            // 	1	P_2		                    eFaktura.P_2        
            //  l0	1	WZ		                WZ      
            // 	1	P_6		                eFaktura.P_6        
            //  1	OkresFa		                OkresFa 
            // 	1	P_6_Od		            eFaktura.P_6_Od     
            //	1   P_6_Do		            eFaktura.P_6_Do     										
            //  1	P_13_1		            eFaktura.P_13_1     
            //  1	P_14_1		            eFaktura.P_14_1     
            //  1	P_14_1W		            eFaktura.P_14_1W    
            //  1	P_13_2		            eFaktura.P_13_2     
            //  1	P_14_2		            eFaktura.P_14_2     
            //  1	P_14_2W		            eFaktura.P_14_2W    
            //  1	P_13_3		            eFaktura.P_13_3     
            //  1	P_14_3		            eFaktura.P_14_3     
            //  1	P_14_3W		            eFaktura.P_14_3W    
            //  1	P_13_4		            eFaktura.P_13_4     
            //  1	P_14_4		            eFaktura.P_14_4     
            //  1	P_14_4W		            eFaktura.P_14_4W    
            //  1	P_13_5		            eFaktura.P_13_5     
            //  1	P_14_5		            eFaktura.P_14_5     
            //  1	P_13_6_1		        eFaktura.P_13_6_1   
            //  1	P_13_6_2		        eFaktura.P_13_6_2   
            //  1	P_13_6_3		        eFaktura.P_13_6_3   
            //  1	P_13_7		            eFaktura.P_13_7     
            //  1	P_15		            eFaktura.P_15       
            //  1	Adnotacje		                        
            //  2	P_16		*           eFaktura.P_16       
            //  2	P_17		*           eFaktura.P_17       
            //  2	P_18		*           eFaktura.P_18       
            //  2	P_18A		*           eFaktura.P_18A      
            //  l0	2	Zwolnienie		                    
            //	 l0	3	P_19		*       eFaktura.P_19       
            //	 l0	3	P_19A		    *   eFaktura.P_19A      
            //	 l0	3	P_19B		    *   eFaktura.P_19B      
            //	 l0	3	P_19C		    *   eFaktura.P_19C      
            //	 l0	3	P_19N		*       eFaktura.P_19N      
            //  l0	2	NoweSrodkiTransportu		        
            //	 l0	3	P_22		*       eFaktura.P_22       
            //	 l0	3	P_22N		    *   eFaktura.P_22N      
            //  2	P_23		*               eFaktura.P_23       
            //  l0	2	PMarzy		            	
            //	 l0	3	P_PMarzy		*   eFaktura.P_PMarzy     
            //	 l0	3	P_PMarzy_2	v	    eFaktura.P_PMarzy_2     
            //	 l0	3	P_PMarzy_3_1	    eFaktura.P_PMarzy_3_1     
            //	 l0	3	P_PMarzy_3_2	    eFaktura.P_PMarzy_3_2     
            //	 l0	3	P_PMarzy_3_3	    eFaktura.P_PMarzy_3_3    
            //	 l0	3	P_PMarzyN		*   eFaktura.P_PMarzyN  
            // l0	l0	RodzajFaktury		                        eFaktura.RodzajFaktury    
            // l0	l0	PrzyczynaKorekty		                    eFaktura.PrzyczynaKorekty    
            // l0	l0	TypKorekty		                            eFaktura.TypKorekty    
            // l0	l0	DaneFaKorygowanej	is recommended to def.  		
            // l0	1	DataWystFaKorygowanej	                    eFaktura.DataWystFaKorygowanej    
            // l0	1	NrFaKorygowanej		        s	            eFaktura.NrFaKorygowanej    
            // l0	1		NrKSeF		        s if NrKSeFN is 2	eFaktura.NrKSeF    
            // l0	1		NrKSeFFaKorygowanej	        s	            eFaktura.NrKSeFFaKorygowanej    
            // l0	1		NrKSeFN		                s	            eFaktura.NrKSeFN    
            // l0	1	OkresFaKorygowanej		        s	            eFaktura.OkresFaKorygowanej   
            // l0	1	NrFaKorygowany		                s	            eFaktura.NrFaKorygowany    
            // l0	l0	Podmiot1K	is recommended to def.  s	eFaktura.Podmiot1K  
            // l0	l0	Podmiot2K	is recommended to def.  s	eFaktura.Podmiot2K  
            // l0	1	FP		                    s	            eFaktura.FP    
            // l0	1	TP		                    s	            eFaktura.TP    
            // l0	l0	DodatkowyOpis	      		* 	            eFaktura.DodatkowyOpis     
            // l0	1	Klucz		      		* 	                eFaktura.DodatkowyOpis.Klucz    
            // l0	1	Wartosc		      		* 	                eFaktura.DodatkowyOpis.Wartosc    








            XmlElement xmlFa = prepareXmlFa();
            // prepareXmlFa returns Fa already holding its own fields, Adnotacje, correction data
            // and advance-invoice entries. Rows and the later parts are appended after them.
            xmlroot.AppendChild(xmlFa);

            // One FaWiersz per row, in list order.
            if (faWiersze.Count > 0)
            {
                foreach (eFaktura_FaWiersz fw in faWiersze)
                {
                    xmlFa.AppendChild(prepareXmlFaWiersz(fw));
                }
            }

            // Platnosc
            // 	l1	Zaplacono		                    eFaktura_Platnosc.Zaplacono 	
            //  l1	DataZaplaty		                    eFaktura_Platnosc.DataZaplaty 	
            // 	l1	ZnacznikZaplatyCzesciowej		    eFaktura_Platnosc.ZnacznikZaplatyCzesciowej 	
            // 	l0	l2	ZaplataCzesciowa	wielokrotn	    eFaktura_Platnosc.ZaplatyCzesciowe.KwotaZaplaty 	
            //      l2	KwotaZaplatyCzesciowej	wielokrotn	eFaktura_Platnosc.ZaplatyCzesciowe.KwotaZaplaty 	
            //      l2	DataZaplatyCzesciowej	wielokrotn	eFaktura_Platnosc.ZaplatyCzesciowe.DataZaplaty 	
            //   l2	TerminPlatnosci	                        eFaktura_Platnosc.TerminyPlatnosci.Termin     	
            //      l2	Termin		                        eFaktura_Platnosc.TerminyPlatnosci.Termin     	
            // 	l1  FormaPlatnosci		                    eFaktura_Platnosc.FormaPlatnosci 	
            // 	l1	PlatnoscInna		                    eFaktura_Platnosc.PlatnoscInna    
            // 	l1	OpisPlatnosci		                    eFaktura_Platnosc.OpisPlatnosci    
            //   l0	l1	RachunekBankowy		                eFaktura_Platnosc.RachunekBankowy 	
            // BC      l1	NrRB		 	 	 	 	 	 ENUMERATION 	 
            //          l1	SWIFT		           ENUMERATION 

            if (platnosc != null)
            {
                // Platnosc follows the rows inside Fa.
                XmlElement xmlPlatnosc = prepareXmlPlatnosc();
                xmlFa.AppendChild(xmlPlatnosc);
            }


            // WarunkiTransakcji
            // 	wielokrot  u	
            // Umowy
            //  1	DataUmowy               eFaktura_WarunkiTransakcji.Umowy.DataUmowy    
            //  1	NrUmowy                 eFaktura_WarunkiTransakcji.Umowy.NrUmowy

            // Zamowienia
            // 	l0	DataZamowienia              eFaktura_WarunkiTransakcji.Zamowienia.DataZamowienia
            // 	l0	NrZamowienia                eFaktura_WarunkiTransakcji.Zamowienia.NrZamowienia

            if (umowy.Count > 0 || zamowienia.Count > 0)
            {
                // Written when either list has an entry; prepareXmlWarunkiTransakcji writes all
                // contracts first and then all orders.
                XmlElement xmlWT = prepareXmlWarunkiTransakcji();
                xmlFa.AppendChild(xmlWT);
            }








            // Zamowienie z tytulu zaliczki
            // Zamowienie ctrl
            // 	1	    WartoscZamowienia ctrl 	                            eFaktura_Zamowienie.WartoscZamowienia
            // 	wielokrot 	ZamowienieWiersz ctrl   uzupelnic obligo    	eFaktura_Zamowienie.ZamowienieWiersze

            if (zamowienie != null)
            {
                // Zamowienie is built here rather than in a builder of its own. WartoscZamowienia
                // is written with no sentinel test, so it must hold a real value whenever
                // Zamowienie is set.
                XmlElement xmlZam = xml.CreateElement("tns", "Zamowienie", tns);
                xmlFa.AppendChild(xmlZam);

                XmlElement xmlZamWier = xml.CreateElement("tns", "WartoscZamowienia", tns);
                xmlZam.AppendChild(xmlZamWier);
                xmlZamWier.InnerXml = prepareNumber(zamowienie.WartoscZamowienia);

                // Each order row in list order, built by prepareXmlZamowienieWiersz.
                foreach (eFaktura_ZamowienieWiersz fw in zamowienie.ZamowienieWiersze)
                {
                    xmlZam.AppendChild(prepareXmlZamowienieWiersz(fw));
                }
            }




            // 63 Stopka z umowy
            // 64 Stopka
            if (stopka != null)
            {
                // Stopka is a sibling of Fa under the root, written after it.
                XmlElement xmlstopka = xml.CreateElement("tns", "Stopka", tns);
                xmlroot.AppendChild(xmlstopka);
                // 65     Informacje
                // 66         StopkaFaktury s     max 10000
                if (stopka.StopkaFaktury != null)
                {
                    // Informacje is written only when StopkaFaktury is set, and StopkaFaktury is
                    // its single child.
                    XmlElement xmlfaInformacje = xml.CreateElement("tns", "Informacje", tns);
                    xmlstopka.AppendChild(xmlfaInformacje);
                    XmlElement xmlfastopkaFaktury = xml.CreateElement("tns", "StopkaFaktury", tns);
                    xmlfaInformacje.AppendChild(xmlfastopkaFaktury);
                    xmlfastopkaFaktury.InnerXml = prepareString(stopka.StopkaFaktury);
                }

                // 67      Rejestry
                if (stopka.Rejestry != null)
                {
                    // Rejestry is written whenever the object exists, even if all four values are
                    // null, which gives an empty element.
                    XmlElement xmlRejestry = xml.CreateElement("tns", "Rejestry", tns);
                    xmlstopka.AppendChild(xmlRejestry);

                    // 68             PelnaNazwa s     max 256
                    if (stopka.Rejestry.PelnaNazwa != null)
                    {
                        XmlElement xmlPelnaNazwa = xml.CreateElement("tns", "PelnaNazwa", tns);
                        xmlRejestry.AppendChild(xmlPelnaNazwa);
                        xmlPelnaNazwa.InnerXml = prepareString(stopka.Rejestry.PelnaNazwa);
                    }
                    // 69             KRS s     ^[0-9]{10}$
                    if (stopka.Rejestry.KRS != null)
                    {
                        XmlElement xmlKRS = xml.CreateElement("tns", "KRS", tns);
                        xmlRejestry.AppendChild(xmlKRS);
                        xmlKRS.InnerXml = prepareString(stopka.Rejestry.KRS);
                    }
                    // 70             REGON s     ^[0-9]{9}$|^[0-9]{14}$
                    if (stopka.Rejestry.REGON != null)
                    {
                        XmlElement xmlREGON = xml.CreateElement("tns", "REGON", tns);
                        xmlRejestry.AppendChild(xmlREGON);
                        xmlREGON.InnerXml = prepareString(stopka.Rejestry.REGON);
                    }
                    // 71             BDO s     ^[0-9]{9}$
                    if (stopka.Rejestry.BDO != null)
                    {
                        XmlElement xmlBDO = xml.CreateElement("tns", "BDO", tns);
                        xmlRejestry.AppendChild(xmlBDO);
                        xmlBDO.InnerXml = prepareString(stopka.Rejestry.BDO);
                    }
                }

                // 72     StopkaFakturyFP // nie jest potzrebny b od 11.04
                // 73     StopkaFakturyKor // nie jest potzrebny b od 11.04
                // 74     StopkaFakturyFPKor // nie jest potzrebny b od 11.04

            }


        }

        /// <summary>
        /// Builds Naglowek with its four children in fixed order; kodSystemowy and wersjaSchemy
        /// become attributes of KodFormularza.
        /// </summary>
        private XmlElement prepareXmlNaglowek()
        {

            // 1 NAGLOWEK
            //<Naglowek> 
            //    <KodFormularza kodSystemowy="FA (2)" wersjaSchemy="1-0E">FA</KodFormularza> 
            //    <WariantFormularza>2</WariantFormularza> 
            //    <DataWytworzeniaFa>2023-10-08T19:54:39Z</DataWytworzeniaFa> 
            //    <SystemInfo>mFaktura</SystemInfo> 
            //</Naglowek>
            XmlElement xmlNaglowek = xml.CreateElement("tns", "Naglowek", tns);

            XmlElement xmlKodFormularza = xml.CreateElement("tns", "KodFormularza", tns);
            xmlNaglowek.AppendChild(xmlKodFormularza);
            // InnerXml parses its argument as markup, so these header strings must be valid XML
            // text. They are assigned directly, whereas the other fields pass through
            // prepareString, which removes &, < and > before they reach InnerXml.
            xmlKodFormularza.InnerXml = kodFormularza;
            XmlAttribute w1 = xml.CreateAttribute("kodSystemowy");
            w1.InnerXml = kodSystemowy;
            xmlKodFormularza.Attributes.Append(w1);
            XmlAttribute w2 = xml.CreateAttribute("wersjaSchemy");
            w2.InnerXml = wersjaSchemy;
            xmlKodFormularza.Attributes.Append(w2);

            XmlElement xmlWariantFormularza = xml.CreateElement("tns", "WariantFormularza", tns);
            xmlNaglowek.AppendChild(xmlWariantFormularza);
            xmlWariantFormularza.InnerXml = wariantFormularza;

            XmlElement xmlDataWytworzeniaFa = xml.CreateElement("tns", "DataWytworzeniaFa", tns);
            xmlNaglowek.AppendChild(xmlDataWytworzeniaFa);
            xmlDataWytworzeniaFa.InnerXml = PrepareDateTime(dataWytworzeniaFa);

            XmlElement xmlSystemInfo = xml.CreateElement("tns", "SystemInfo", tns);
            xmlNaglowek.AppendChild(xmlSystemInfo);
            xmlSystemInfo.InnerXml = systemInfo;

            return xmlNaglowek;
        }

        /// <summary>
        /// Builds one party element named nazwa_podmiotu. Rodzaj chooses the identification block:
        /// PLNIP writes NIP and Nazwa; UE writes KodUE, NrVatUE and Nazwa; NOUE writes KodKraju,
        /// NrID and Nazwa; BRAKID writes BrakID and Nazwa. Any other Rodzaj leaves
        /// DaneIdentyfikacyjne empty. Each field is skipped when null, and the element order is
        /// PrefiksPodatnika, DaneIdentyfikacyjne, Adres, DaneKontaktowe, Rola, IDNabywcy.
        /// </summary>
        private XmlElement prepareXmlPodmiot_fa2(eFaktura_Podmiot podmiot, string nazwa_podmiotu)
        {

            // Podmiot1 / Podmiot2 / Podmiot3 / Podmiot1K / Podmiot2K
            //	l1		Prefiks podatnika VAT UE	KodyUE	s	
            //	1		DaneIdentyfikacyjne		
            //			l1	NIP       		^[1-9]((\d[1-9])|([1-9]\d))\d{7}$
            //			l1	KodUE / NrVatUE		s	
            //			l1	KodKraju / NrID		s	
            //			l1	BrakID		s	
            //			l1	Nazwa 	max 256		s	
            //	l1		Adres		
            //				l1	KodKraju	KodyKrajow	s
            //				l1	AdresL1	max 256	s
            //				l1	AdresL2		max 256	s
            //	l2		DaneKontaktowe		s
            //				l2	Email	max 256	s
            //				l2	Telefon	max 9	s
            //	l1		Rola	ENUMERATION 		s	
            //	l1		IDNabywcy	max 15	s				

            XmlElement xmlPodmiot = xml.CreateElement("tns", nazwa_podmiotu, tns);

            // The VAT prefix is written only for a party identified by NIP, even when it is set
            // for a party of another kind.
            if (podmiot.Rodzaj == eFaktura_Podmiot_Rodzaj.PLNIP && podmiot.PrefiksPodatnika != null)
            {
                XmlElement xmlPrefiksPodatnika = xml.CreateElement("tns", "PrefiksPodatnika", tns);
                xmlPodmiot.AppendChild(xmlPrefiksPodatnika);
                xmlPrefiksPodatnika.InnerXml = prepareString(podmiot.PrefiksPodatnika);
            }

            XmlElement xmlDaneIdentyfikacyjne = xml.CreateElement("tns", "DaneIdentyfikacyjne", tns);
            xmlPodmiot.AppendChild(xmlDaneIdentyfikacyjne);

            // Only this branch writes NIP, so a party whose Rodzaj is not PLNIP has its NIP left
            // out even when it is set.
            if (podmiot.Rodzaj == eFaktura_Podmiot_Rodzaj.PLNIP)
            {
                if (podmiot.NIP != null)
                {
                    XmlElement xmlNIP = xml.CreateElement("tns", "NIP", tns);
                    xmlDaneIdentyfikacyjne.AppendChild(xmlNIP);
                    // prepareNIP removes dashes and spaces, so '123-456-78-90' becomes
                    // '1234567890'. A NIP that is blank after that is written as BRAK.
                    xmlNIP.InnerXml = prepareNIP(podmiot.NIP);
                }
                if (podmiot.Nazwa != null)
                {
                    XmlElement xmlNazwa = xml.CreateElement("tns", "Nazwa", tns);
                    xmlDaneIdentyfikacyjne.AppendChild(xmlNazwa);
                    xmlNazwa.InnerXml = prepareString(podmiot.Nazwa);
                }
            }
            else if (podmiot.Rodzaj == eFaktura_Podmiot_Rodzaj.UE)
            {
                if (podmiot.KodUE != null)
                {
                    XmlElement xmlKodUE = xml.CreateElement("tns", "KodUE", tns);
                    xmlDaneIdentyfikacyjne.AppendChild(xmlKodUE);
                    xmlKodUE.InnerXml = prepareString(podmiot.KodUE);
                }
                if (podmiot.NrVatUE != null)
                {
                    XmlElement xmlNrVatUE = xml.CreateElement("tns", "NrVatUE", tns);
                    xmlDaneIdentyfikacyjne.AppendChild(xmlNrVatUE);
                    xmlNrVatUE.InnerXml = prepareString(podmiot.NrVatUE);
                }
                if (podmiot.Nazwa != null)
                {
                    XmlElement xmlNazwa = xml.CreateElement("tns", "Nazwa", tns);
                    xmlDaneIdentyfikacyjne.AppendChild(xmlNazwa);
                    xmlNazwa.InnerXml = prepareString(podmiot.Nazwa);
                }
            }
            else if (podmiot.Rodzaj == eFaktura_Podmiot_Rodzaj.NOUE)
            {
                if (podmiot.KodKraju != null)
                {
                    // For NOUE the country code appears twice, here and under Adres, both taken
                    // from the same KodKraju property.
                    XmlElement xmlKodKraju = xml.CreateElement("tns", "KodKraju", tns);
                    xmlDaneIdentyfikacyjne.AppendChild(xmlKodKraju);
                    xmlKodKraju.InnerXml = prepareString(podmiot.KodKraju);
                }
                if (podmiot.NrID != null)
                {
                    XmlElement xmlNrID = xml.CreateElement("tns", "NrID", tns);
                    xmlDaneIdentyfikacyjne.AppendChild(xmlNrID);
                    xmlNrID.InnerXml = prepareString(podmiot.NrID);
                }
                if (podmiot.Nazwa != null)
                {
                    XmlElement xmlNazwa = xml.CreateElement("tns", "Nazwa", tns);
                    xmlDaneIdentyfikacyjne.AppendChild(xmlNazwa);
                    xmlNazwa.InnerXml = prepareString(podmiot.Nazwa);
                }
            }
            else if (podmiot.Rodzaj == eFaktura_Podmiot_Rodzaj.BRAKID)
            {
                if (podmiot.BrakID != null)
                {
                    XmlElement xmlBrakID = xml.CreateElement("tns", "BrakID", tns);
                    xmlDaneIdentyfikacyjne.AppendChild(xmlBrakID);
                    xmlBrakID.InnerXml = prepareString(podmiot.BrakID);
                }
                if (podmiot.Nazwa != null)
                {
                    XmlElement xmlNazwa = xml.CreateElement("tns", "Nazwa", tns);
                    xmlDaneIdentyfikacyjne.AppendChild(xmlNazwa);
                    xmlNazwa.InnerXml = prepareString(podmiot.Nazwa);
                }
            }




            // Adres is always written. It is empty when KodKraju, AdresL1, AdresL2 and GLN are
            // all null.
            XmlElement xmlAdres = xml.CreateElement("tns", "Adres", tns);
            xmlPodmiot.AppendChild(xmlAdres);
            // The address country code is written whenever it is set, independent of Rodzaj.
            if (podmiot.KodKraju != null)
            {
                XmlElement xmlKodKraju = xml.CreateElement("tns", "KodKraju", tns);
                xmlAdres.AppendChild(xmlKodKraju);
                xmlKodKraju.InnerXml = prepareString(podmiot.KodKraju);
            }
            if (podmiot.AdresL1 != null)
            {
                XmlElement xmlAdresL1 = xml.CreateElement("tns", "AdresL1", tns);
                xmlAdres.AppendChild(xmlAdresL1);
                xmlAdresL1.InnerXml = prepareString(podmiot.AdresL1);
            }
            if (podmiot.AdresL2 != null)
            {
                XmlElement xmlAdresL2 = xml.CreateElement("tns", "AdresL2", tns);
                xmlAdres.AppendChild(xmlAdresL2);
                xmlAdresL2.InnerXml = prepareString(podmiot.AdresL2);
            }
            if (podmiot.GLN != null)
            {
                XmlElement xmlGLN = xml.CreateElement("tns", "GLN", tns);
                xmlAdres.AppendChild(xmlGLN);
                xmlGLN.InnerXml = prepareString(podmiot.GLN);
            }


            // DaneKontaktowe is written only when at least one contact value is set.
            if (podmiot.Email != null || podmiot.Telefon != null)
            {
                XmlElement xmlDaneKontaktowe = xml.CreateElement("tns", "DaneKontaktowe", tns);
                xmlPodmiot.AppendChild(xmlDaneKontaktowe);

                if (podmiot.Email != null)
                {
                    XmlElement xmlEmail = xml.CreateElement("tns", "Email", tns);
                    xmlDaneKontaktowe.AppendChild(xmlEmail);
                    xmlEmail.InnerXml = prepareString(podmiot.Email);
                }
                if (podmiot.Telefon != null)
                {
                    XmlElement xmlTelefon = xml.CreateElement("tns", "Telefon", tns);
                    xmlDaneKontaktowe.AppendChild(xmlTelefon);
                    xmlTelefon.InnerXml = prepareString(podmiot.Telefon);
                }
            }


            if (podmiot.Rola != null)
            {
                XmlElement xmlRola = xml.CreateElement("tns", "Rola", tns);
                xmlPodmiot.AppendChild(xmlRola);
                xmlRola.InnerXml = prepareString(podmiot.Rola);
            }
            if (podmiot.IDNabywcy != null)
            {
                XmlElement xmlIDNabywcy = xml.CreateElement("tns", "IDNabywcy", tns);
                xmlPodmiot.AppendChild(xmlIDNabywcy);
                xmlIDNabywcy.InnerXml = prepareString(podmiot.IDNabywcy);
            }

            return xmlPodmiot;
        }





        /// <summary>
        /// Builds Fa with its own children in schema order: the name list l1 together with the
        /// OkresFa container, then Adnotacje and its groups, the correction fields, the optional
        /// DaneFaKorygowanej block, a second name list ending with DodatkowyOpis, and one
        /// FakturaZaliczkowa per entry. Most values go through preparePropertyXmlElement, and the
        /// properties are found by reflection under their element names.
        /// </summary>
        private XmlElement prepareXmlFa()
        {

            // POZOSTAŁE DANE
            // NOTATKI

            // Fa                          ROZNE
            // Fa
            // 	1	KodWaluty	s **	                    eFaktura.KodWaluty  
            // 	1	P_1		                    eFaktura.P_1        
            // 	1	P_1M		                eFaktura.P_1M       
            // 	1	P_2		                    eFaktura.P_2        
            //  l0	1	WZ		                WZ      
            // 	1	P_6		                eFaktura.P_6        
            //  1	OkresFa		                OkresFa 
            // 	1	P_6_Od		            eFaktura.P_6_Od     
            //	1   P_6_Do		            eFaktura.P_6_Do     										
            //  1	P_13_1		            eFaktura.P_13_1     
            //  1	P_14_1		            eFaktura.P_14_1     
            //  1	P_14_1W		            eFaktura.P_14_1W    
            //  1	P_13_2		            eFaktura.P_13_2     
            //  1	P_14_2		            eFaktura.P_14_2     
            //  1	P_14_2W		            eFaktura.P_14_2W    
            //  1	P_13_3		            eFaktura.P_13_3     
            //  1	P_14_3		            eFaktura.P_14_3     
            //  1	P_14_3W		            eFaktura.P_14_3W    
            //  1	P_13_4		            eFaktura.P_13_4     
            //  1	P_14_4		            eFaktura.P_14_4     
            //  1	P_14_4W		            eFaktura.P_14_4W    
            //  1	P_13_5		            eFaktura.P_13_5     
            //  1	P_14_5		            eFaktura.P_14_5     
            //  1	P_13_6_1		        eFaktura.P_13_6_1   
            //  1	P_13_6_2		        eFaktura.P_13_6_2   
            //  1	P_13_6_3		        eFaktura.P_13_6_3   
            //  1	P_13_7		            eFaktura.P_13_7     
            //  1	P_15		            eFaktura.P_15       
            //  1	Adnotacje		                        
            //  2	P_16		*           eFaktura.P_16       
            //  2	P_17		*           eFaktura.P_17       
            //  2	P_18		*           eFaktura.P_18       
            //  2	P_18A		*           eFaktura.P_18A      
            //  l0	2	Zwolnienie		                    
            //	 l0	3	P_19		*       eFaktura.P_19       
            //	 l0	3	P_19A		    *   eFaktura.P_19A      
            //	 l0	3	P_19B		    *   eFaktura.P_19B      
            //	 l0	3	P_19C		    *   eFaktura.P_19C      
            //	 l0	3	P_19N		*       eFaktura.P_19N      
            //  l0	2	NoweSrodkiTransportu		        
            //	 l0	3	P_22		*       eFaktura.P_22       
            //	 l0	3	P_22N		    *   eFaktura.P_22N      
            //  2	P_23		*               eFaktura.P_23       
            //  l0	2	PMarzy		            	
            //	 l0	3	P_PMarzy		*   eFaktura.P_PMarzy     
            //	 l0	3	P_PMarzy_2	v	    eFaktura.P_PMarzy_2     
            //	 l0	3	P_PMarzy_3_1	    eFaktura.P_PMarzy_3_1     
            //	 l0	3	P_PMarzy_3_2	    eFaktura.P_PMarzy_3_2     
            //	 l0	3	P_PMarzy_3_3	    eFaktura.P_PMarzy_3_3    
            //	 l0	3	P_PMarzyN		*   eFaktura.P_PMarzyN  
            // 2	RodzajFaktury		                        eFaktura.RodzajFaktury    
            // 2	PrzyczynaKorekty		                    eFaktura.PrzyczynaKorekty    
            // 2	TypKorekty		                            eFaktura.TypKorekty    
            // l0	l0	DaneFaKorygowanej	is recommended to def.  		
            // l0	1	DataWystFaKorygowanej	                    eFaktura.DataWystFaKorygowanej    
            // l0	1	NrFaKorygowanej		        s	            eFaktura.NrFaKorygowanej    
            // l0	1		NrKSeF		        s if NrKSeFN is 2	eFaktura.NrKSeF    
            // l0	1		NrKSeFFaKorygowanej	        s	            eFaktura.NrKSeFFaKorygowanej    
            // l0	1		NrKSeFN		                s	            eFaktura.NrKSeFN    
            // l0	1	OkresFaKorygowanej		        s	            eFaktura.OkresFaKorygowanej   
            // l0	1	NrFaKorygowany		                s	            eFaktura.NrFaKorygowany    
            // l0	l0	Podmiot1K	is recommended to def.  s	eFaktura.Podmiot1K  
            // l0	l0	Podmiot2K	is recommended to def.  s	eFaktura.Podmiot2K  
            // l0	1	FP		                    s	            eFaktura.FP    
            // l0	1	TP		                    s	            eFaktura.TP    
            // l0	l0	DodatkowyOpis	      		* 	            eFaktura.DodatkowyOpis     
            // l0	1	Klucz		      		* 	                eFaktura.DodatkowyOpis.Klucz    
            // l0	1	Wartosc		      		* 	                eFaktura.DodatkowyOpis.Wartosc    


            XmlElement xmlFa = xml.CreateElement("tns", "Fa", tns);

            // 	1	KodWaluty	s **	                    eFaktura.KodWaluty  
            // 	1	P_1		                    eFaktura.P_1        
            // 	1	P_1M		                eFaktura.P_1M       
            // 	1	P_2		                    eFaktura.P_2        
            //  l0	1	WZ		                eFaktura.WZ       
            // 	1	P_6		                eFaktura.P_6        
            //  1	OkresFa		                OkresFa 
            // 	1	P_6_Od		            eFaktura.P_6_Od     
            //	1   P_6_Do		            eFaktura.P_6_Do     										
            //  1	P_13_1		            eFaktura.P_13_1     
            //  1	P_14_1		            eFaktura.P_14_1     
            //  1	P_14_1W		            eFaktura.P_14_1W    
            //  1	P_13_2		            eFaktura.P_13_2     
            //  1	P_14_2		            eFaktura.P_14_2     
            //  1	P_14_2W		            eFaktura.P_14_2W    
            //  1	P_13_3		            eFaktura.P_13_3     
            //  1	P_14_3		            eFaktura.P_14_3     
            //  1	P_14_3W		            eFaktura.P_14_3W    
            //  1	P_13_4		            eFaktura.P_13_4     
            //  1	P_14_4		            eFaktura.P_14_4     
            //  1	P_14_4W		            eFaktura.P_14_4W    
            //  1	P_13_5		            eFaktura.P_13_5     
            //  1	P_14_5		            eFaktura.P_14_5     
            //  1	P_13_6_1		        eFaktura.P_13_6_1   
            //  1	P_13_6_2		        eFaktura.P_13_6_2   
            //  1	P_13_6_3		        eFaktura.P_13_6_3   
            //  1	P_13_7		            eFaktura.P_13_7     
            //  1	P_15		            eFaktura.P_15  
            String[] l1 = new String[] {
                "KodWaluty",
                "P_1",
                "P_1M",
                "P_2",
                "WZ",
                "P_6",
                "OkresFa",
                "P_6_Od",
                "P_6_Do",
                "P_13_1",
                "P_14_1",
                "P_14_1W",
                "P_13_2",
                "P_14_2",
                "P_14_2W",
                "P_13_3",
                "P_14_3",
                "P_14_3W",
                "P_13_4",
                "P_14_4",
                "P_14_4W",
                "P_13_5",
                "P_14_5",
                "P_13_6_1",
                "P_13_6_2",
                "P_13_6_3",
                "P_13_7",
                "P_15" };

            // Each name is matched against the public properties and written under an element of
            // the same name, so property names must equal schema element names. A name with no
            // matching property writes nothing.
            // P_6_Od and P_6_Do go into OkresFa, which is kept only when one of them is written.
            XmlElement xmlOkresFa = xml.CreateElement("tns", "OkresFa", tns);
            // Worked example: P_6 matches its property and goes to Fa. The name OkresFa has no
            // property, so at that position only the container is appended, and P_6_Od and P_6_Do
            // then land inside it because they start with P_6_. The outer loop runs over the
            // names, not the properties, so the output order follows the list.
            for (int i = 0; i < l1.Length; i++)
            {
                if (l1[i] == "OkresFa")
                    xmlFa.AppendChild(xmlOkresFa);
                Type t = typeof(eFaktura);
                PropertyInfo[] p = t.GetProperties();
                foreach (PropertyInfo pi in p)
                {
                    if (pi.Name == l1[i])
                    {
                        preparePropertyXmlElement(pi, l1[i].StartsWith("P_6_") ? xmlOkresFa : xmlFa, tns, "tns");
                    }
                }
            }
            // RemoveChild works here because the container was appended to Fa at its list
            // position.
            if (!xmlOkresFa.HasChildNodes)
                xmlFa.RemoveChild(xmlOkresFa);



            //  1	Adnotacje		                        
            //  2	P_16		*           eFaktura.P_16       
            //  2	P_17		*           eFaktura.P_17       
            //  2	P_18		*           eFaktura.P_18       
            //  2	P_18A		*           eFaktura.P_18A      
            //  l0	2	Zwolnienie		                    
            //	0	2	P_19		*       eFaktura.P_19       
            //	0	2	P_19A		    *   eFaktura.P_19A      
            //	0	2	P_19B		    *   eFaktura.P_19B      
            //	0	2	P_19C		    *   eFaktura.P_19C      
            //	0	2	P_19N		*       eFaktura.P_19N      
            //  l0	2	NoweSrodkiTransportu		        
            //	0	2	P_22		*       eFaktura.P_22       
            //	0	2	P_22N		    *   eFaktura.P_22N      
            //  2	P_23		*               eFaktura.P_23       
            //  l0	2	PMarzy		            	
            //	0	2  P_PMarzy		*   eFaktura.P_PMarzy     
            //	0	2  P_PMarzy_2	v	eFaktura.P_PMarzy_2     
            //	0	2  P_PMarzy_3_1	    eFaktura.P_PMarzy_3_1     
            //	0	2  P_PMarzy_3_2	    eFaktura.P_PMarzy_3_2     
            //	0	2  P_PMarzy_3_3	    eFaktura.P_PMarzy_3_3    
            //	0	2  P_PMarzyN		*	eFaktura.P_PMarzyN  
            XmlElement xmlAdnotacje = xml.CreateElement("tns", "Adnotacje", tns);
            // Adnotacje is always written, and each of its groups below is appended even when
            // empty; only OkresFa gets removed when it is empty.
            xmlFa.AppendChild(xmlAdnotacje);

            String[] l2 = new String[] {
                "P_16",
                "P_17",
                "P_18",
                "P_18A"
            };

            // P_16 to P_18A go directly into Adnotacje, before the Zwolnienie group.
            for (int i = 0; i < l2.Length; i++)
            {
                Type t = typeof(eFaktura);
                PropertyInfo[] p = t.GetProperties();
                foreach (PropertyInfo pi in p)
                {
                    if (pi.Name == l2[i])
                    {
                        preparePropertyXmlElement(pi, xmlAdnotacje, tns, "tns");
                    }
                }
            }

            // Zwolnienie follows P_18A; with the constructor defaults it holds only P_19N.
            XmlElement xmlZwolnienie = xml.CreateElement("tns", "Zwolnienie", tns);
            xmlAdnotacje.AppendChild(xmlZwolnienie);

            String[] l21 = new String[] {
                "P_19",
                "P_19A",
                "P_19B",
                "P_19C",
                "P_19N"
            };

            for (int i = 0; i < l21.Length; i++)
            {
                Type t = typeof(eFaktura);
                PropertyInfo[] p = t.GetProperties();
                foreach (PropertyInfo pi in p)
                {
                    if (pi.Name == l21[i])
                    {
                        preparePropertyXmlElement(pi, xmlZwolnienie, tns, "tns");
                    }
                }
            }

            // With the constructor defaults this group holds only P_22N.
            XmlElement xmlNoweSrodkiTransportu = xml.CreateElement("tns", "NoweSrodkiTransportu", tns);
            xmlAdnotacje.AppendChild(xmlNoweSrodkiTransportu);


            l1 = new String[] {
                "P_22",
                "P_22N"   };

            for (int i = 0; i < l1.Length; i++)
            {
                Type t = typeof(eFaktura);
                PropertyInfo[] p = t.GetProperties();
                foreach (PropertyInfo pi in p)
                {
                    if (pi.Name == l1[i])
                    {
                        preparePropertyXmlElement(pi, xmlNoweSrodkiTransportu, tns, "tns");
                    }
                }
            }

            // P_23 is appended after NoweSrodkiTransportu and before PMarzy; its position comes
            // only from the order of these calls.
            Type t0 = typeof(eFaktura);
            PropertyInfo[] p0 = t0.GetProperties();
            foreach (PropertyInfo pi in p0)
            {
                if (pi.Name == "P_23")
                {
                    preparePropertyXmlElement(pi, xmlAdnotacje, tns, "tns");
                }
            }

            // PMarzy is the last child of Adnotacje.
            XmlElement xmlPMarzy = xml.CreateElement("tns", "PMarzy", tns);
            xmlAdnotacje.AppendChild(xmlPMarzy);

            l1 = new String[] {
            "P_PMarzy",
            "P_PMarzy_2",
            "P_PMarzy_3_1",
            "P_PMarzy_3_2",
            "P_PMarzy_3_3",
            "P_PMarzyN"
             };

            for (int i = 0; i < l1.Length; i++)
            {
                Type t = typeof(eFaktura);
                PropertyInfo[] p = t.GetProperties();
                foreach (PropertyInfo pi in p)
                {
                    if (pi.Name == l1[i])
                    {
                        preparePropertyXmlElement(pi, xmlPMarzy, tns, "tns");
                    }
                }
            }


            // 2	RodzajFaktury		                        eFaktura.RodzajFaktury    
            // 2	PrzyczynaKorekty		                    eFaktura.PrzyczynaKorekty    
            // 2	TypKorekty		s                        eFaktura.TypKorekty    
            //         l0	DaneFaKorygowanej	is recommended to def.  		
            //         l0	DataWystFaKorygowanej	                    eFaktura.DataWystFaKorygowanej    
            //         l0	NrFaKorygowanej		        s	            eFaktura.NrFaKorygowanej    
            //         l0	NrKSeF	warunkowy	        s if NrKSeFN is 2	eFaktura.NrKSeF    
            //         l0	NrKSeFFaKorygowanej	        s	            eFaktura.NrKSeFFaKorygowanej    
            //         l0	NrKSeFN		                s	            eFaktura.NrKSeFN    
            //         l0	OkresFaKorygowanej		        s	            eFaktura.OkresFaKorygowanej   
            //         l0	NrFaKorygowany		                s	            eFaktura.NrFaKorygowany    
            //         l0	Podmiot1K	is recommended to def.  s	eFaktura.Podmiot1K  
            //         l0	Podmiot2K	is recommended to def.  s	eFaktura.Podmiot2K  
            //         l0	FP		                    s	            eFaktura.FP    
            //         l0	TP		                    s	            eFaktura.TP    
            //         l0	DodatkowyOpis	      		* 	            eFaktura.DodatkowyOpis     
            //         l0	Klucz		      		* 	                eFaktura.DodatkowyOpis.Klucz    
            //         l0	Wartosc		      		* 	                eFaktura.DodatkowyOpis.Wartosc    







            String[] l3 = new String[] {
                "RodzajFaktury",
                "PrzyczynaKorekty",
                "TypKorekty"
            };

            // RodzajFaktury, PrzyczynaKorekty and TypKorekty follow Adnotacje directly under Fa.
            for (int i = 0; i < l3.Length; i++)
            {
                Type t = typeof(eFaktura);
                PropertyInfo[] p = t.GetProperties();
                foreach (PropertyInfo pi in p)
                {
                    if (pi.Name == l3[i])
                    {
                        preparePropertyXmlElement(pi, xmlFa, tns, "tns");
                    }
                }
            }

            // 1	DataWystFaKorygowanej	                    eFaktura.DataWystFaKorygowanej    
            // 1	NrFaKorygowanej		        s	            eFaktura.NrFaKorygowanej    
            // 1	NrKSeF warunk	        s if NrKSeFN is 2	eFaktura.NrKSeF    
            // 1	NrKSeFFaKorygowanej	        s	            eFaktura.NrKSeFFaKorygowanej    
            // 1	NrKSeFN		                s	            eFaktura.NrKSeFN    
            if (DataWystFaKorygowanej.Date != new DateTime(1900, 1, 1).Date || NrFaKorygowanej != null || NrKSeFFaKorygowanej != null)
            {
                // The condition above opens this block when the corrected invoice's date is set or
                // either of its two numbers is non-null; NrKSeF and NrKSeFN alone do not open it.
                // Inside the block, all five fields are written in list order, each one skipped
                // when absent.
                XmlElement xmlDaneFaKorygowanej = xml.CreateElement("tns", "DaneFaKorygowanej", tns);
                xmlFa.AppendChild(xmlDaneFaKorygowanej);

                String[] l4 = new String[] {
                "DataWystFaKorygowanej",
                "NrFaKorygowanej",
                "NrKSeF",
                "NrKSeFFaKorygowanej",
                "NrKSeFN"
            };

                for (int i = 0; i < l4.Length; i++)
                {
                    Type t = typeof(eFaktura);
                    PropertyInfo[] p = t.GetProperties();
                    foreach (PropertyInfo pi in p)
                    {
                        if (pi.Name == l4[i])
                        {
                            preparePropertyXmlElement(pi, xmlDaneFaKorygowanej, tns, "tns");
                        }
                    }
                }

            }

            // The array is reused for the fields after DaneFaKorygowanej. Podmiot1K and Podmiot2K
            // go through the party branch of preparePropertyXmlElement, and DodatkowyOpis goes
            // through its own branch.
            l3 = new String[] {
                "OkresFaKorygowanej",
                "NrFaKorygowany",
                "Podmiot1K",
                "Podmiot2K",
                "FP",
                "TP",
                "DodatkowyOpis"
            };

            for (int i = 0; i < l3.Length; i++)
            {
                Type t = typeof(eFaktura);
                PropertyInfo[] p = t.GetProperties();
                foreach (PropertyInfo pi in p)
                {
                    if (pi.Name == l3[i])
                    {
                        preparePropertyXmlElement(pi, xmlFa, tns, "tns");
                    }
                }
            }



            // One FakturaZaliczkowa per entry, each number skipped when null; these are the last
            // children prepareXmlFa adds.
            if (FakturyZaliczkowe.Count > 0)
            {
                foreach (eFaktura_FakturaZaliczkowa fz in FakturyZaliczkowe)
                {
                    XmlElement xmlFakturaZaliczkowa = xml.CreateElement("tns", "FakturaZaliczkowa", tns);
                    xmlFa.AppendChild(xmlFakturaZaliczkowa);

                    if (fz.NrKSeFZN != null)
                    {
                        XmlElement xmlNrKSeFZN = xml.CreateElement("tns", "NrKSeFZN", tns);
                        xmlFakturaZaliczkowa.AppendChild(xmlNrKSeFZN);
                        xmlNrKSeFZN.InnerXml = prepareString(fz.NrKSeFZN);
                    }

                    if (fz.NrFaZaliczkowej != null)
                    {
                        XmlElement xmlNrFaZaliczkowej = xml.CreateElement("tns", "NrFaZaliczkowej", tns);
                        xmlFakturaZaliczkowa.AppendChild(xmlNrFaZaliczkowej);
                        xmlNrFaZaliczkowej.InnerXml = prepareString(fz.NrFaZaliczkowej);
                    }

                    if (fz.NrKSeFFaZaliczkowej != null)
                    {
                        XmlElement xmlNrKSeFFaZaliczkowej = xml.CreateElement("tns", "NrKSeFFaZaliczkowej", tns);
                        xmlFakturaZaliczkowa.AppendChild(xmlNrKSeFFaZaliczkowej);
                        xmlNrKSeFFaZaliczkowej.InnerXml = prepareString(fz.NrKSeFFaZaliczkowej);
                    }

                }

            }

            return xmlFa;
        }







        /// <summary>
        /// Writes one eFaktura property as a child element named after the property. A field is
        /// omitted when it is null, a decimal equal to decimal.MinValue, a date on 1900-01-01 or an
        /// Int32 equal to int.MinValue; properties of other types write nothing.
        /// </summary>
        private void preparePropertyXmlElement(PropertyInfo pi, XmlElement parent, string ns, string nsname)
        {
            if (pi.PropertyType == typeof(string))
            {

                Object v = pi.GetValue(this, null);
                if (v != null)
                {
                    XmlElement xmlt = xml.CreateElement(nsname, pi.Name, ns);
                    parent.AppendChild(xmlt);
                    xmlt.InnerXml = prepareString(v.ToString());
                }

            }
            else if (pi.PropertyType == typeof(decimal))
            {
                Object v = pi.GetValue(this, null);
                if (v != null)
                {
                    decimal d = ToDecimalSafe(v);
                    if (d != decimal.MinValue)
                    {

                        XmlElement xmlt = xml.CreateElement(nsname, pi.Name, ns);
                        parent.AppendChild(xmlt);
                        // prepareNumber passes the value through double and CurrencyRound.Round
                        // with 2, then writes it with '.' as the decimal separator.
                        xmlt.InnerXml = prepareNumber(d);
                    }
                }
            }
            else if (pi.PropertyType == typeof(DateTime))
            {
                Object v = pi.GetValue(this, null);
                if (v != null)
                {
                    DateTime d = Convert.ToDateTime(v);
                    if (d.Date != new DateTime(1900, 1, 1).Date)
                    {

                        XmlElement xmlt = xml.CreateElement(nsname, pi.Name, ns);
                        parent.AppendChild(xmlt);
                        xmlt.InnerXml = prepareDate(d);
                    }
                }
            }
            else if (pi.PropertyType == typeof(bool))
            {
                Object v = pi.GetValue(this, null);
                if (v != null)
                {
                    bool b = Convert.ToBoolean(v);

                    XmlElement xmlt = xml.CreateElement(nsname, pi.Name, ns);
                    parent.AppendChild(xmlt);
                    xmlt.InnerXml = prepareBool(b);
                }
            }
            else if (pi.PropertyType == typeof(Int32))
            {
                Object v = pi.GetValue(this, null);
                if (v != null)
                {
                    Int32 d = Convert.ToInt32(v);
                    if (d != int.MinValue)
                    {

                        XmlElement xmlt = xml.CreateElement(nsname, pi.Name, ns);
                        parent.AppendChild(xmlt);
                        xmlt.InnerXml = prepareInt(d);
                    }
                }
            }
            else if (pi.PropertyType == typeof(eFaktura_Podmiot))
            {
                Object v = pi.GetValue(this, null);
                if (v != null)
                {
                    eFaktura_Podmiot ef = (eFaktura_Podmiot)v;
                    // The property name becomes the element name, for example Podmiot1K.
                    XmlElement xmlt = prepareXmlPodmiot_fa2(ef, pi.Name);
                    parent.AppendChild(xmlt);
                }
            }
            else if (pi.PropertyType == typeof(eFaktura_DodatkowyOpis))
            {
                Object v = pi.GetValue(this, null);
                if (v != null)
                {
                    eFaktura_DodatkowyOpis ef = (eFaktura_DodatkowyOpis)v;
                    // DodatkowyOpis is written with whichever of Klucz and Wartosc is non-null;
                    // with both null it is an empty element.
                    XmlElement xmlt = xml.CreateElement(nsname, pi.Name, ns);
                    parent.AppendChild(xmlt);

                    if (ef.Klucz != null)
                    {
                        XmlElement xmlk = xml.CreateElement(nsname, "Klucz", ns);
                        xmlt.AppendChild(xmlk);
                        xmlk.InnerXml = prepareString(ef.Klucz);
                    }

                    if (ef.Wartosc != null)
                    {
                        XmlElement xmlk = xml.CreateElement(nsname, "Wartosc", ns);
                        xmlt.AppendChild(xmlk);
                        xmlk.InnerXml = prepareString(ef.Wartosc);
                    }
                }
            }



        }


        
        /// <summary>
        /// Builds one FaWiersz by walking the fixed name list strm and writing, for each name, the
        /// row property of that name. The type rules and sentinels are like those of
        /// preparePropertyXmlElement. A name with no property writes nothing, and a row whose
        /// values are all absent gives an empty FaWiersz.
        /// </summary>
        private XmlElement prepareXmlFaWiersz(eFaktura_FaWiersz wiersz)
        {

            //  1    FaWiersz   
            // ctrl z tyt zaliczka xxFakturaZaliczkowa 
            // 1        NrWierszaFa       ^([1-9]([0-9]*)Z|[1-9]([0-9]*))$     int
            // 1        UU_ID                max 36
            //       P_6A               YYYY-MM-DD
            //        P_7     s           max 256
            // 1        GTIN          s     ^[0-9]{8}([0-9]{4,6})?$
            //        PKWiU       s        max 19
            // 1        CN          s        max 15
            // 1       PKOB          s        max 15
            //        DodatkoweInfo        max 256
            // 1    P_8A     Z tyt FaWiersz max 6
            //       P_8B       s             ^[0-9]{1,9}(\.[0-9]{1,6})?$
            // 1   P_9A      though NR Wiersza   max 3 (\.[0-9]{1,8})? 
            // 1   P_9B       ?NR Wiersza  max 3       (\.[0-9]{1,8})?
            //        P_10     eg. -1           max     * ([0-9]{1,17}(\.[0-9]{1,4})?)$|^(-[0-9]{1,17}(\.[-0-9]{1,4})?)$
            //        P_11       rabat             max 17   ([0-9]{1,17}(\.[0-9]{1,2})?)$
            // 1	   P_11A   ???               max16    ([0-9]{1,17}(\.[0-9]{1,2})?)$
            //        P_12     VAT      s     max 3
            // 1	  P_12_XII vat-zw     s     max 256
            //        P_12_Procedura vat-zw   s     max 256
            //        KwotaAkcyzy    s     max16        ^-?[0-9]{1,17}(\.[0-9]{1,2})?$
            //        GTU     s         max 3
            //        Procedura     s                    max 256
            //        KursWaluty                       max 
            // ?      ^([0-9]{1,10}(\.[0-9]{1,6})?)$
            // 1    StanPrzed  s  max 1






            XmlElement xmlfaws = xml.CreateElement("tns", "FaWiersz", tns);
            Type tfw = typeof(eFaktura_FaWiersz);
            // The properties are fetched once per row and searched for each name.
            PropertyInfo[] pfw = tfw.GetProperties();

            String[] strm = new String[] {
                "NrWierszaFa",
                "UU_ID",
                "P_6A",
                "P_7",
                "GTIN",
                "PKWiU",
                "CN",
                "PKOB",
                "DodatkoweInfo",
                "P_8A",
                "P_8B",
                "P_9A",
                "P_9B",
                "P_10",
                "P_11",
                "P_11A",
                "P_12",
                "P_12_XII",
                "P_12_Procedura",
                "KwotaAkcyzy",
                "GTU",
                "Procedura",
                "KursWaluty",
                "StanPrzed" };
            // The loop over strm, not over the properties, fixes the element order to the
            // schema's, whatever the declaration order in the row class.
            for (int stri = 0; stri < strm.Length; stri++)
            {
                foreach (PropertyInfo pfi in pfw)
                {
                    if (pfi.Name == strm[stri])
                    {
                        if (pfi.PropertyType == typeof(string))
                        {
                            Object v = pfi.GetValue(wiersz, null);
                            if (v != null)
                            {
                                XmlElement xmlt = xml.CreateElement("tns", pfi.Name, tns);
                                xmlfaws.AppendChild(xmlt);
                                // Null strings are skipped, but an empty string is still written,
                                // as an empty element; prepareString removes &, < and > from the
                                // text.
                                xmlt.InnerXml = prepareString(v.ToString());
                            }
                        }
                        else if (pfi.PropertyType == typeof(decimal))
                        {
                            Object v = pfi.GetValue(wiersz, null);
                            if (v != null)
                            {
                                decimal d = ToDecimalSafe(v);
                                // decimal.MinValue marks an absent amount; zero is written.
                                if (d != decimal.MinValue)
                                {
                                    XmlElement xmlt = xml.CreateElement("tns", pfi.Name, tns);
                                    xmlfaws.AppendChild(xmlt);
                                    // Quantity, unit prices and the exchange rate keep their
                                    // decimals; amounts are rounded to 2 places.
                                    if (pfi.Name == "P_8B" || pfi.Name == "P_9A" || pfi.Name == "P_9B" || pfi.Name == "KursWaluty")
                                    {
                                        xmlt.InnerXml = prepareNumberNoRound(d);
                                    }
                                    else
                                    {
                                        xmlt.InnerXml = prepareNumber(d);
                                    }
                                }
                            }
                        }
                        else if (pfi.PropertyType == typeof(DateTime))
                        {
                            // Only the date part matters: the sentinel test ignores the time, and
                            // prepareDate writes year-month-day only.
                            Object v = pfi.GetValue(wiersz, null);
                            if (v != null)
                            {
                                DateTime d = Convert.ToDateTime(v);
                                if (d.Date != new DateTime(1900, 1, 1).Date)
                                {
                                    XmlElement xmlt = xml.CreateElement("tns", pfi.Name, tns);
                                    xmlfaws.AppendChild(xmlt);
                                    xmlt.InnerXml = prepareDate(d);
                                }
                            }
                        }
                        else if (pfi.PropertyType == typeof(bool))
                        {
                            Object v = pfi.GetValue(wiersz, null);
                            if (v != null)
                            {
                                bool b = Convert.ToBoolean(v);
                                XmlElement xmlt = xml.CreateElement("tns", pfi.Name, tns);
                                xmlfaws.AppendChild(xmlt);
                                xmlt.InnerXml = prepareBool(b);
                            }
                        }
                        else if (pfi.PropertyType == typeof(Int32))
                        {
                            Object v = pfi.GetValue(wiersz, null);
                            if (v != null)
                            {
                                Int32 d = Convert.ToInt32(v);
                                // NrWierszaFa is the int in this list; Int32.MinValue marks it as
                                // absent.
                                if (d != int.MinValue)
                                {
                                    XmlElement xmlt = xml.CreateElement("tns", pfi.Name, tns);
                                    xmlfaws.AppendChild(xmlt);
                                    xmlt.InnerXml = prepareInt(d);
                                }
                            }
                        }
                        else if (pfi.PropertyType == typeof(eFaktura_Podmiot))
                        {
                            Object v = pfi.GetValue(wiersz, null);
                            if (v != null)
                            {
                                eFaktura_Podmiot ef = (eFaktura_Podmiot)v;
                                XmlElement xmlt = prepareXmlPodmiot_fa2(ef, pfi.Name);
                                xmlfaws.AppendChild(xmlt);
                            }
                        }
                    }
                }
            }

            return xmlfaws;
        }

        /// <summary>
        /// Builds Platnosc from the platnosc field, which prepareXml has already checked for null.
        /// Ints at Int32.MinValue, dates on the sentinel date and null strings are left out.
        /// Element order follows the code: Zaplacono, DataZaplaty, ZnacznikZaplatyCzesciowej, the
        /// ZaplataCzesciowa entries, the TerminPlatnosci entries, FormaPlatnosci, PlatnoscInna,
        /// OpisPlatnosci, RachunekBankowy.
        /// </summary>
        private XmlElement prepareXmlPlatnosc()
        {
            //    
            // Platnosc   
            //  l1	Zaplacono ^([1]{1})$		                    Codes {TC_6:Zaplacono}
            //  l1	DataZaplaty		                    eFaktura_Platnosc.DataZaplaty 	
            //  l1	ZnacznikZaplatyCzesciowej		    eFaktura_Platnosc.ZnacznikZaplatyCzesciowej 	
            //  l0  l2	ZaplataCzesciowa	wielokrotn	    eFaktura_Platnosc.ZaplatyCzesciowe.KwotaZaplaty 	
            //      l2	KwotaZaplatyCzesciowej	wielokrotn	eFaktura_Platnosc.ZaplatyCzesciowe.KwotaZaplaty 	
            //  l2  DataZaplatyCzesciowej	wielokrotn	eFaktura_Platnosc.ZaplatyCzesciowe.DataZaplaty 	
            //  l2  TerminPlatnosci	                        eFaktura_Platnosc.TerminyPlatnosci.Termin     	
            //  l2      Termin		                        eFaktura_Platnosc.TerminyPlatnosci.Termin     	
            //  l1  FormaPlatnosci		                    eFaktura_Platnosc.FormaPlatnosci 	
            //  l1  PlatnoscInna		                    eFaktura_Platnosc.PlatnoscInna    
            //  l1  OpisPlatnosci		                    eFaktura_Platnosc.OpisPlatnosci    
            //  l0  l1  RachunekBankowy		                eFaktura_Platnosc.RachunekBankowy 	
            //  BC   l1  NrRB		 	 	 	 	 	 ENUMERATION 	 
            //       l1  SWIFT		           ENUMERATION 

            XmlElement xmlplatnosc = xml.CreateElement("tns", "Platnosc", tns);
            if (platnosc.Zaplacono != Int32.MinValue)
            {
                XmlElement xmlzaplacono = xml.CreateElement("tns", "Zaplacono", tns);
                xmlplatnosc.AppendChild(xmlzaplacono);
                xmlzaplacono.InnerXml = prepareInt(platnosc.Zaplacono);
            }
            if (platnosc.DataZaplaty.Date != new DateTime(1900, 1, 1).Date)
            {
                XmlElement xmldatazaplaty = xml.CreateElement("tns", "DataZaplaty", tns);
                xmlplatnosc.AppendChild(xmldatazaplaty);
                xmldatazaplaty.InnerXml = prepareDate(platnosc.DataZaplaty);
            }
            if (platnosc.ZnacznikZaplatyCzesciowej != Int32.MinValue)
            {
                XmlElement xmlznacznikzaplatyczesciowej = xml.CreateElement("tns", "ZnacznikZaplatyCzesciowej", tns);
                xmlplatnosc.AppendChild(xmlznacznikzaplatyczesciowej);
                xmlznacznikzaplatyczesciowej.InnerXml = prepareInt(platnosc.ZnacznikZaplatyCzesciowej);
            }

            if (platnosc.ZaplatyCzesciowe.Count > 0)
            {
                foreach (eFaktura_PlatnoscCzesciowa pc in platnosc.ZaplatyCzesciowe)
                {
                    // One ZaplataCzesciowa per entry, written even if both of its values are
                    // absent.
                    XmlElement xmlzaplatyczesciowe = xml.CreateElement("tns", "ZaplataCzesciowa", tns);
                    xmlplatnosc.AppendChild(xmlzaplatyczesciowe);

                    if (pc.KwotaZaplatyCzesciowej != decimal.MinValue)
                    {
                        XmlElement xmlkwotazplatyczesciowej = xml.CreateElement("tns", "KwotaZaplatyCzesciowej", tns);
                        xmlzaplatyczesciowe.AppendChild(xmlkwotazplatyczesciowej);
                        xmlkwotazplatyczesciowej.InnerXml = prepareNumber(pc.KwotaZaplatyCzesciowej);
                    }

                    if (pc.DataZaplatyCzesciowej.Date != new DateTime(1900, 1, 1).Date)
                    {
                        XmlElement xmldatazaplatyczesciowej = xml.CreateElement("tns", "DataZaplatyCzesciowej", tns);
                        xmlzaplatyczesciowe.AppendChild(xmldatazaplatyczesciowej);
                        xmldatazaplatyczesciowej.InnerXml = prepareDate(pc.DataZaplatyCzesciowej);
                    }
                }
            }

            if (platnosc.TerminyPlatnosci.Count > 0)
            {
                foreach (eFaktura_TerminPlatnosci tp in platnosc.TerminyPlatnosci)
                {
                    // Termin is written for every entry with no sentinel test, so each entry needs
                    // a real date; a sentinel date would appear as its text.
                    XmlElement xmlterminplatnosci = xml.CreateElement("tns", "TerminPlatnosci", tns);
                    xmlplatnosc.AppendChild(xmlterminplatnosci);
                    XmlElement xmltermin = xml.CreateElement("tns", "Termin", tns);
                    xmlterminplatnosci.AppendChild(xmltermin);
                    xmltermin.InnerXml = prepareDate(tp.Termin);
                }
            }

            if (platnosc.FormaPlatnosci != Int32.MinValue)
            {
                XmlElement xmlformaplatnosci = xml.CreateElement("tns", "FormaPlatnosci", tns);
                xmlplatnosc.AppendChild(xmlformaplatnosci);
                // The numeric code is written as a plain integer by prepareInt;
                // GetFormaPlatnosciFromEfaktura maps 1 to 7 back to names.
                xmlformaplatnosci.InnerXml = prepareInt(platnosc.FormaPlatnosci);
            }

            if (platnosc.PlatnoscInna != Int32.MinValue)
            {
                XmlElement xmlplatnoscinna = xml.CreateElement("tns", "PlatnoscInna", tns);
                xmlplatnosc.AppendChild(xmlplatnoscinna);
                xmlplatnoscinna.InnerXml = prepareInt(platnosc.PlatnoscInna);
            }

            if (platnosc.OpisPlatnosci != null)
            {
                XmlElement xmlopisplatnosci = xml.CreateElement("tns", "OpisPlatnosci", tns);
                xmlplatnosc.AppendChild(xmlopisplatnosci);
                xmlopisplatnosci.InnerXml = prepareString(platnosc.OpisPlatnosci);
            }

            if (platnosc.RachunekBankowy != null)
            {
                // RachunekBankowy is written with NrRB only, taken from the string property.
                XmlElement xmlrachunekbankowy = xml.CreateElement("tns", "RachunekBankowy", tns);
                xmlplatnosc.AppendChild(xmlrachunekbankowy);

                XmlElement xmlnrrb = xml.CreateElement("tns", "NrRB", tns);
                xmlrachunekbankowy.AppendChild(xmlnrrb);
                xmlnrrb.InnerXml = prepareString(platnosc.RachunekBankowy);
            }

            return xmlplatnosc;
        }

        /// <summary>
        /// Builds WarunkiTransakcji: one Umowy element per contract, then one Zamowienia element
        /// per order. Each holds its date unless that is the sentinel date, and its number unless
        /// it is null. Entries with both values absent are still written, as empty elements.
        /// </summary>
        private XmlElement prepareXmlWarunkiTransakcji()
        {

            // WarunkiTransakcji      wielokrot  u   s            	 	            
            //parent node
            //child node types

            // Umowy
            // l0     DataUmowy s            YYYY-MM-DD
            // l0     NrUmowy   s            max 256



            // Zamowienia
            // l0     DataZamowienia s            YYYY-MM-DD
            // l0     NrZamowienia  max 256     	

            XmlElement xmlwt = xml.CreateElement("tns", "WarunkiTransakcji", tns);

            if (umowy.Count > 0)
            {
                foreach (eFaktura_WT_Umowa umowa in umowy)
                {
                    XmlElement xmlterminplatnosci = xml.CreateElement("tns", "Umowy", tns);
                    xmlwt.AppendChild(xmlterminplatnosci);

                    if (umowa.DataUmowy.Date != new DateTime(1900, 1, 1).Date)
                    {
                        XmlElement xmldataumowy = xml.CreateElement("tns", "DataUmowy", tns);
                        xmlterminplatnosci.AppendChild(xmldataumowy);
                        xmldataumowy.InnerXml = prepareDate(umowa.DataUmowy);
                    }

                    if (umowa.NrUmowy != null)
                    {
                        XmlElement xmlnrumowy = xml.CreateElement("tns", "NrUmowy", tns);
                        xmlterminplatnosci.AppendChild(xmlnrumowy);
                        xmlnrumowy.InnerXml = prepareString(umowa.NrUmowy);
                    }


                }
            }

            if (zamowienia.Count > 0)
            {
                foreach (eFaktura_WT_Zamowienie umowa in zamowienia)
                {
                    XmlElement xmlterminplatnosci = xml.CreateElement("tns", "Zamowienia", tns);
                    xmlwt.AppendChild(xmlterminplatnosci);

                    if (umowa.DataZamowienia.Date != new DateTime(1900, 1, 1).Date)
                    {
                        XmlElement xmldataumowy = xml.CreateElement("tns", "DataZamowienia", tns);
                        xmlterminplatnosci.AppendChild(xmldataumowy);
                        xmldataumowy.InnerXml = prepareDate(umowa.DataZamowienia);
                    }

                    if (umowa.NrZamowienia != null)
                    {
                        XmlElement xmlnrumowy = xml.CreateElement("tns", "NrZamowienia", tns);
                        xmlterminplatnosci.AppendChild(xmlnrumowy);
                        xmlnrumowy.InnerXml = prepareString(umowa.NrZamowienia);
                    }


                }
            }





            return xmlwt;
        }

        /// <summary>
        /// Builds one ZamowienieWiersz the same way prepareXmlFaWiersz builds a row, with its own
        /// name list. P_8BZ, P_9AZ and KursWalutyZ are written unrounded; the other decimals are
        /// rounded by prepareNumber.
        /// </summary>
        private XmlElement prepareXmlZamowienieWiersz(eFaktura_ZamowienieWiersz wiersz)
        {

            //    1	ZamowienieWiersz ctrl     wielokrot  u    M    
            //     1    NrWierszaZam ctrl      ^([1-9]([0-9]*)Z|[1-9]([0-9]*))$     int
            //        UU_IDZ ctrl     max 36
            //        P_7Z ctrl     s     max 256
            //        GTINZ ctrl     s     ^[0-9]{8}([0-9]{4,6})?$
            //        PKWiUZ ctrl     s     max 19
            //        CNZ ctrl     s     max 15
            //        PKOBZ ctrl     s     max 15
            //        DodatkoweInfoZ ctrl     max 256
            //        P_8AZ ctrl     max 6
            //        P_8BZ ctrl     s     ^[0-9]{1,9}(\.[0-9]{1,6})?$
            //        P_9AZ ctrl     ^[0-9]{1,3}(\.[0-9]{1,8})? 
            //        P_11NettoZ ctrl     ^[0-9]{1,17}(\.[0-9]{1,2})? 
            //        P_11VatZ ctrl     ^[0-9]{1,17}(\.[0-9]{1,2})? 
            //        P_12Z ctrl     s     max 256
            //        P_12Z_XII ctrl     s     max 256
            //        P_12Z_Procedura ctrl     s     max 256
            //        GTUZ ctrl     s     max 5
            //        ProceduraZ ctrl           max 256
            //        KursWalutyZ ctrl     max 15
            //        StanPrzedZ ctrl     max 1        s




            XmlElement xmlzw = xml.CreateElement("tns", "ZamowienieWiersz", tns);
            Type tfw = typeof(eFaktura_ZamowienieWiersz);
            PropertyInfo[] pfw = tfw.GetProperties();

            String[] strm = new String[] {
                "NrWierszaZam",
                "UU_IDZ",
                "P_7Z",
                "GTINZ",
                "PKWiUZ",
                "CNZ",
                "PKOBZ",
                "DodatkoweInfoZ",
                "P_8AZ",
                "P_8BZ",
                "P_9AZ",
                "P_11NettoZ",
                "P_11VatZ",
                "P_12Z",
                "P_12Z_XII",
                "P_12Z_Procedura",
                "GTUZ",
                "ProceduraZ",
                "KursWalutyZ",
                "StanPrzedZ" };
            for (int stri = 0; stri < strm.Length; stri++)
            {
                foreach (PropertyInfo pfi in pfw)
                {
                    if (pfi.Name == strm[stri])
                    {
                        if (pfi.PropertyType == typeof(string))
                        {
                            Object v = pfi.GetValue(wiersz, null);
                            if (v != null)
                            {
                                XmlElement xmlt = xml.CreateElement("tns", pfi.Name, tns);
                                xmlzw.AppendChild(xmlt);
                                xmlt.InnerXml = prepareString(v.ToString());
                            }
                        }
                        else if (pfi.PropertyType == typeof(decimal))
                        {
                            Object v = pfi.GetValue(wiersz, null);
                            if (v != null)
                            {
                                decimal d = ToDecimalSafe(v);
                                if (d != decimal.MinValue)
                                {
                                    XmlElement xmlt = xml.CreateElement("tns", pfi.Name, tns);
                                    xmlzw.AppendChild(xmlt);
                                    if (pfi.Name == "P_8BZ" || pfi.Name == "P_9AZ" || pfi.Name == "KursWalutyZ")
                                    {
                                        xmlt.InnerXml = prepareNumberNoRound(d);
                                    }
                                    else
                                    {
                                        xmlt.InnerXml = prepareNumber(d);
                                    }
                                }
                            }
                        }
                        else if (pfi.PropertyType == typeof(DateTime))
                        {
                            Object v = pfi.GetValue(wiersz, null);
                            if (v != null)
                            {
                                DateTime d = Convert.ToDateTime(v);
                                if (d.Date != new DateTime(1900, 1, 1).Date)
                                {
                                    XmlElement xmlt = xml.CreateElement("tns", pfi.Name, tns);
                                    xmlzw.AppendChild(xmlt);
                                    xmlt.InnerXml = prepareDate(d);
                                }
                            }
                        }
                        else if (pfi.PropertyType == typeof(bool))
                        {
                            Object v = pfi.GetValue(wiersz, null);
                            if (v != null)
                            {
                                bool b = Convert.ToBoolean(v);
                                XmlElement xmlt = xml.CreateElement("tns", pfi.Name, tns);
                                xmlzw.AppendChild(xmlt);
                                xmlt.InnerXml = prepareBool(b);
                            }
                        }
                        else if (pfi.PropertyType == typeof(Int32))
                        {
                            Object v = pfi.GetValue(wiersz, null);
                            if (v != null)
                            {
                                Int32 d = Convert.ToInt32(v);
                                if (d != int.MinValue)
                                {
                                    XmlElement xmlt = xml.CreateElement("tns", pfi.Name, tns);
                                    xmlzw.AppendChild(xmlt);
                                    xmlt.InnerXml = prepareInt(d);
                                }
                            }
                        }
                        else if (pfi.PropertyType == typeof(eFaktura_Podmiot))
                        {
                            Object v = pfi.GetValue(wiersz, null);
                            if (v != null)
                            {
                                eFaktura_Podmiot ef = (eFaktura_Podmiot)v;
                                XmlElement xmlt = prepareXmlPodmiot_fa2(ef, pfi.Name);
                                xmlzw.AppendChild(xmlt);
                            }
                        }
                    }
                }
            }



            return xmlzw;


        }









        #endregion

        #region Public Static Methods

        /// <summary>
        /// Jeżeli parametr jest null lub '' to zwracamy null w przeciwnym wypadku string
        /// </summary>
        /// <param name="value">null,'' lub string</param>
        /// <returns></returns>
        public static string PrepareNullString(object value)
        {
            // Example: '   ' gives null, and ' A & B ' gives ' A  B '. The markup characters are
            // removed, but the returned text is not trimmed.
            if (value == null) return null;
            string ret = value.ToString();
            if (ret.Trim() == "") return null;

            ret = ret.Replace("&", "");
            ret = ret.Replace("<", "");
            ret = ret.Replace(">", "");


            return ret;

        }

        /// <summary>
        /// Jeżeli parametr jest null lub '' to zwracamy decimal.MinValue w przeciwnym wypadku decimal
        /// </summary>
        /// <param name="value">('',null lub decimal</param>
        /// <returns></returns>
        public static decimal PrepareNullDecimal(object value)
        {
            // Blank input gives decimal.MinValue, the marker the builders omit. Text that
            // ToDecimalSafe cannot parse makes it throw System.Exception, which this method does
            // not catch.
            if (value == null) return decimal.MinValue;
            string ret = value.ToString();
            if (ret.Trim() == "") return decimal.MinValue;
            return ToDecimalSafe(value);
        }

        /// <summary>
        ///  Jeżeli parametr jest null lub '' to zwracamy '23' w przeciwnym wypadku string
        /// </summary>
        /// <param name="value">wartość VAT</param>
        /// <returns></returns>
        public static string PrepareVAT(object value)
        {
            // Example: ' ZW ' gives 'zw', and null or blank gives '23'.
            if (value == null) return "23";
            if (value.ToString().Trim() == "") return "23";
            return value.ToString().Trim().ToLower();
        }

        /// <summary>
        ///  Zwraca kod kraju z NIP
        /// </summary>
        /// <param name="nip">NIP</param>
        /// <returns></returns>
        public static string GetKodKrajuFromNIP(string nip)
        {
            // nip must not be null. Leading non-digit characters are collected until there are two
            // non-blank ones or a digit is reached. 'DE123' gives 'DE', 'de1' gives 'DE',
            // '1234567890' gives 'PL' because it starts with a digit, and a one-character input
            // gives 'PL'.
            string _nip = nip.Trim();
            // NIP
            if (_nip == "") return "PL";
            if (_nip.Length >= 2)
            {
                if (!IsNumeric(_nip.Substring(0, 1)))
                {

                    string _kodkraju = "";
                    _kodkraju += _nip[0];
                    int i = 1;
                    do
                    {
                        if (i > _nip.Length - 1) break;
                        // IsNumeric is given one character at a time: a digit stops the scan,
                        // while letters and spaces are added. The loop condition counts the
                        // trimmed length, so spaces do not count toward the two characters.
                        if (IsNumeric(_nip[i])) break;
                        _kodkraju += _nip[i];
                        i++;
                    } while (_kodkraju.Trim().Length < 2);
                    return _kodkraju.Trim().ToUpper();
                }
                else
                {
                    return "PL";
                }
            }
            return "PL";

        }

        /// <summary>
        /// Czy kod kraju jest kodem kraju UE
        /// </summary>
        /// <param name="kodkraju">Kod kraju w formacie 2 cyfrowym ISO</param>
        /// <returns>True jeżeli jest kodem UE i false jeżeli nie</returns>
        public static bool IsKodKrajuUE(string kodkraju)
        {
            // Compares the upper-cased but untrimmed code against a fixed list of 27 codes. The
            // list has EL and XI and does not have GR. PL is not in it, so 'PL' returns false.
            // kodkraju must not be null.
            string _kodkraju = kodkraju.ToUpper();
            bool isue = false;

            if (_kodkraju == "AT") isue = true;
            if (_kodkraju == "BE") isue = true;
            if (_kodkraju == "BG") isue = true;
            if (_kodkraju == "CY") isue = true;
            if (_kodkraju == "CZ") isue = true;
            if (_kodkraju == "DK") isue = true;
            if (_kodkraju == "EE") isue = true;
            if (_kodkraju == "FI") isue = true;
            if (_kodkraju == "FR") isue = true;
            if (_kodkraju == "DE") isue = true;
            if (_kodkraju == "EL") isue = true;
            if (_kodkraju == "HR") isue = true;
            if (_kodkraju == "HU") isue = true;
            if (_kodkraju == "IE") isue = true;
            if (_kodkraju == "IT") isue = true;
            if (_kodkraju == "LV") isue = true;
            if (_kodkraju == "LT") isue = true;
            if (_kodkraju == "LU") isue = true;
            if (_kodkraju == "MT") isue = true;
            if (_kodkraju == "NL") isue = true;
            if (_kodkraju == "PT") isue = true;
            if (_kodkraju == "RO") isue = true;
            if (_kodkraju == "SK") isue = true;
            if (_kodkraju == "SI") isue = true;
            if (_kodkraju == "ES") isue = true;
            if (_kodkraju == "SE") isue = true;
            if (_kodkraju == "XI") isue = true;

            return isue;
        }

        /// <summary>
        /// Czy kod kraju jest kodem kraju PL
        /// </summary>
        /// <param name="kodkraju">Kod kraju w formacie 2 cyfrowym ISO</param>
        /// <returns>True jeżeli jest kodem PL (lub pusty) i false jeżeli nie</returns>
        public static bool IsKodKrajuPL(string kodkraju)
        {
            // Blank or whitespace counts as Polish. The comparison with PL uses the upper-cased,
            // untrimmed text, so ' pl' returns false.
            string _kodkraju = kodkraju.ToUpper();

            if (_kodkraju == "PL") return true;
            if (_kodkraju.Trim() == "") return true;
            return false;
        }

        /// <summary>
        /// Czy kod kraju jest kodem kraju spoza UE
        /// </summary>
        /// <param name="kodkraju">Kod kraju w formacie 2 cyfrowym ISO</param>
        /// <returns>True jeżeli jest kodem spoza UE i false jeżeli nie</returns>
        public static bool IsKodKrajuNOUE(string kodkraju)
        {
            // True only for a code that is none of the 27 codes of IsKodKrajuUE, not PL and not
            // blank. 'NO' or 'US' gives true; 'de' gives false.
            string _kodkraju = kodkraju.ToUpper();
            bool isue = false;

            if (_kodkraju == "AT") isue = true;
            if (_kodkraju == "BE") isue = true;
            if (_kodkraju == "BG") isue = true;
            if (_kodkraju == "CY") isue = true;
            if (_kodkraju == "CZ") isue = true;
            if (_kodkraju == "DK") isue = true;
            if (_kodkraju == "EE") isue = true;
            if (_kodkraju == "FI") isue = true;
            if (_kodkraju == "FR") isue = true;
            if (_kodkraju == "DE") isue = true;
            if (_kodkraju == "EL") isue = true;
            if (_kodkraju == "HR") isue = true;
            if (_kodkraju == "HU") isue = true;
            if (_kodkraju == "IE") isue = true;
            if (_kodkraju == "IT") isue = true;
            if (_kodkraju == "LV") isue = true;
            if (_kodkraju == "LT") isue = true;
            if (_kodkraju == "LU") isue = true;
            if (_kodkraju == "MT") isue = true;
            if (_kodkraju == "NL") isue = true;
            if (_kodkraju == "PT") isue = true;
            if (_kodkraju == "RO") isue = true;
            if (_kodkraju == "SK") isue = true;
            if (_kodkraju == "SI") isue = true;
            if (_kodkraju == "ES") isue = true;
            if (_kodkraju == "SE") isue = true;
            if (_kodkraju == "XI") isue = true;
            if (_kodkraju == "PL") isue = true;
            if (_kodkraju.Trim() == "") isue = true;
            //UK	Zjednoczone Królestwo (Wielka Brytania i Irlandia Północna)
            //LI	Liechtenstein
            //NO	Norwegia
            //CH	Szwajcaria

            if (isue) return false; //zwykły
            return true;                 // te co nie mają prefiksu
        }

        /// <summary>
        /// Zwraca prefiks kraju z NIP
        /// </summary>
        /// <param name="nip">NIP</param>
        /// <returns></returns>
        public static string GetPrefiksFromNIP(string nip)
        {
            // Same scan as GetKodKrajuFromNIP, but no prefix gives null instead of 'PL', and the
            // letters keep their case: 'de123' gives 'de'.
            string _nip = nip.Trim();

            if (_nip == "") return null;
            if (_nip.Length >= 2)
            {
                if (!IsNumeric(_nip.Substring(0, 1)))
                {

                    string _kodkraju = "";
                    _kodkraju += _nip[0];
                    int i = 1;
                    do
                    {
                        if (i > _nip.Length - 1) break;
                        if (IsNumeric(_nip[i])) break;
                        _kodkraju += _nip[i];
                        i++;
                    } while (_kodkraju.Trim().Length < 2);
                    // The trimmed code is returned without any change of case.
                    return _kodkraju.Trim();
                }
                else
                {
                    return null;
                }
            }
            return null;

        }

        /// <summary>
        /// Jeżeli parametr jest null lub '' to zwracamy null , bez kodu kraju '-' i ' ' w przeciwnym wypadku string 
        /// bez prefiksu
        /// </summary>
        /// <param name="nip">wartość NIP</param>
        /// <returns></returns>
        public static string PrepareNIPRemovePrefix(string nip)
        {
            // Example: 'PL 123-456-78-90' has the prefix 'PL', which is removed; then dashes and
            // spaces go, giving '1234567890'. A value that ends up empty returns null.
            if (nip == null) return null;
            if (nip.ToString().Trim() == "") return null;
            string _nip = nip;
            string prefix = GetPrefiksFromNIP(nip);
            if (prefix != null && prefix.Length > 0) _nip = _nip.Replace(prefix, "");

            _nip = _nip.Replace("-", "");
            _nip = _nip.Replace(" ", "");
            _nip = _nip.Trim();
            if (_nip == "") _nip = null;
            return _nip;
        }

        /// <summary>
        /// Zwraca numer domu z adresu, np z ''Jasna 5/6'' zwraca ''5''
        /// </summary>
        /// <param name="adres">np. ''Jasna 5/6''</param>
        /// <returns>np. ''5''</returns>
        public static string GetNrDomuFromAdress(string adres)
        {
            // The first word is taken as the street. Later words that do not start with a digit
            // are added to it, and the first word that starts with a digit marks the house number.
            // The street text is removed and the rest is cut at the first backslash or slash.
            // 'Jasna 5/6' gives '5', 'Nowa Droga 12' gives '12', 'Jasna 5 m 6' gives '5 m 6'. A
            // single word, or an address with no word starting with a digit, gives null.
            if (adres == null) return null;
            if (adres.Trim() == "") return null;


            try
            {

                string _adres = adres.Trim();
                String[] words = _adres.Split(' ');
                string uliczka = "";
                if (words.Length > 0) uliczka = words[0];
                if (words.Length > 1)
                {
                    //1 slowo jest ulica nam wiec chodzi
                    for (int i = 1; i < words.Length; i++)
                    {
                        string _w = words[i].Trim();
                        if (_w.Length > 0)
                        {
                            if (IsNumeric(_w[0].ToString()))
                            {
                                // Replace removes the street text, and Trim drops the space left
                                // at the front.
                                _adres = _adres.Replace(uliczka, "");
                                _adres = _adres.Trim();

                                //1\6 -> 1
                                if (_adres.Contains("\\"))
                                {
                                    _adres = _adres.Split('\\')[0].Trim();
                                }
                                //1/6 -> 1
                                if (_adres.Contains("/"))
                                {
                                    _adres = _adres.Split('/')[0].Trim();
                                }

                                return _adres;
                            }
                            else
                            {
                                uliczka = uliczka + " " + words[i];
                            }
                        }
                    }

                }
                else
                {
                    return null;
                }
            }
            catch (Exception)
            {



            }
            return null;
        }

        /// <summary>
        /// Zwraca numer lokalu z adresu, np z ''Jasna 5/6'' zwraca ''6''
        /// </summary>
        /// <param name="adres">np. ''Jasna 5/6''</param>
        /// <returns>np. ''6''</returns>
        public static string GetNrLokaluFromAdress(string adres)
        {
            // Same scan as GetNrDomuFromAdress, but returns the part after the first backslash or
            // slash. 'Jasna 5/6' gives '6', while 'Jasna 5 m 6' and 'Jasna 5' give null because
            // neither separator is present.
            if (adres == null) return null;
            if (adres.Trim() == "") return null;



            try
            {

                string _adres = adres.Trim();
                String[] words = _adres.Split(' ');
                string uliczka = "";
                if (words.Length > 0) uliczka = words[0];
                if (words.Length > 1)
                {
                    //1 slowo jest ulica nam wiec chodzi
                    for (int i = 1; i < words.Length; i++)
                    {
                        string _w = words[i].Trim();
                        if (_w.Length > 0)
                        {
                            if (IsNumeric(_w[0].ToString()))
                            {
                                _adres = _adres.Replace(uliczka, "");
                                _adres = _adres.Trim();
                                //1 6 -> null

                                //1\6 -> 6
                                if (_adres.Contains("\\"))
                                {
                                    // Index 1 is the text after the first separator; any later
                                    // parts are dropped, so '5/6/7' gives '6'.
                                    _adres = _adres.Split('\\')[1].Trim();
                                    return _adres;
                                }
                                //1/6 -> 6
                                if (_adres.Contains("/"))
                                {
                                    _adres = _adres.Split('/')[1].Trim();
                                    return _adres;
                                }

                                return null;
                            }
                            else
                            {
                                uliczka = uliczka + " " + words[i];
                            }
                        }
                    }

                }
                else
                {
                    return null;
                }
            }
            catch (Exception)
            {

            }
            return null;
        }

        /// <summary>
        /// Zwraca ulicę z adresu, np z ''Jasna 5 m 6'' zwraca ''Jasna''
        /// </summary>
        /// <param name="adres">np. ''Jasna 5 m 6''</param>
        /// <returns>np. ''Jasna''</returns>
        public static string GetUlicaFromAdress(string adres)
        {
            // Returns the words before the first word that starts with a digit, joined by single
            // spaces: 'Jasna 5 m 6' gives 'Jasna', and 'Nowa Droga 12' gives 'Nowa Droga'. With no
            // such word, the whole address is returned with runs of spaces collapsed; a single
            // word comes back as it is.
            if (adres == null) return null;
            if (adres.Trim() == "") return null;

            string _adres = adres.Trim();
            String[] words = _adres.Split(' ');
            string uliczka = "";
            try
            {
                if (words.Length > 0) uliczka = words[0];
                if (words.Length > 1)
                {
                    //1 slowo jest ulica nam wiec chodzi
                    for (int i = 1; i < words.Length; i++)
                    {
                        string _w = words[i].Trim();
                        if (_w.Length > 0)
                        {
                            if (IsNumeric(_w[0].ToString()))
                            {
                                return uliczka;
                            }
                            else
                            {
                                uliczka = uliczka + " " + words[i];
                            }
                        }
                    }

                }
            }
            catch (Exception)
            {
                uliczka = adres;
            }
            if (uliczka.Trim() == "") return null;
            return uliczka;
        }

        /// <summary>
        /// Zwraca pierwszą linię adresu podmiotu (AdresL1)
        /// </summary>
        /// <param name="podmiot">Podmiot</param>
        /// <returns>Pierwsza linia adresu</returns>
        public static string GetAdresFromPodmiot(eFaktura_Podmiot podmiot)
        {

            // A null party gives an empty string; a party without AdresL1 gives null.
            if (podmiot == null) return "";

            return podmiot.AdresL1;
          

        }
        /// <summary>
        /// Dzieli drugą linię adresu podmiotu (AdresL2)
        /// na kod pocztowy i miasto. 
        /// </summary>
        /// <param name="podmiot">Podmiot</param>
        /// <returns>Tablica stringów pozycja 0 to kod pocztowy pozycja 1 to miasto </returns>
        public static string[] GetPostcodeAndCity(eFaktura_Podmiot podmiot)
        {
            // AdresL2 is split at its first space into the postcode and the city. "00-001
            // Warszawa" gives {"00-001", "Warszawa"}, and "43-300 Bielsko Biała" gives {"43-300",
            // "Bielsko Biała"}. A null AdresL2 or a single word gives {"", ""}.
            string[] postcodeandcity = new string[2] { "", "" };
            if (podmiot == null) return postcodeandcity;

            string l2 = podmiot.AdresL2;
            try
            {

                String[] splitted = l2.Split(new char[] { ' ' }, 2);
                if (splitted.Length >= 2)
                {
                    postcodeandcity[0] = splitted[0];
                    postcodeandcity[1] = splitted[1];
                }
            }
            catch (Exception)
            {

            }

            return postcodeandcity;

        }

        /// <summary>
        /// Zwraca nazwę podmiotu z obiektu 
        /// </summary>
        /// <param name="podmiot">Podmiot z ktorego mamy zwrocic nazwę</param>
        /// <returns>Nazwa podmiotu</returns>
        public static string GetNazwaFromPodmiot(eFaktura_Podmiot podmiot)
        {
            if (podmiot == null) return "";
            return podmiot.Nazwa;
        }

        /// <summary>
        /// Zwraca nazwę kraju podmiotu z obiektu 
        /// </summary>
        /// <param name="podmiot">Podmiot z ktorego mamy zwrocic nazwę kraju</param>
        /// <returns>Nazwa kraju</returns>
        public static string GetKrajFromPodmiot(eFaktura_Podmiot podmiot)
        {
            // The code is trimmed and lower-cased before the lookup, so ' DE ' gives 'Niemcy'. A
            // null party, a null or blank code, and 'pl' all give 'Polska'. A code not in the list
            // is returned upper-cased, so 'us' gives 'US'.
            if (podmiot == null) return "Polska";

            string _krajnazwa = "Polska";
            string kodkaraju = "PL";
            if (podmiot.KodKraju != null) kodkaraju = podmiot.KodKraju;

            kodkaraju = kodkaraju.Trim().ToLower();
            if (kodkaraju != "")
            {
                switch (kodkaraju)
                {
                    case "pl":
                        _krajnazwa = "Polska";
                        break;
                    case "at":
                        _krajnazwa = "Austria";
                        break;
                    case "be":
                        _krajnazwa = "Belgia";
                        break;
                    case "by":
                        _krajnazwa = "Białoruś";
                        break;
                    case "ba":
                        _krajnazwa = "Bośnia i Hercegowina";
                        break;
                    case "bg":
                        _krajnazwa = "Bułgaria";
                        break;
                    case "cn":
                        _krajnazwa = "Chiny";
                        break;
                    case "hr":
                        _krajnazwa = "Chorwacja";
                        break;
                    case "dk":
                        _krajnazwa = "Dania";
                        break;
                    case "fr":
                        _krajnazwa = "Francja";
                        break;
                    case "gr":
                        _krajnazwa = "Grecja";
                        break;
                    case "es":
                        _krajnazwa = "Hiszpania";
                        break;
                    case "jp":
                        _krajnazwa = "Japonia";
                        break;
                    case "de":
                        _krajnazwa = "Niemcy";
                        break;
                    case "ru":
                        _krajnazwa = "Rosja";
                        break;
                    case "sk":
                        _krajnazwa = "Słowacja";
                        break;
                    case "cz":
                        _krajnazwa = "Republika Czeska";
                        break;
                    case "it":
                        _krajnazwa = "Włochy";
                        break;
                    case "gb":
                        _krajnazwa = "Wielka Brytania";
                        break;
                    default:
                        _krajnazwa = kodkaraju.ToUpper();
                        break;
                }
            }
            else
            {
                _krajnazwa = "Polska";
            }
            return _krajnazwa;
        }

        /// <summary>
        /// Zwraca nazwę waluty e-faktury
        /// </summary>
        /// <param name="ef">Obiekt efaktura</param>
        /// <returns>Waluta</returns>
        public static string GetWalutaFromEfaktura(eFaktura ef)
        {
            // ef must not be null. The code is trimmed and lower-cased: ' eur ' gives 'Euro',
            // blank or 'pln' gives 'Złoty', and any other code comes back upper-cased, so 'chf'
            // gives 'CHF'.
            string kodwaluty = "";
            if (ef.KodWaluty != null) kodwaluty = ef.KodWaluty;

            kodwaluty = kodwaluty.Trim().ToLower();
            if (kodwaluty == "") return "Złoty";

            if (kodwaluty == "pln") return "Złoty";

            if (kodwaluty == "eur") return "Euro";

            if (kodwaluty == "gbp") return "Funt";

            if (kodwaluty == "usd") return "Dolar";

            return kodwaluty.ToUpper();
        }

        /// <summary>
        /// Zwraca opis formy płatności e-faktury
        /// </summary>
        /// <param name="ef">Obiekt efaktura</param>
        /// <returns>Forma płatności</returns>
        public static string GetFormaPlatnosciFromEfaktura(eFaktura ef)
        {
            // PlatnoscInna equal to 1 wins over FormaPlatnosci and returns OpisPlatnosci, or
            // 'Gotówka' when that is null. Otherwise codes 1 to 7 map to names. No payment object,
            // an unset code, or a code outside 1 to 7 gives 'Gotówka'. ef must not be null.
            if (ef.Platnosc != null)
            {
                if (ef.Platnosc.PlatnoscInna != Int32.MinValue && ef.Platnosc.PlatnoscInna == 1)
                {
                    if (ef.Platnosc.OpisPlatnosci != null)
                    {
                        return ef.Platnosc.OpisPlatnosci;
                    }
                    else
                    {
                        return "Gotówka";
                    }
                }

                if (ef.Platnosc.FormaPlatnosci != Int32.MinValue)
                {
                    if (ef.Platnosc.FormaPlatnosci == 1) return "Gotówka";
                    if (ef.Platnosc.FormaPlatnosci == 2) return "Karta";
                    if (ef.Platnosc.FormaPlatnosci == 3) return "Bon";
                    if (ef.Platnosc.FormaPlatnosci == 4) return "Czek";
                    if (ef.Platnosc.FormaPlatnosci == 5) return "Kredyt";
                    if (ef.Platnosc.FormaPlatnosci == 6) return "Przelew";
                    if (ef.Platnosc.FormaPlatnosci == 7) return "Mobilna";
                }
            }
            return "Gotówka";
        }













        /// <summary>
        /// Czy obiekt DateTime jest nullem (1900-01-01))
        /// </summary>
        /// <param name="dt">Obiekt DateTime</param>
        /// <returns>True jeżeli obiekt jest nullem</returns>
        public static bool IsDateNull(DateTime dt)
        {
            // Only the date part is compared, so any time of day on the sentinel date counts as
            // unset, matching the tests in the builders.
            if (dt.Date == new DateTime(1900, 1, 1).Date)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Parses with NumberStyles.Any and invariant number formatting. Besides plain digits it
        /// accepts signs, surrounding whitespace, ',' thousands separators, parentheses and
        /// exponents, so '1,000' and '(5)' both count as numeric. The NIP and address helpers call
        /// it on single characters, where a digit gives true and a letter or a space gives false.
        /// </summary>
        public static bool IsNumeric(object Expression)
        {
            //Declarations
            double d;
            //Logic
            bool isNum = Double.TryParse
            (Convert.ToString
            (Expression),
            System.Globalization.NumberStyles.Any
            , System.Globalization.NumberFormatInfo.InvariantInfo
            , out d
            );
            return isNum;
        }

        /// <summary>
        /// Czysci xml ze znacznikow tns
        /// </summary>
        /// <param name="xmlstring">xml</param>
        /// <returns>wyczyszczony z tns xml</returns>
        public static String RemoveTnsXml(String xmlstring)
        {
            // Plain text replacements on the serialized XML. The first one needs the exact
            // attribute text xmlns:tns followed by the tns URI in double quotes, as XmlWriter
            // writes it, and turns it into a default namespace declaration for the same URI. The
            // other two drop the prefix from start and end tags, which keeps every element in that
            // namespace. Text that went through prepareString cannot contain '<tns:' because '<'
            // was removed.
            string ret = xmlstring;
            ret = ret.Replace("xmlns:tns=\"http://crd.gov.pl/wzor/2023/06/29/12648/\"", "xmlns=\"http://crd.gov.pl/wzor/2023/06/29/12648/\"");
            ret = ret.Replace("<tns:", "<");
            ret = ret.Replace("</tns:", "</");

            return ret;
        }

        /// <summary>
        /// Konwersja obiektu do decimal bezpiecznie (metoda statyczna z konwesją . na , )
        /// </summary>
        /// <param name="value">obiekt do konwersji</param>
        /// <returns>obiekt zwrócony jako decimal</returns>
        public static decimal ToDecimalSafe(object value)
        {
            // Tries three parses in turn: the text as it is in the current culture, then with
            // every '.' changed to ',', then with every ',' changed to '.'. If all three fail it
            // throws a plain System.Exception without the cause, and value must not be null.
            // Example under a culture with a comma decimal separator: '12.5' fails first and
            // parses as 12.5 at the second attempt.
            decimal d = 0;
            String s = value.ToString();
            bool exc = false;

            try
            {
                d = Convert.ToDecimal(s);
            }
            catch (Exception ex)
            {
                exc = true;
            }
            if (exc)
            {
                exc = false;
                try
                {
                    d = Convert.ToDecimal(s.Replace('.', ','));
                }
                catch (Exception ex)
                {
                    exc = true;
                }
                if (exc)
                {
                    try
                    {
                        d = Convert.ToDecimal(s.Replace(',', '.'));
                    }
                    catch (Exception ex)
                    {

                        throw new System.Exception();
                    }

                }
            }
            return d;
        }

        /// <summary>
        /// Same three-step parse as ToDecimalSafe, producing a double; prepareNumber and
        /// prepareNumberNoRound use it.
        /// </summary>
        public static double ToDoubleSafe(object value)
        {
            double d = 0;
            String s = value.ToString();
            bool exc = false;
            try
            {
                d = Convert.ToDouble(s);
            }
            catch (Exception ex)
            {
                exc = true;
            }
            if (exc)
            {
                exc = false;
                try
                {
                    d = Convert.ToDouble(s.Replace('.', ','));
                }
                catch (Exception ex)
                {
                    exc = true;
                }
                if (exc)
                {
                    try
                    {
                        d = Convert.ToDouble(s.Replace(',', '.'));
                    }
                    catch (Exception ex)
                    {

                        throw new System.Exception();
                    }

                }
            }
            return d;
        }

        /// <summary>
        /// Formats the date part with zero padding, as four digits of year, two of month and two of
        /// day, joined by dashes; year 987 becomes '0987' and month 3 becomes '03'. A value
        /// Convert.ToDateTime cannot handle gives an empty string.
        /// </summary>
        private static string prepareDate(object o)
        {
            String o1 = "";
            try
            {
                o1 = o1 + Convert.ToDateTime(o).Year.ToString("0000") + "-" +
                Convert.ToDateTime(o).Month.ToString("00") + "-" +
                Convert.ToDateTime(o).Day.ToString("00");
            }
            catch (Exception ex)
            {
            }
            return o1;

        }

        /// <summary>
        /// Prawidłowy format dla dat i czasu w EFaktura DateTime
        /// </summary>
        /// <param name="o">obiekt do konwersji</param>
        /// <returns>obiekt zwrócony jako DateTime w formacie poprawnym dla EFaktura</returns>
        public static string PrepareDateTime(object o)
        {
            // The time is converted to UTC (a time of unspecified kind counts as local) and
            // written followed by Z. Fractions of a second are dropped.
            String o1 = "";
            try
            {
                o = Convert.ToDateTime(o).ToUniversalTime();
                o1 = o1 + Convert.ToDateTime(o).Year.ToString("0000") + "-" +
                Convert.ToDateTime(o).Month.ToString("00") + "-" +
                Convert.ToDateTime(o).Day.ToString("00") +
                "T" +
                Convert.ToDateTime(o).Hour.ToString("00") + ":" +
                Convert.ToDateTime(o).Minute.ToString("00") + ":" +
                Convert.ToDateTime(o).Second.ToString("00") + "Z";

            }
            catch (Exception ex)
            {
            }
            return o1;

        }

        /// <summary>
        /// nip must not be null, and callers check that. Dashes and spaces are removed, and an
        /// empty result becomes BRAK, so the element always has text.
        /// </summary>
        private static string prepareNIP(string nip)
        {
            string _nip = nip;
            _nip = _nip.Replace("-", "");
            _nip = _nip.Replace(" ", "");
            _nip = _nip.Trim();
            if (_nip == "")
            {
                _nip = "BRAK";
            }
            return _nip;
        }

        private static string prepareNoEmptyString(string s)
        {
            if (s == null) {
                return "BRAK";
            }

            string _s = s;

            _s = _s.Replace("&", "");
            _s = _s.Replace("<", "");
            _s = _s.Replace(">", "");

            if (_s.Trim() == "")
            {
                _s = "BRAK";
            }

            return _s;
        }

        /// <summary>
        /// Removes &amp;, &lt; and &gt;. Every caller assigns the result to InnerXml, which parses
        /// markup, so without this step text containing those characters would be read as markup or
        /// fail to parse. 'A &amp; B' becomes 'A  B'. Quotes and apostrophes stay because they are
        /// valid in element text. s must not be null, and every caller checks first.
        /// </summary>
        private static string prepareString(string s)
        {

            string _s = s;

            _s = _s.Replace("&", "");
            _s = _s.Replace("<", "");
            _s = _s.Replace(">", "");


            return _s;
        }

        private static decimal prepareDecimal(object o)
        {

            if (o == null) { return 0; }

            decimal the_number = 0;

            try
            {
                the_number = ToDecimalSafe(o);
            }
            catch (Exception ex)
            {
                the_number = 0;
            }
            return the_number;
        }

        private static string prepareNumber(object o)
        {
            string outo = "";
            double the_number = 0d;
            {
                try
                {
                    the_number = ToDoubleSafe(o);
                }
                catch (Exception ex)
                {
                    the_number = 0d;
                }
                the_number = CurrencyRound.Round(the_number, 2);

                outo = the_number.ToString().Replace(',', '.');
            }
            return outo;
        }

        /// <summary>
        /// Same as prepareNumber without rounding, for quantities, unit prices and exchange rates;
        /// 1.234567 comes out as '1.234567'.
        /// </summary>
        private static string prepareNumberNoRound(object o)
        {
            string outo = "";
            double the_number = 0d;
            {
                try
                {
                    the_number = ToDoubleSafe(o);
                }
                catch (Exception ex)
                {
                    the_number = 0d;
                }

                outo = the_number.ToString().Replace(',', '.');
            }
            return outo;
        }

        private static string prepareBool(object o)
        {
            String outo = "false";
            {
                if (Convert.ToBoolean(o) == true)
                {
                    outo = "true";
                }
                else
                {
                    outo = "false";
                }
            }
            return outo;
        }

        /// <summary>
        /// Format F0 gives the integer digits, with a leading minus for negatives, so -5 becomes
        /// '-5'.
        /// </summary>
        private static string prepareInt(object o)
        {
            int id = 0;
            id = Convert.ToInt32(o);
            return id.ToString("F0");
        }
        #endregion


        #region Private Methods

        /// <summary>
        /// Copies one element of n into the eFaktura property of the same name, for the P_ elements
        /// of Fa and Adnotacje. The text is read first, tns-prefixed and then bare, only to confirm
        /// the element exists; the typed setter reads it again. Any failure is swallowed, including
        /// a name with no matching property, where GetProperty returns null and PropertyType
        /// throws, so unknown P_ elements are skipped.
        /// </summary>
        private void setPropertyValue(eFaktura fa, XmlNode n, string field)
        {
            try
            {
                String s;
                try
                {
                    s = n["tns:" + field].InnerText;
                }
                catch (Exception)
                {
                    s = n[field].InnerText;
                }

                Type t = typeof(eFaktura);
                PropertyInfo p = t.GetProperty(field);

                // Only string, int, decimal and DateTime properties are set; properties of other
                // types keep their value.
                Type type = p.PropertyType;
                if (type == typeof(string))
                {
                    setPropertyStringValue(fa, n, field);
                }
                else if (type == typeof(Int32))
                {
                    setPropertyIntValue(fa, n, field);
                }
                else if (type == typeof(decimal))
                {
                    setPropertyDecimalValue(fa, n, field);
                }
                else if (type == typeof(DateTime))
                {
                    setPropertyDateValue(fa, n, field);
                }

            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Sets a decimal property from the element text. Empty or unparsable text gives 0, not
        /// decimal.MinValue as getNDecimalValue would, so such an element loads as zero and is
        /// written back as 0 on save.
        /// </summary>
        private void setPropertyDecimalValue(eFaktura fa, XmlNode n, string field)
        {
            try
            {
                object o = "";
                try
                {
                    // The tns-prefixed name matches prefixed files; the bare name in the catch
                    // matches unprefixed ones, such as those SaveToFile writes.
                    o = n["tns:" + field].InnerText;
                }
                catch (Exception)
                {
                    o = n[field].InnerText;
                }
                Type t = typeof(eFaktura);
                PropertyInfo p = t.GetProperty(field);

                if (o == null)
                {
                    p.SetValue(fa, 0M, null);
                }
                else if (o.ToString().Trim() == "")
                {
                    p.SetValue(fa, 0M, null);
                }
                else
                {
                    decimal v = 0;
                    try
                    {
                        v = ToDecimalSafe(o);
                    }
                    catch (Exception ex)
                    {
                        v = 0;
                    }

                    p.SetValue(fa, v, null);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Int counterpart of setPropertyDecimalValue: empty or non-numeric text gives 0, which is
        /// then written on save.
        /// </summary>
        private void setPropertyIntValue(eFaktura fa, XmlNode n, string field)
        {
            try
            {
                object o = "";
                try
                {
                    o = n["tns:" + field].InnerText;
                }
                catch (Exception)
                {
                    o = n[field].InnerText;
                }
                Type t = typeof(eFaktura);
                PropertyInfo p = t.GetProperty(field);

                if (o == null)
                {
                    p.SetValue(fa, 0, null);
                }
                else if (o.ToString().Trim() == "")
                {
                    p.SetValue(fa, 0, null);
                }
                else
                {
                    int v = 0;
                    try
                    {
                        v = Convert.ToInt32(o);
                    }
                    catch (Exception ex)
                    {
                        v = 0;
                    }

                    p.SetValue(fa, v, null);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// String counterpart: the text is stored as it is. An empty element gives an empty string,
        /// which the builders still write, since only null is omitted.
        /// </summary>
        private void setPropertyStringValue(eFaktura fa, XmlNode n, string field)
        {
            try
            {
                object o = "";
                try
                {
                    o = n["tns:" + field].InnerText;
                }
                catch (Exception)
                {
                    o = n[field].InnerText;
                }
                Type t = typeof(eFaktura);
                PropertyInfo p = t.GetProperty(field);

                if (o == null)
                {
                    p.SetValue(fa, "", null);
                }
                else if (o.ToString().Trim() == "")
                {
                    p.SetValue(fa, "", null);
                }
                else
                {

                    p.SetValue(fa, o.ToString(), null);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Date counterpart: empty or unparsable text gives the sentinel date, so the element is
        /// left out on save. Convert.ToDateTime parses with the current culture.
        /// </summary>
        private void setPropertyDateValue(eFaktura fa, XmlNode n, string field)
        {
            try
            {
                object o = "";
                try
                {
                    o = n["tns:" + field].InnerText;
                }
                catch (Exception)
                {
                    o = n[field].InnerText;
                }
                Type t = typeof(eFaktura);
                PropertyInfo p = t.GetProperty(field);

                if (o == null)
                {
                    p.SetValue(fa, new DateTime(1900, 1, 1).Date, null);
                }
                else if (o.ToString().Trim() == "")
                {
                    p.SetValue(fa, new DateTime(1900, 1, 1).Date, null);
                }
                else
                {
                    DateTime v = new DateTime(1900, 1, 1).Date;
                    try
                    {
                        v = Convert.ToDateTime(o);
                    }
                    catch (Exception ex)
                    {
                        v = new DateTime(1900, 1, 1).Date;
                    }

                    p.SetValue(fa, v, null);
                }
            }
            catch (Exception)
            {
            }
        }




        #endregion
        #endregion



    }


}
