using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Xsl;

namespace eFaktury
{
    /// <summary>
    /// Holds the data of one party. Rodzaj chooses the kind of party and, with it, which identifier
    /// fields are used.
    /// </summary>
    public class eFaktura_Podmiot
    {
        /// <summary>
        /// A new party defaults to PLNIP, not to SPRZEDAWCA, which is the enum's zero value.
        /// </summary>
        eFaktura_Podmiot_Rodzaj rodzaj = eFaktura_Podmiot_Rodzaj.PLNIP;
        private string prefiksPodatnika;
        private string nIP;
        private string email; //string (0, 256) ; opcjonalny
        private string telefon; //string (0, 16) ; opcjonalny
        private string kodUE; //wypełniana w zależności od kraju
        private string nrVatUE; //string (1, 30) ; podmiot unijny
        private string kodKraju; //enum, ISO 3166-1 ; kontrahent z zagranicy
        private string nrID; //podmiot unijny, kraj inny niż Polska
        private string brakID; //string (1, 1)  Wartość właściwa: ‘1’ ; podmiot unijny, kraj inny niż Polska
        private string rola;//N
        private string nazwa;//string (1, 512) ; obowiązkowy
        private string adresL1;//string (1, 512) ; obowiązkowy
        private string adresL2;//  opcjonalny
        private string gLN;//  opcjonalny
        //identyfikator nabywcy (element KodKlienta) oraz Idfk (element Kod identyfikatora klienta)
        private string iDNabywcy;

        public eFaktura_Podmiot_Rodzaj Rodzaj { get { return rodzaj; } set { rodzaj = value; } }
        public string PrefiksPodatnika { get { return prefiksPodatnika; } set { prefiksPodatnika = value; } }
        public string NIP { get { return nIP; } set { nIP = value; } }
        public string Email { get { return email; } set { email = value; } }
        public string Telefon { get { return telefon; } set { telefon = value; } }
        public string KodUE { get { return kodUE; } set { kodUE = value; } }
        public string NrVatUE { get { return nrVatUE; } set { nrVatUE = value; } }
        public string KodKraju { get { return kodKraju; } set { kodKraju = value; } }
        public string NrID { get { return nrID; } set { nrID = value; } }
        public string BrakID { get { return brakID; } set { brakID = value; } }
        public string Rola { get { return rola; } set { rola = value; } }
        public string Nazwa { get { return nazwa; } set { nazwa = value; } }
        public string AdresL1 { get { return adresL1; } set { adresL1 = value; } }
        public string AdresL2 { get { return adresL2; } set { adresL2 = value; } }
        public string GLN { get { return gLN; } set { gLN = value; } }
        public string IDNabywcy { get { return iDNabywcy; } set { iDNabywcy = value; } }
    }

    #region Pozycje faktury
    /// <summary>
    /// Optional amounts start at decimal.MinValue and optional dates start at 1900-01-01. These
    /// values mark a field that was never set, which is not the same as a real 0 or a real date.
    /// </summary>
    public class eFaktura_FaWiersz
    {
        /// <summary>
        /// Every new line starts with number 1, so lines keep the same number unless the caller
        /// numbers them.
        /// </summary>
        private int nrWierszaFa = 1;
        private string uU_ID;//string[36] ; opcjonalny
        private DateTime p_6A = new DateTime(1900, 1, 1);//date ; opcjonalny
        private string p_7;//string (1, 512) ; max - 512char
        //kod GTIN, kod CN, kod PKWiU, kod PKOB
        private string gTIN;//identyfikator towaru
        private string pKWiU;//klasyfikacja towaru
        private string cN;//klasyfikacja towaru – kraje UE
        private string pKOB;//klasyfikacja towaru – kraje UE – usługa ; pole opcjonalne, wymagane dla poz. 26, 61, 237, 280
        private string dodatkoweInfo;//Dodatkowych atrybutów maksymalnie 8000 znaków (kolejne atrybuty mogą być rozdzielone znakiem nowej linii: &#13;&#10;)
        /// <summary>
        /// A new line defaults to unit "szt." and quantity 1, so a line without these set still
        /// carries them.
        /// </summary>
        private string p_8A = "szt."; //domyślnie: „szt.”, string (0, 8), obowiązkowy
        private decimal p_8B = 1; ///decimal (1, 22) ; opcjonalny
        private decimal p_9A = decimal.MinValue; //decimal (1, 22) ; opcjonalny
        private decimal p_9B = decimal.MinValue; //decimal (1, 22) ; opcjonalny
        private decimal p_10 = decimal.MinValue; //decimal (1, 22) ; opcjonalny
        //wymagany, wymagane, jeżeli P_6A nie występuje, zawiera pełną wartość sprzedaży netto (bez
        //podatku). Pole przeznaczone jednocześnie do wypełnienia informacji
        //o wartości sprzedaży netto w fakturach korygujących (obejmujących zwiększenie i/lub zmniejszenie wartości sprzedaży)
        private decimal p_11 = decimal.MinValue;
        private decimal p_11A = decimal.MinValue;
        //Dla pozycji faktury wypełniona kwota akcyzy wewnątrz pozycji nie może być ujemna.
        private string p_12;//stawka VAT
        private string p_12_XII; //ProceduraMarzy paragon 11.12.2015
        private string p_12_Procedura; //ProceduraMarzy w serwisie CRD, dodatkowe znacznik VAT_MAR/29-11-2023 zast. od 1.10.2024 RDC o znacznik GTU_MAR
        private decimal kwotaAkcyzy = decimal.MinValue; //decimal (1, 22) ; opcjonalny
        private string gTU; //Dodatkowy opis o dostawie/świadczeniu. Może zawierać od 0 do 10 atrybutów  
        private string procedura; //Dodatkowy opis o procedurach. Może zawierać od 0 do 3 atrybutów  
        private decimal kursWaluty = decimal.MinValue;//decimal(22,6) ; opcjonalny
        private string stanPrzed; //JPK_FA ST.5  0. 1	

