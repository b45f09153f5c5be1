/*
 * Exercises JPK VAT and invoice files end to end. Each test fills an object in memory, computes
 * the declaration fields where needed, saves it to a temporary file, and then checks either the
 * reloaded object or the raw XML. Sprzedaz and Zakup build rows that differ only in their amounts.
 * ZapiszIWczytaj runs the save-and-load cycle, asserts that both steps succeed and deletes the
 * file.
 */
using System;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Xml;
using Jpk;
using Xunit;

namespace Tests
{
    public class JpkTests
    {
        public JpkTests()
        {
            // xUnit builds a new instance for every test, so each test runs under the Polish
            // culture; the Log test depends on this for its comma decimal.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("pl-PL");
        }

        /// <summary>
        /// Sales row with fixed party data and fixed dates; only the sequence number, which also
        /// goes into the document number, and the K19/K20 amounts vary.
        /// </summary>
        static JpkVatSprzedazWiersz Sprzedaz(int lp, decimal k19, decimal k20)
        {
            return new JpkVatSprzedazWiersz { LpSprzedazy = lp, NrKontrahenta = "1234563218", NazwaKontrahenta = "Odbiorca", DowodSprzedazy = "FV/" + lp + "/2022", DataWystawienia = new DateTime(2022, 3, 5), DataSprzedazy = new DateTime(2022, 3, 4), AmountK19 = k19, AmountK20 = k20 };
        }

        /// <summary>
        /// Purchase row with fixed data and sequence 1; only the K42/K43 amounts vary.
        /// </summary>
        static JpkVatZakupWiersz Zakup(decimal k42, decimal k43)
        {
            return new JpkVatZakupWiersz { LpZakupu = 1, NrDostawcy = "5213017228", NazwaDostawcy = "Dostawca", DowodZakupu = "Z/7", DataZakupu = new DateTime(2022, 3, 2), DataWplywu = new DateTime(2022, 3, 3), PurchaseAmountK42 = k42, PurchaseAmountK43 = k43 };
        }

        /// <summary>
        /// Saves with the given declaration and register flags, loads into a new object and returns
        /// it, failing the test if either call returns false.
        /// </summary>
        static JpkVat ZapiszIWczytaj(JpkVat jpk, bool deklaracja, bool ewidencja)
        {
            string plik = Path.GetTempFileName();
            Assert.True(jpk.SaveToFile(plik, deklaracja, ewidencja));
            JpkVat wczytany = new JpkVat();
            Assert.True(wczytany.LoadFromFile(plik));
            File.Delete(plik);
            return wczytany;
        }

        [Fact]
        public void JpkVat_ZapisIOdczyt_OsobaNiefizycznaM()
        {
            JpkVat jpk = new JpkVat();
            jpk.NIP = "5260250995";
            jpk.PelnaNazwa = "Firma Sp. z o.o.";
            jpk.Telefon = "221234567";
            jpk.Rok = "2022";
            jpk.Miesiac = "3";
            jpk.Add(Sprzedaz(1, 1000.40M, 230.09M));
            jpk.Add(Zakup(400M, 92M));
            jpk.CountDeklaracja(jpk);

            JpkVat wczytany = ZapiszIWczytaj(jpk, true, true);

            // Vat7MK and Fizyczny are never set in this test, so M and false are the defaults that
            // reach the file and come back.
            Assert.Equal("M", wczytany.Vat7MK);
            Assert.False(wczytany.Fizyczny);
            Assert.Equal("5260250995", wczytany.NIP);
            Assert.Equal("Firma Sp. z o.o.", wczytany.PelnaNazwa);
            Assert.Equal("221234567", wczytany.Telefon);
            Assert.Equal("3", wczytany.Miesiac);
            // Declaration fields hold whole amounts: 1000.40 and 230.09 from the row become 1000
            // and 230, while the row itself keeps 1000.40.
            Assert.Equal(1000M, wczytany.P_19);
            Assert.Equal(230M, wczytany.P_20);
            Assert.Equal(92M, wczytany.P_43);
            // P_51 = P_20 − P_43 = 230 − 92 = 138.
            Assert.Equal(138M, wczytany.P_51);
            Assert.True(wczytany.GenerujDeklaracje);
            Assert.Single(wczytany.Sprzedaz);
            Assert.Equal(1000.40M, wczytany.Sprzedaz[0].AmountK19);
            Assert.Equal(new DateTime(2022, 3, 4), wczytany.Sprzedaz[0].DataSprzedazy);
            Assert.Equal("FV/1/2022", wczytany.Sprzedaz[0].DowodSprzedazy);
            Assert.Single(wczytany.Zakupy);
            Assert.Equal(92M, wczytany.Zakupy[0].PurchaseAmountK43);
            Assert.Contains("NIP:5260250995", wczytany.ToString());
            Assert.Contains("DowodSprzedazy:FV/1/2022", wczytany.ToString());
        }