        public int NrWierszaFa
        {
            get
            {
                return nrWierszaFa;
            }

            set
            {
                nrWierszaFa = value;
            }
        }

        public string UU_ID
        {
            get
            {
                return uU_ID;
            }

            set
            {
                uU_ID = value;
            }
        }

        public DateTime P_6A
        {
            get
            {
                return p_6A;
            }

            set
            {
                p_6A = value;
            }
        }

        public string P_7
        {
            get
            {
                return p_7;
            }

            set
            {
                p_7 = value;
            }
        }

        public string GTIN
        {
            get
            {
                return gTIN;
            }

            set
            {
                gTIN = value;
            }
        }

        public string PKWiU
        {
            get
            {
                return pKWiU;
            }

            set
            {
                pKWiU = value;
            }
        }

        public string CN
        {
            get
            {
                return cN;
            }

            set
            {
                cN = value;
            }
        }

        public string PKOB
        {
            get
            {
                return pKOB;
            }

            set
            {
                pKOB = value;
            }
        }

        public string DodatkoweInfo
        {
            get
            {
                return dodatkoweInfo;
            }

            set
            {
                dodatkoweInfo = value;
            }
        }

        public string P_8A
        {
            get
            {
                return p_8A;
            }

            set
            {
                p_8A = value;
            }
        }

        public decimal P_8B
        {
            get
            {
                return p_8B;
            }

            set
            {
                p_8B = value;
            }
        }

        public decimal P_9A
        {
            get
            {
                return p_9A;
            }

            set
            {
                p_9A = value;
            }
        }

        public decimal P_9B
        {
            get
            {
                return p_9B;
            }

            set
            {
                p_9B = value;
            }
        }

        public decimal P_10
        {
            get
            {
                return p_10;
            }

            set
            {
                p_10 = value;
            }
        }

        public decimal P_11
        {
            get
            {
                return p_11;
            }

            set
            {
                p_11 = value;
            }
        }

        public decimal P_11A
        {
            get
            {
                return p_11A;
            }

            set
            {
                p_11A = value;
            }
        }

        public string P_12
        {
            get
            {
                return p_12;
            }

            set
            {
                p_12 = value;
            }
        }

        public string P_12_XII
        {
            get
            {
                return p_12_XII;
            }

            set
            {
                p_12_XII = value;
            }
        }

        /// <summary>
        /// Dodanko oznaczenie dla produktów o ściśle określonych procedurach sprzedaży opisany 
        /// w xsd_2025_06_25_fa3 BFA006 - robil to napisałem file na stronie crd: https://crd.gov.pl/xml/schematy/dziedzinowe/mf/2024/05/24/eD/DefinicjeTypy/ 
        /// bedzie to konieczne gdyż powia sie severitu error w wynikach walidacji np.
        /// Reguła BR-CO-25:Nie znaleziono pasujących wartości w pliku BR-CO-25-rules.sch dla reguły!Element ProceduraMarzyWybrana na pozycji faktury powinien zawierać dokładnie jedną wartość!
        /// </summary>
        public string P_12_Procedura
        {
            get
            {
                return p_12_Procedura;
            }

            set
            {
                p_12_Procedura = value;
            }
        }

        public decimal KwotaAkcyzy
        {
            get
            {
                return kwotaAkcyzy;
            }

            set
            {
                kwotaAkcyzy = value;
            }
        }

        public string GTU
        {
            get
            {
                return gTU;
            }

            set
            {
                gTU = value;
            }
        }

        public string Procedura
        {
            get
            {
                return procedura;
            }

            set
            {
                procedura = value;
            }
        }

        public decimal KursWaluty
        {
            get
            {
                return kursWaluty;
            }

            set
            {
                kursWaluty = value;
            }
        }

        public string StanPrzed
        {
            get
            {
                return stanPrzed;
            }

            set
            {
                stanPrzed = value;
            }
        }
    }

    /// <summary>
    /// Optional integer flags start at int.MinValue, which marks them as unset rather than 0.
    /// </summary>
    public class eFaktura_Platnosc
    {
        private int zaplacono = int.MinValue;//int (1) ; opcjonalny
        private DateTime dataZaplaty = new DateTime(1900, 1, 1);//date ; opcjonalny
        private int znacznikZaplatyCzesciowej = int.MinValue; //opcjonalny
        /// <summary>
        /// The lists are created here and exposed through getters only. They are never null and
        /// cannot be replaced, so callers add items to them directly.
        /// </summary>
        private List<eFaktura_PlatnoscCzesciowa> zaplataCzesciowe = new List<eFaktura_PlatnoscCzesciowa>(); //opcjonalny
        private List<eFaktura_TerminPlatnosci> terminyPlatnosci = new List<eFaktura_TerminPlatnosci>(); //opcjonalny
        private int formaPlatnosci = int.MinValue; //opcjonalny
        private int platnoscInna = int.MinValue; //opcjonalny, wymagany, jeżeli P_19 równe 1
        private string opisPlatnosci; //string (1, 256) ; opcjonalny
        private string rachunekBankowy;

        public int Zaplacono
        {
            get
            {
                return zaplacono;
            }

            set
            {
                zaplacono = value;
            }
        }

        public DateTime DataZaplaty
        {
            get
            {
                return dataZaplaty;
            }

            set
            {
                dataZaplaty = value;
            }
        }

        public int ZnacznikZaplatyCzesciowej
        {
            get
            {
                return znacznikZaplatyCzesciowej;
            }

            set
            {
                znacznikZaplatyCzesciowej = value;
            }
        }

        public List<eFaktura_PlatnoscCzesciowa> ZaplatyCzesciowe
        {
            get
            {
                return zaplataCzesciowe;
            }
        }

        public List<eFaktura_TerminPlatnosci> TerminyPlatnosci
        {
            get
            {
                return terminyPlatnosci;
            }
        }

        public int FormaPlatnosci
        {
            get
            {
                return formaPlatnosci;
            }

            set
            {
                formaPlatnosci = value;
            }
        }

        public int PlatnoscInna
        {
            get
            {
                return platnoscInna;
            }

            set
            {
                platnoscInna = value;
            }
        }

        public string OpisPlatnosci
        {
            get
            {
                return opisPlatnosci;
            }

            set
            {
                opisPlatnosci = value;
            }
        }

        public string RachunekBankowy
        {
            get
            {
                return rachunekBankowy;
            }

            set
            {
                rachunekBankowy = value;
            }
        }
    }

    /// <summary>
    /// One payment due date. An unset date stays 1900-01-01.
    /// </summary>
    public class eFaktura_TerminPlatnosci
    {
        private DateTime termin = new DateTime(1900, 1, 1);//Termin płatności obsługuje (sęp. +4)

        public DateTime Termin
        {
            get
            {
                return termin;
            }

            set
            {
                termin = value;
            }
        }
    }