        [Fact]
        public void JpkVat_ZapisIOdczyt_OsobaFizycznaK2BezDeklaracji()
        {
            JpkVat jpk = new JpkVat();
            jpk.Vat7MK = "K2";
            jpk.Fizyczny = true;
            jpk.NIP = "7740001454";
            jpk.ImiePierwsze = "Jan";
            jpk.Nazwisko = "Kowalski";
            jpk.DataUrodzenia = new DateTime(1980, 5, 17);
            jpk.Email = "jan@example.com";
            jpk.Add(Sprzedaz(1, 100M, 23M));

            // Declaration flag false, register flag true; both come back as GenerujDeklaracje and
            // GenerujEwidencje.
            JpkVat wczytany = ZapiszIWczytaj(jpk, false, true);

            Assert.Equal("K2", wczytany.Vat7MK);
            Assert.Equal("JPK_V7K (2)", wczytany.KodSystemowy);
            Assert.True(wczytany.Fizyczny);
            Assert.Equal("7740001454", wczytany.NIP);
            Assert.Equal("Jan", wczytany.ImiePierwsze);
            Assert.Equal("Kowalski", wczytany.Nazwisko);
            // The birth date is compared as a full DateTime, so loading must give midnight with no
            // time part.
            Assert.Equal(new DateTime(1980, 5, 17), wczytany.DataUrodzenia);
            Assert.Equal("jan@example.com", wczytany.Email);
            Assert.False(wczytany.GenerujDeklaracje);
            Assert.True(wczytany.GenerujEwidencje);
            Assert.Equal(23M, wczytany.Sprzedaz[0].AmountK20);
        }