    public class eFaktura_PlatnoscCzesciowa
    {
        //Kwota//string (decimal, 20, 2); opcjonalny ;wymagany jeżeli ZnacznikPlatnosciCzesciowej == 1
        private decimal kwotaZaplatyCzesciowej;
        private DateTime dataZaplatyCzesciowej;//Data//date ; wymagany jeżeli ZnacznikPlatnosciCzesciowej == 1
        public decimal KwotaZaplatyCzesciowej
        {
            get
            {
                return kwotaZaplatyCzesciowej;
            }

            set
            {
                kwotaZaplatyCzesciowej = value;
            }
        }

        public DateTime DataZaplatyCzesciowej
        {
            get
            {
                return dataZaplatyCzesciowej;
            }

            set
            {
                dataZaplatyCzesciowej = value;
            }
        }

        /// <summary>
        /// The amount and date get the unset markers decimal.MinValue and 1900-01-01 here in the
        /// constructor, not in the field declarations.
        /// </summary>
        public eFaktura_PlatnoscCzesciowa()
        {
            kwotaZaplatyCzesciowej = decimal.MinValue;
            dataZaplatyCzesciowej = new DateTime(1900, 1, 1);
        }

    }

    /// <summary>
    /// Date and number of one contract under the transaction terms. An unset date stays 1900-01-01.
    /// </summary>
    public class eFaktura_WT_Umowa
    {
        private DateTime dataUmowy = new DateTime(1900, 1, 1);//Data; date ; opcjonalny
        private string nrUmowy;//NumerUmowy ; string (0, 256) ; opcjonalny

        public DateTime DataUmowy
        {
            get
            {
                return dataUmowy;
            }

            set
            {
                dataUmowy = value;
            }
        }

        public string NrUmowy
        {
            get
            {
                return nrUmowy;
            }

            set
            {
                nrUmowy = value;
            }
        }
    }

    /// <summary>
    /// Date and number of one order under the transaction terms. An unset date stays 1900-01-01.
    /// </summary>
    public class eFaktura_WT_Zamowienie
    {
        private DateTime dataZamowienia = new DateTime(1900, 1, 1);//Data; date ; opcjonalny
        private string nrZamowienia;//NumerZamowienia ; string /// (0, 256) ; opcjonalny

        public DateTime DataZamowienia
        {
            get
            {
                return dataZamowienia;
            }

            set
            {
                dataZamowienia = value;
            }
        }

        public string NrZamowienia
        {
            get
            {
                return nrZamowienia;
            }

            set
            {
                nrZamowienia = value;
            }
        }
    }

    public class eFaktura_Zamowienie
    {
        /// <summary>
        /// This value has no initializer and starts at 0, unlike the decimal.MinValue marker used
        /// elsewhere. A 0 here cannot be told apart from an unset value.
        /// </summary>
        private decimal wartoscZamowienia; //WartoscZamowienia ; decimal (1, 29) ; obowiazkowy, gdy WarunkiTransakcji/Zamowienia
        /// <summary>
        /// The list is created here and exposed through a getter only, so it is never null and
        /// callers add rows to it.
        /// </summary>
        private List<eFaktura_ZamowienieWiersz> zamowienieWiersze = new List<eFaktura_ZamowienieWiersz>();//opcjonalny

        public decimal WartoscZamowienia
        {
            get
            {
                return wartoscZamowienia;
            }

            set
            {
                wartoscZamowienia = value;
            }
        }

        public List<eFaktura_ZamowienieWiersz> ZamowienieWiersze
        {
            get
            {
                return zamowienieWiersze;
            }
        }
    }

    public class eFaktura_ZamowienieWiersz
    {
        /// <summary>
        /// Every new order row starts with number 1, so the caller has to number the rows.
        /// </summary>
        private int nrWierszaZam = 1;//int[] ; obowiązkowy
        private string uU_IDZ;//string[36] ; opcjonalny
        private string p_7Z;//string (1, 512) ; max - 512char
        private string gTINZ;//GTIN ; string (0, 255) ; opcjonalny
        private string pKWiUZ;//PKWiU ; string (0, 255) ; opcjonalny
        private string cNZ;//CN ; string (0, 255) ; opcjonalny
        private string pKOBZ;//PKOB ; string (0, 255) ; opcjonalny
        private string dodatkoweInfoZ;//atrybut ; maxOccurs ; opcjonalny
        /// <summary>
        /// A new order row defaults to unit "szt." and quantity 1, the same as an invoice line.
        /// </summary>
        private string p_8AZ = "szt.";//P_8A ; domyślnie: „szt.”, string (0, 8), opcjonalny
        private decimal p_8BZ = 1;//P_8B ; decimal (1, 22) ; opcjonalny
        private decimal p_9AZ = decimal.MinValue;//P_9A ; decimal (1, 22) ; opcjonalny
        private decimal p_9BZ = decimal.MinValue;//P_9B ; decimal (1, 22) ; opcjonalny
        /// <summary>
        /// Both of these start at 0 rather than decimal.MinValue, so an unset value reads as 0.
        /// </summary>
        private decimal p_11NettoZ;//P_11Netto ; decimal (1, 22) ; opcjonalny
        private decimal p_11VatZ;//P_11Vat ; decimal (1, 22) ; opcjonalny

        private string p_12Z;//P_12
        private string p_12Z_XII;//P_12_XII
        private string p_12Z_Procedura;//PProcedura marzy w serwisie CRD
        private string gTUZ;//GTU ; string (0, 5) ; opcjonalny
        private string proceduraZ;//Procedura ; string (0, 3) ; opcjonalny
        private decimal kursWalutyZ = decimal.MinValue;//KursWaluty ; decimal (22, 6) ; opcjonalny
        private string stanPrzedZ;//StanPrzed ; bool (0, 1) ; wytyczne stęp. +1

        public int NrWierszaZam
        {
            get
            {
                return nrWierszaZam;
            }

            set
            {
                nrWierszaZam = value;
            }
        }

        public string UU_IDZ
        {
            get
            {
                return uU_IDZ;
            }

            set
            {
                uU_IDZ = value;
            }
        }

        public string P_7Z
        {
            get
            {
                return p_7Z;
            }

            set
            {
                p_7Z = value;
            }
        }

        public string GTINZ
        {
            get
            {
                return gTINZ;
            }

            set
            {
                gTINZ = value;
            }
        }

        public string PKWiUZ
        {
            get
            {
                return pKWiUZ;
            }

            set
            {
                pKWiUZ = value;
            }
        }

        public string CNZ
        {
            get
            {
                return cNZ;
            }

            set
            {
                cNZ = value;
            }
        }

        public string PKOBZ
        {
            get
            {
                return pKOBZ;
            }

            set
            {
                pKOBZ = value;
            }
        }

        public string DodatkoweInfoZ
        {
            get
            {
                return dodatkoweInfoZ;
            }

            set
            {
                dodatkoweInfoZ = value;
            }
        }

        public string P_8AZ
        {
            get
            {
                return p_8AZ;
            }

            set
            {
                p_8AZ = value;
            }
        }

        public decimal P_8BZ
        {
            get
            {
                return p_8BZ;
            }

            set
            {
                p_8BZ = value;
            }
        }

        public decimal P_9AZ
        {
            get
            {
                return p_9AZ;
            }

            set
            {
                p_9AZ = value;
            }
        }

        public decimal P_9BZ
        {
            get
            {
                return p_9BZ;
            }

            set
            {
                p_9BZ = value;
            }
        }

        public decimal P_11NettoZ
        {
            get
            {
                return p_11NettoZ;
            }

            set
            {
                p_11NettoZ = value;
            }
        }

        public decimal P_11VatZ
        {
            get
            {
                return p_11VatZ;
            }

            set
            {
                p_11VatZ = value;
            }
        }

        public string P_12Z
        {
            get
            {
                return p_12Z;
            }

            set
            {
                p_12Z = value;
            }
        }

        public string P_12Z_XII
        {
            get
            {
                return p_12Z_XII;
            }

            set
            {
                p_12Z_XII = value;
            }
        }

        /// <summary>
        /// Dodanko oznaczenie dla produktów o ściśle określonych procedurach sprzedaży opisany 
        /// w xsd_2025_06_25_fa3 BFA006 - robil to napisałem file na stronie crd: https://crd.gov.pl/xml/schematy/dziedzinowe/mf/2024/05/24/eD/DefinicjeTypy/ 
        /// bedzie to konieczne gdyż powia sie severitu error w wynikach walidacji np.
        /// Reguła BR-CO-25:Nie znaleziono pasujących wartości w pliku BR-CO-25-rules.sch dla reguły!Element ProceduraMarzyWybrana na pozycji faktury powinien zawierać dokładnie jedną wartość!
        /// </summary>
        public string P_12Z_Procedura
        {
            get
            {
                return p_12Z_Procedura;
            }

            set
            {
                p_12Z_Procedura = value;
            }
        }