        [Fact]
        public void CountDeklaracja_SumyZWierszy()
        {
            JpkVat jpk = new JpkVat();
            jpk.Add(Sprzedaz(1, 1000.40M, 230.09M));
            JpkVatSprzedazWiersz mr = Sprzedaz(2, 200.30M, 46.20M);
            mr.IndicatorMrT = 1;
            mr.IndicatorTtD = 1;
            // This row carries two indicator flags, yet its amounts still count towards P_19 and
            // P_20.
            jpk.Add(mr);
            JpkVatSprzedazWiersz fp = Sprzedaz(3, 5000M, 1150M);
            fp.TypDokumentu = "FP";
            fp.IndicatorMrUz = 1;
            // The FP row, with 5000 and 1150, adds nothing to P_19 or P_20, as the sums below
            // show.
            jpk.Add(fp);
            // A purchase row with amounts only and no party data is enough for the sums.
            jpk.Add(new JpkVatZakupWiersz { PurchaseAmountK40 = 1000M, PurchaseAmountK41 = 230M, PurchaseAmountK43 = 92M, PurchaseAmountK44 = 7M, PurchaseAmountK45 = 3M, PurchaseAmountK46 = 2M, PurchaseAmountK47 = 1M });

            jpk.CountDeklaracja(jpk);

            // P_19 = round(1000.40 + 200.30) = round(1200.70) = 1201, and P_20 = round(230.09 +
            // 46.20) = round(276.29) = 276; P_37 and P_38 repeat these two values.
            Assert.Equal(1201M, jpk.P_19);
            Assert.Equal(276M, jpk.P_20);
            Assert.Equal(1201M, jpk.P_37);
            Assert.Equal(276M, jpk.P_38);
            Assert.Equal(7M, jpk.P_44);
            // P_48 = K41 + K43 + K44 + K45 + K46 + K47 = 230 + 92 + 7 + 3 + 2 + 1 = 335; the 1000
            // in K40 is not added.
            Assert.Equal(335M, jpk.P_48);
            // P_48 exceeds P_20 by 335 − 276 = 59, so P_51 is 0 and the 59 goes to P_53 and P_62.
            Assert.Equal(0M, jpk.P_51);
            Assert.Equal(59M, jpk.P_53);
            Assert.Equal(59M, jpk.P_62);
            Assert.Equal(1M, jpk.P_63);
            Assert.Equal(0M, jpk.P_64);
            Assert.Equal(1M, jpk.P_66);

            // Ponowne liczenie nie podwaja sum, a P_48 zgadza się z PodatekNaliczony w pliku.
            jpk.CountDeklaracja(jpk);
            Assert.Equal(335M, jpk.P_48);
            string plik = Path.GetTempFileName();
            Assert.True(jpk.SaveToFile(plik, true, true));
            XmlDocument xml = new XmlDocument();
            xml.Load(plik);
            File.Delete(plik);
            // The register control total is written with a dot and two decimals despite the Polish
            // culture, and the declaration field as a whole number.
            Assert.Equal("335.00", xml.GetElementsByTagName("tns:PodatekNaliczony")[0].InnerText);
            Assert.Equal("335", xml.GetElementsByTagName("tns:P_48")[0].InnerText);
        }

        [Fact]
        public void CountDeklaracjaSoft_ZachowujeWprowadzonePola()
        {
            JpkVat jpk = new JpkVat();
            jpk.Add(Sprzedaz(1, 1000M, 230M));
            jpk.Add(new JpkVatZakupWiersz { PurchaseAmountK44 = 10M });
            jpk.P_39 = 50M;

            // Repeated soft counts give the same result and keep the hand-entered P_39: P_48 =
            // P_39 + P_44 = 50 + 10 = 60, and P_51 = 230 − 60 = 170.
            jpk.CountDeklaracjaSoft(jpk);
            jpk.CountDeklaracjaSoft(jpk);
            Assert.Equal(50M, jpk.P_39);
            Assert.Equal(10M, jpk.P_44);
            Assert.Equal(60M, jpk.P_48);
            Assert.Equal(170M, jpk.P_51);

            // The full count resets P_39 to 0, so P_48 falls to 10 and P_51 rises to 230 − 10 =
            // 220.
            jpk.CountDeklaracja(jpk);
            Assert.Equal(0M, jpk.P_39);
            Assert.Equal(10M, jpk.P_48);
            Assert.Equal(220M, jpk.P_51);
        }

        [Fact]
        public void Vat7MK_ZmianaFormularzaNaTejSamejInstancji()
        {
            JpkVat m2 = new JpkVat();
            m2.Vat7MK = "M2";
            m2.Add(Sprzedaz(1, 100M, 23M));
            string plikM2 = Path.GetTempFileName();
            Assert.True(m2.SaveToFile(plikM2, true, true));
            Assert.Contains("http://crd.gov.pl/wzor/2021/12/27/11148/", File.ReadAllText(plikM2));

            // M2, potem M: pierwsza wersja przestrzeni nazw i kodów.
            m2.Vat7MK = "M";
            string plikM = Path.GetTempFileName();
            Assert.True(m2.SaveToFile(plikM, true, true));
            string tekstM = File.ReadAllText(plikM);
            Assert.Contains("http://crd.gov.pl/wzor/2020/05/08/9393/", tekstM);
            Assert.Contains("mf/2020/03/11/eD/DefinicjeTypy/", tekstM);
            // No text from the M2 version may remain in the M file.
            Assert.DoesNotContain("2021", tekstM);

            // Instancja ustawiona na M2 rozpoznaje plik M2.
            JpkVat wczytany = new JpkVat();
            wczytany.Vat7MK = "M2";
            Assert.True(wczytany.LoadFromFile(plikM2));
            Assert.Equal("M2", wczytany.Vat7MK);
            string plikM2b = Path.GetTempFileName();
            Assert.True(wczytany.SaveToFile(plikM2b, true, true));
            // The resaved file carries the M2 declaration form code, so the version that was
            // loaded decides what is written.
            Assert.Contains("VAT-7 (22)", File.ReadAllText(plikM2b));

            // Instancja ustawiona na K2 wczytuje plik pierwszej wersji.
            JpkVat k2 = new JpkVat();
            k2.Vat7MK = "K2";
            Assert.True(k2.LoadFromFile(plikM));
            // The preset K2 is replaced by the version found in the file.
            Assert.Equal("M", k2.Vat7MK);
            Assert.Single(k2.Sprzedaz);
            Assert.Equal(23M, k2.Sprzedaz[0].AmountK20);

            File.Delete(plikM2);
            File.Delete(plikM);
            File.Delete(plikM2b);
        }