        public string GTUZ
        {
            get
            {
                return gTUZ;
            }

            set
            {
                gTUZ = value;
            }
        }

        public string ProceduraZ
        {
            get
            {
                return proceduraZ;
            }

            set
            {
                proceduraZ = value;
            }
        }

        public decimal KursWalutyZ
        {
            get
            {
                return kursWalutyZ;
            }

            set
            {
                kursWalutyZ = value;
            }
        }

        public string StanPrzedZ
        {
            get
            {
                return stanPrzedZ;
            }

            set
            {
                stanPrzedZ = value;
            }
        }
    }
    #endregion

    /// <summary>
    /// Holds the invoice footer text and, optionally, the company registers.
    /// </summary>
    public class eFaktura_Stopka
    {
        private string stopkaFaktury; //string (1, 255) ; opcjonalny
        /// <summary>
        /// This field has no initializer and stays null until it is set, unlike the lists in the
        /// payment and order classes.
        /// </summary>
        private eFaktura_Rejestry rejestry; //opcjonalny
        public string StopkaFaktury
        {
            get
            {
                return stopkaFaktury;
            }

            set
            {
                stopkaFaktury = value;
            }
        }

        public eFaktura_Rejestry Rejestry
        {
            get
            {
                return rejestry;
            }

            set
            {
                rejestry = value;
            }
        }
    }

    /// <summary>
    /// Register identifiers printed in the invoice footer. Every field is a plain string and may be
    /// null.
    /// </summary>
    public class eFaktura_Rejestry
    {
        //Pelna nazwa rejestru np. Sądu Rejonowego, pod którym jest prowadzony rejestr.
        private string pelnaNazwa; //string (0, 70) ; wytyczne stęp. +16
        private string kRS;        //string (1, 14) ; opcjonalny
        private string rEGON;
        private string bDO; //Baza danych o produktach i opakowaniach oraz o gospodarowaniu odpadami
        /// <summary>
        /// Pelna nazwa rejestru np. Sądu Rejonowego, pod którym jest prowadzony rejestr.
        /// </summary>
        public string PelnaNazwa
        {
            get
            {
                return pelnaNazwa;
            }

            set
            {
                pelnaNazwa = value;
            }
        }

        public string KRS
        {
            get
            {
                return kRS;
            }

            set
            {
                kRS = value;
            }
        }

        public string REGON
        {
            get
            {
                return rEGON;
            }

            set
            {
                rEGON = value;
            }
        }

        public string BDO
        {
            get
            {
                return bDO;
            }

            set
            {
                bDO = value;
            }
        }
    }

    /// <summary>
    /// Rounds currency amounts half away from zero to a given number of decimal places.
    /// </summary>
    public static class CurrencyRound
    {
        [Obsolete("Jest błąd jelśi zaokrąglarebynatywną metodą, trzeba to zaadaptować z nbptools do innego sposobu.")]
        public static double Round(double d, int places)
        {
            //https://stackoverflow.com/questions/47748486/big-rounding-error-in-c-sharp
            //http://www.csharp411.com/c-round-double-to-specific-number-of-decimal-places/

            decimal decNumberToRound = 0;
            try
            {
                decNumberToRound = eFaktura.ToDecimalSafe(d);//2.74450500000000
            }
            catch (Exception Ex)
            {
                // "F10" formats in fixed-point with ten decimals, so digits past the tenth place
                // are rounded off before the text is parsed again.
                decNumberToRound = eFaktura.ToDecimalSafe(d.ToString("F10"));
            }


            // The rounding is done on a decimal value and the result is converted back to double.
            // The printed double may therefore show more digits than the number of places asked
            // for.
            return System.Convert.ToDouble(Math.Round(decNumberToRound, places, MidpointRounding.AwayFromZero));
        }

        /// <summary>
        /// The value is formatted to text and parsed back before rounding. Any change made by
        /// ToDecimalSafe is therefore applied before the rounding step.
        /// </summary>
        public static decimal Round(decimal d, int places)
        {
            d = eFaktura.ToDecimalSafe(d.ToString());
            // AwayFromZero sends a midpoint away from zero. For example, 2.745 to 2 places gives
            // 2.75 and -2.745 gives -2.75. The default to-even mode would give 2.74.
            return Math.Round(d, places, MidpointRounding.AwayFromZero);
        }
    }

    /// <summary>
    /// One key and value pair of additional description for the invoice.
    /// </summary>
    public class eFaktura_DodatkowyOpis
    {
        private string klucz; //string (1, 255) ; wymagany jeżeli P_18A == 1
        private string wartosc; //string (1, 512) ; wymagany, jeżeli P_18A == 1

        public string Klucz
        {
            get
            {
                return klucz;
            }

            set
            {
                klucz = value;
            }
        }

        public string Wartosc
        {
            get
            {
                return wartosc;
            }

            set
            {
                wartosc = value;
            }
        }
    }

    /// <summary>
    /// Holds the references to one advance invoice. Which number is required depends on flags that
    /// live elsewhere on the invoice.
    /// </summary>
    public class eFaktura_FakturaZaliczkowa
    {
       
        //NrKSeFZN string (0, 36) ; wymagany, jeżeli P_19N1nie występuje i P_4B == 1 ; wzorzec: EF\dpow1000= 
        private string nrKSeFZN;
        //string (0, 256) ; wymagany, jeżeli P_19N1 == 2 
        private string nrFaZaliczkowej;
        //nie występuje i P_4B == 1 
        //NrKSeFFaZaliczkowej string (0, 36) ; opcjonalny ; wzorzec: EF\dpow1000= (Numer KSeF faktury zaliczkowej)
        private string nrKSeFFaZaliczkowej;

        public string NrKSeFZN
        {
            get
            {
                return nrKSeFZN;
            }

            set
            {
                nrKSeFZN = value;
            }
        }

        public string NrFaZaliczkowej
        {
            get
            {
                return nrFaZaliczkowej;
            }

            set
            {
                nrFaZaliczkowej = value;
            }
        }

        public string NrKSeFFaZaliczkowej
        {
            get
            {
                return nrKSeFFaZaliczkowej;
            }

            set
            {
                nrKSeFFaZaliczkowej = value;
            }
        }
    }

    /// <summary>
    /// Checks invoice XML against the schema and turns invoice XML into HTML with a stylesheet.
    /// </summary>
    public class eFaktura_Validation
    {
        /// <summary>
        /// Error and counter are static and shared by every validation call. A returned result
        /// belongs to one document only while no other validation runs at the same time.
        /// </summary>
        public static string Error = null;
        private static int counter = 1;

        /// <summary>
        /// The second attribute argument is false, so existing callers still compile, with a
        /// warning only.
        /// </summary>
        [Obsolete("Używać metody ValidateXmlString(string xsdFilePath, string efakturaXmlString) gdyż Validate(string xsdFilePath, string efakturaFilePath) otwiera plik blokując ponowne jego otwarcie w sposób uniemożliwiający jego poprawny zapis z powrotem na dysk.", false)]
        public static string Validate(string xsdFilePath, string efakturaFilePath)
        {

            // Both values are reset here, because otherwise errors and numbering from the previous
            // document would carry into this one.
            Error = null;
            counter = 1;
            //XML schema validation in .Net 4.0 XmlReader, use ValidationType.Schema
            XmlReaderSettings settings = new XmlReaderSettings();
            // The namespace passed here has to match the target namespace declared in the XSD
            // file. Elements of the invoice in any other namespace are not checked against this
            // schema.
            settings.Schemas.Add(@"http://crd.gov.pl/wzor/2023/06/29/12648/", xsdFilePath);
            settings.ValidationType = ValidationType.Schema;
            // With a handler attached, schema errors are passed to ValidationCallBack instead of
            // being thrown. Malformed XML that cannot be parsed still throws an XmlException from
            // Read.
            settings.ValidationEventHandler += ValidationCallBack;
            // This reader opens the file directly and holds it until the using block ends.
            using (XmlReader reader = XmlReader.Create(efakturaFilePath, settings))
            {
                //When The Validation Event handler is not mentioned Default event is Throwing
                //a XmlSchemaValidationException irrrespective of the Severity level of the error
                while (reader.Read()) ;

            }
            return Error;
        }

        public static string ValidateXmlString(string xsdFilePath, string efakturaXmlString)
        {

            // The same reset of the shared state happens here, for the same reason as in Validate.
            Error = null;
            counter = 1;
            //XML schema validation in .Net 4.0 XmlReader, use ValidationType.Schema
            XmlReaderSettings settings = new XmlReaderSettings();
            settings.Schemas.Add(@"http://crd.gov.pl/wzor/2023/06/29/12648/", xsdFilePath);
            settings.ValidationType = ValidationType.Schema;
            settings.ValidationEventHandler += ValidationCallBack;
            // The XML is already in memory, so no file is opened and none is held during
            // validation.
            using (var stringReader = new StringReader(efakturaXmlString))
            using (XmlReader reader = XmlReader.Create(stringReader, settings))
            {
                //When The Validation Event handler is not mentioned Default event is Throwing
                //a XmlSchemaValidationException irrrespective of the Severity level of the error
                while (reader.Read()) ;

            }
            return Error;
        }