        [Fact]
        public void JpkFa_ZapisFakturWierszyIZamowien()
        {
            JpkFa fa = new JpkFa();
            fa.NIP = "5260250995";
            fa.PelnaNazwa = "Firma";
            fa.DataOd = new DateTime(2022, 3, 1);
            fa.DataDo = new DateTime(2022, 3, 31);
            // A P_6 set to JpkFa.Date1900 is not written at all, as the P_6 check below shows.
            fa.Add(new JpkFaFaktura { KodWaluty = "PLN", P_1 = new DateTime(2022, 3, 5), P_2A = "FV/1/2022", P_13_1 = 100M, P_14_1 = 23M, P_15 = 123M, P_6 = JpkFa.Date1900 });
            // A quantity of 1.2345 keeps four decimals in the file, while a price of 81.005 is
            // written as 81.01, rounded half away from zero.
            fa.Add(new JpkFaFakturaWiersz { P_2B = "FV/1/2022", P_7 = "Usługa", P_8A = "szt", P_8B = 1.2345M, P_9A = 81.005M, P_11 = 100M });
            JpkFaZamowienie zam = new JpkFaZamowienie { P_2AZ = "ZAL/1/2022", WartoscZamowienia = 246M };
            zam.Add(new JpkFaZamowienieWiersz { P_7Z = "Towar", P_8BZ = 2.5M, P_9AZ = 80M, P_11NettoZ = 200M, P_11VatZ = 46M });
            fa.Add(zam);
            // The control counts and totals are set by hand; the file carries them as given, one
            // invoice worth 123.
            fa.LiczbaFaktur = 1;
            fa.WartoscFaktur = 123M;
            fa.LiczbaWierszyFaktur = 1;
            fa.WartoscWierszyFaktur = 100M;
            fa.LiczbaZamowien = 1;
            fa.WartoscZamowien = 246M;

            string plik = Path.GetTempFileName();
            string blad;
            Assert.True(fa.SaveToFile(plik, out blad));
            Assert.Null(blad);
            XmlDocument xml = new XmlDocument();
            xml.Load(plik);
            // Błąd przy budowie dokumentu: wynik false, plik zostaje bez zmian.
            string zapisany = File.ReadAllText(plik);
            // Only this value changes before the second save, and it contains a '<' character.
            fa.KodUrzedu = "14<71";
            Assert.False(fa.SaveToFile(plik, out blad));
            Assert.NotNull(blad);
            Assert.Equal(zapisany, File.ReadAllText(plik));
            File.Delete(plik);
            // The checks below read the document loaded after the first, successful save.
            XmlNamespaceManager mgr = new XmlNamespaceManager(xml.NameTable);
            mgr.AddNamespace("tns", "http://jpk.mf.gov.pl/wzor/2022/02/17/02171/");

            Assert.Single(xml.SelectNodes("/tns:JPK/tns:Faktura", mgr));
            Assert.Equal("2022-03-05", xml.SelectSingleNode("//tns:Faktura/tns:P_1", mgr).InnerText);
            Assert.Null(xml.SelectSingleNode("//tns:Faktura/tns:P_6", mgr));
            Assert.Equal("123", xml.SelectSingleNode("//tns:Faktura/tns:P_15", mgr).InnerText);
            // P_16 is never set, yet it is written as false.
            Assert.Equal("false", xml.SelectSingleNode("//tns:Faktura/tns:P_16", mgr).InnerText);
            Assert.Equal("1", xml.SelectSingleNode("//tns:FakturaCtrl/tns:LiczbaFaktur", mgr).InnerText);
            Assert.Equal("123", xml.SelectSingleNode("//tns:FakturaCtrl/tns:WartoscFaktur", mgr).InnerText);
            Assert.Single(xml.SelectNodes("/tns:JPK/tns:FakturaWiersz", mgr));
            Assert.Equal("1.2345", xml.SelectSingleNode("//tns:FakturaWiersz/tns:P_8B", mgr).InnerText);
            Assert.Equal("81.01", xml.SelectSingleNode("//tns:FakturaWiersz/tns:P_9A", mgr).InnerText);
            Assert.Null(xml.SelectSingleNode("//tns:FakturaWiersz/tns:P_10", mgr));
            Assert.Equal("100", xml.SelectSingleNode("//tns:FakturaWierszCtrl/tns:WartoscWierszyFaktur", mgr).InnerText);
            Assert.Single(xml.SelectNodes("/tns:JPK/tns:Zamowienie/tns:ZamowienieWiersz", mgr));
            Assert.Equal("2.5", xml.SelectSingleNode("//tns:ZamowienieWiersz/tns:P_8BZ", mgr).InnerText);
            Assert.Equal("1", xml.SelectSingleNode("//tns:ZamowienieCtrl/tns:LiczbaZamowien", mgr).InnerText);
            Assert.Equal("246", xml.SelectSingleNode("//tns:ZamowienieCtrl/tns:WartoscZamowien", mgr).InnerText);
        }