        /// <summary>
        /// Collects schema problems into Error instead of letting the reader throw. Warnings are
        /// dropped, and each error is appended as a numbered line. For example, two errors give "1.
        /// &lt;first message&gt;\n2. &lt;second message&gt;". Error stays null when no error is
        /// reported, so callers can test for null to mean the document passed.
        /// </summary>
        private static void ValidationCallBack(object sender, System.Xml.Schema.ValidationEventArgs args)
        {
            if (args.Severity == XmlSeverityType.Warning) return;

            if (args.Severity == XmlSeverityType.Error)
            {
                // The first error turns null into an empty string so it can be appended to. From
                // then on, every later error is put on a new line.
                if (Error == null) Error = "";
                if (Error != "") Error += "\n";
                // The counter is formatted with "F0", so numbering reads 1, 2, 3 and carries no
                // decimals.
                Error += counter.ToString("F0") + ". ";
                Error += args.Message;

                counter++;
            }
        }

        public static string PrepareHtml(string xsltFilePath, string efakturaFilePath)
        {
            // The stylesheet is read and compiled again on every call, so its file must be present
            // and readable each time.
            XslCompiledTransform xslt = new XslCompiledTransform();
            // The first flag allows the document() function and the second allows embedded script
            // blocks in the stylesheet. A stylesheet that uses either would fail to load without
            // them.
            XsltSettings xsltSettings = new XsltSettings(true, true);
            // The whole stylesheet is read into memory first, so the file is closed before
            // compiling starts.
            string xsltContent = System.IO.File.ReadAllText(xsltFilePath);
            using (XmlReader xsltReader = XmlReader.Create(new StringReader(xsltContent)))
            {
                // The resolver handles any includes, imports or document() calls made while the
                // stylesheet loads.
                xslt.Load(xsltReader, xsltSettings, new XmlUrlResolver());
            }

                //http://www.c-sharpcorner.com/Blogs/4463/transforming-xml-with-xslt-in-C-Sharp.aspx
                using(System.IO.StringWriter results = new StringWriter())
                {
                // The invoice file is read fully and closed before the transform, so it is not
                // held open while the HTML is built.
                string efakturaFileContent = System.IO.File.ReadAllText(efakturaFilePath);
                using (XmlReader reader = XmlReader.Create(new StringReader(efakturaFileContent)))
                {
                    // No XSLT parameters are passed, so the stylesheet runs with its own defaults.
                    xslt.Transform(reader, null, results);
                }

                return results.ToString();
            }
        }

        /// <summary>
        /// Works like PrepareHtml but takes the invoice XML as a string, so no invoice file is
        /// touched.
        /// </summary>
        public static string PrepareHtmlFromXmlString(string xsltFilePath, string efakturaXmlString)
        {
            XslCompiledTransform xslt = new XslCompiledTransform();
            XsltSettings xsltSettings = new XsltSettings(true, true);
            string xsltContent = System.IO.File.ReadAllText(xsltFilePath);
            using (XmlReader xsltReader = XmlReader.Create(new StringReader(xsltContent)))
            {
                xslt.Load(xsltReader, xsltSettings, new XmlUrlResolver());
            }

            //http://www.c-sharpcorner.com/Blogs/4463/transforming-xml-with-xslt-in-C-Sharp.aspx
            using (System.IO.StringWriter results = new StringWriter())
            {
                using (XmlReader reader = XmlReader.Create(new StringReader(efakturaXmlString)))
                {
                    xslt.Transform(reader, null, results);
                }

                return results.ToString();
            }
        }
    }

    /// <summary>
    /// The numbers are set explicitly. Code that stores or compares these as integers depends on
    /// them, so existing members should not be renumbered.
    /// </summary>
    public enum eFaktura_Podmiot_Rodzaj
    {
        SPRZEDAWCA = 0,
        PLNIP = 1,
        UE = 2,
        NOUE = 3,
        BRAKID = 4,
    }
}