        [Fact]
        public void JpkVatTest_CzytaPlikPrzykladowy()
        {
            string tekst = KatalogAplikacji.Domena.JpkTest();
            Assert.Contains("JPK_V7M (1)", tekst);
            JpkVat jpk = new JpkVat();
            // jpk_test.xml is read from the application base directory, so it has to be present in
            // the test output.
            Assert.True(jpk.LoadFromFile(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "jpk_test.xml")));
            Assert.Equal(2, jpk.Sprzedaz.Count);
            Assert.Single(jpk.Zakupy);
            Assert.False(jpk.Fizyczny);
            Assert.True(jpk.GenerujDeklaracje);
        }

        [Fact]
        public void Log_DopisujeLinie()
        {
            string plik = Path.GetTempFileName();
            Log.Add("pierwsza", plik);
            Log.Add(12.5M, plik);
            Log.Add(null, plik);
            string[] linie = File.ReadAllLines(plik);
            File.Delete(plik);
            // Three calls give five lines: the text at index 1, the decimal at index 3 with the
            // Polish comma, and a last line that DateTime.Parse must accept, or the test throws.
            Assert.Equal(5, linie.Length);
            Assert.Equal("pierwsza", linie[1]);
            Assert.Equal("12,5", linie[3]);
            DateTime.Parse(linie[4]);
        }

        [Fact]
        public void CurrencyRound_PolowaOdZera()
        {
            // The double 2.675 is stored slightly below 2.675, so Math.Round would give 2.67; the
            // expected 2.68 needs rounding of the intended decimal value.
            Assert.Equal(2.68, Jpk.CurrencyRound.Round(2.675, 2));
            Assert.Equal(-2.68, Jpk.CurrencyRound.Round(-2.675, 2));
            Assert.Equal(2.35M, Jpk.CurrencyRound.Round(2.345M, 2));
            // −2.5 to zero places gives −3, away from zero, not the even −2 that banker's rounding
            // gives.
            Assert.Equal(-3M, Jpk.CurrencyRound.Round(-2.5M, 0));
        }
    }
}
