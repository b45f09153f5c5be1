/*
 * Tests the e-invoice model: saving an eFaktura to an XML file or string, loading it back, schema
 * validation, HTML preview, and the static helpers that parse and format fields. Most tests start
 * from the one sample invoice built by Faktura. Zapisz and Wczytaj wrap saving and loading with
 * their own assertions. Validation and preview go through KatalogAplikacji.Domena, so they run in
 * the domain whose base directory ends in a separator.
 */
using System;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
using System.Threading;
using eFaktury;
using Xunit;

namespace Tests
{
    public class eFakturyTests
    {
        public eFakturyTests()
        {
            // Under pl-PL the decimal separator is a comma, so expecting dot-separated numbers in
            // the XML shows the writer ignores the thread culture.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("pl-PL");
        }

        static eFaktura Faktura()
        {
            eFaktura fa = new eFaktura();
            fa.DataWytworzeniaFa = new DateTime(2024, 3, 15, 10, 0, 0);
            fa.Podmiot1 = new eFaktura_Podmiot { NIP = "5260250995", Nazwa = "Sprzedawca Sp. z o.o.", KodKraju = "PL", AdresL1 = "Jasna 5/6", AdresL2 = "00-001 Warszawa", GLN = "5901234123457", Email = "biuro@example.com" };
            fa.Podmiot2 = new eFaktura_Podmiot { NIP = "7740001454", Nazwa = "Nabywca S.A.", KodKraju = "PL", AdresL1 = "Długa 12", AdresL2 = "65-001 Zielona Góra" };
            fa.P_1 = new DateTime(2024, 3, 15);
            fa.P_2 = "FV/15/03/2024";
            fa.WZ = "WZ/7/2024";
            fa.P_13_1 = 300.00M;
            fa.P_14_1 = 69.00M;
            fa.P_15 = 369.00M;
            fa.RodzajFaktury = "VAT";
            // Values with up to six decimals check that they are written and read back exactly,
            // without rounding.
            fa.FaWiersze.Add(new eFaktura_FaWiersz { NrWierszaFa = 1, P_7 = "Usługa doradcza", P_8A = "godz.", P_8B = 1.123456M, P_9A = 40.123M, P_11 = 45.07M, P_12 = "23", KursWaluty = 4.123456M });
            fa.FaWiersze.Add(new eFaktura_FaWiersz { NrWierszaFa = 2, P_7 = "Materiały", P_9A = 25M, P_11 = 25M, P_12 = "23" });
            fa.Platnosc = new eFaktura_Platnosc { PlatnoscInna = 1, OpisPlatnosci = "Kompensata", RachunekBankowy = "61109010140000071219812874" };
            fa.Platnosc.ZaplatyCzesciowe.Add(new eFaktura_PlatnoscCzesciowa { KwotaZaplatyCzesciowej = 100M, DataZaplatyCzesciowej = new DateTime(2024, 3, 16) });
            fa.Platnosc.TerminyPlatnosci.Add(new eFaktura_TerminPlatnosci { Termin = new DateTime(2024, 3, 29) });
            fa.Zamowienie = new eFaktura_Zamowienie { WartoscZamowienia = 369M };
            fa.Zamowienie.ZamowienieWiersze.Add(new eFaktura_ZamowienieWiersz { P_7Z = "Towar", P_8BZ = 2.5M, P_9AZ = 40.123M, P_11NettoZ = 100M, P_11VatZ = 23M, KursWalutyZ = 4.123456M });
            return fa;
        }

        static string Zapisz(eFaktura fa)
        {
            // GetTempFileName creates an empty file, which the save overwrites; blad must stay
            // null on success.
            string plik = Path.GetTempFileName();
            string blad;
            fa.SaveToFile(plik, out blad);
            Assert.Null(blad);
            return plik;
        }

        static eFaktura Wczytaj(string xml)
        {
            string plik = Path.GetTempFileName();
            File.WriteAllText(plik, xml);
            eFaktura fa = new eFaktura();
            // LoadFromFile must report success before the temporary file is deleted.
            Assert.True(fa.LoadFromFile(plik));
            File.Delete(plik);
            return fa;
        }

        [Fact]
        public void ZapisIOdczyt_ZachowujePola()
        {
            eFaktura f = Faktura();
            f.P_6_Od = new DateTime(2024, 3, 1);
            f.P_6_Do = new DateTime(2024, 3, 31);
            string plik = Zapisz(f);
            string xml = File.ReadAllText(plik);
            // Null from the validator means the saved file passed the schema check.
            Assert.Null(KatalogAplikacji.Domena.Validate(plik));
            eFaktura fa = new eFaktura();
            Assert.True(fa.LoadFromFile(plik));
            // Błąd przy budowie dokumentu: wynik false, plik zostaje bez zmian.
            string blad;
            // An ampersand here makes building the document fail; the unchanged text is compared
            // with the XML saved above.
            fa.SystemInfo = "A & B";
            Assert.False(fa.SaveToFile(plik, out blad));
            Assert.NotNull(blad);
            Assert.Equal(xml, File.ReadAllText(plik));
            File.Delete(plik);

            // No element holds -1, so unset numeric fields are left out of the XML rather than
            // written with a placeholder.
            Assert.DoesNotContain(">-1<", xml);
            Assert.Equal("FA", fa.KodFormularza);
            Assert.Equal("FV/15/03/2024", fa.P_2);
            Assert.Equal(new DateTime(2024, 3, 15), fa.P_1);
            // Czas wytworzenia zapisany w UTC z "Z" wraca jako ten sam czas lokalny.
            Assert.Contains("<DataWytworzeniaFa>" + new DateTime(2024, 3, 15, 10, 0, 0).ToUniversalTime().ToString("s") + "Z<", xml);
            Assert.Equal(new DateTime(2024, 3, 15, 10, 0, 0), fa.DataWytworzeniaFa);
            Assert.Equal("WZ/7/2024", fa.WZ);
            // Both period dates are written as plain dates inside one OkresFa element; the pattern
            // allows whitespace between the tags.
            Assert.Matches("<OkresFa>\\s*<P_6_Od>2024-03-01</P_6_Od>\\s*<P_6_Do>2024-03-31</P_6_Do>\\s*</OkresFa>", xml);
            Assert.Equal(new DateTime(2024, 3, 1), fa.P_6_Od);
            Assert.Equal(new DateTime(2024, 3, 31), fa.P_6_Do);
            Assert.Equal(369M, fa.P_15);
            Assert.Equal("5260250995", fa.Podmiot1.NIP);
            Assert.Equal("5901234123457", fa.Podmiot1.GLN);
            Assert.Equal("Długa 12", fa.Podmiot2.AdresL1);
            Assert.Equal(2, fa.FaWiersze.Count);
            eFaktura_FaWiersz w = fa.FaWiersze[0];
            Assert.Equal(1.123456M, w.P_8B);
            Assert.Equal(40.123M, w.P_9A);
            Assert.Equal(4.123456M, w.KursWaluty);
            Assert.Equal(45.07M, w.P_11);
            // Fields never set come back as decimal.MinValue, not zero, so readers can tell a
            // missing value from a zero one.
            Assert.Equal(decimal.MinValue, w.P_9B);
            Assert.Equal(decimal.MinValue, w.P_10);
            Assert.Equal(decimal.MinValue, w.P_11A);
            Assert.Equal(decimal.MinValue, w.KwotaAkcyzy);
            Assert.Equal(decimal.MinValue, fa.FaWiersze[1].KursWaluty);
            Assert.Equal(1, fa.Platnosc.PlatnoscInna);
            Assert.Equal("Kompensata", fa.Platnosc.OpisPlatnosci);
            Assert.Equal(100M, fa.Platnosc.ZaplatyCzesciowe[0].KwotaZaplatyCzesciowej);
            Assert.Equal(new DateTime(2024, 3, 29), fa.Platnosc.TerminyPlatnosci[0].Termin);
            Assert.Equal("61109010140000071219812874", fa.Platnosc.RachunekBankowy);
            eFaktura_ZamowienieWiersz z = fa.Zamowienie.ZamowienieWiersze[0];
            Assert.Equal(2.5M, z.P_8BZ);
            Assert.Equal(40.123M, z.P_9AZ);
            Assert.Equal(4.123456M, z.KursWalutyZ);
            Assert.Equal(decimal.MinValue, z.P_9BZ);
        }

        [Fact]
        public void ZapisIOdczyt_Korekta()
        {
            eFaktura fa = Faktura();
            fa.RodzajFaktury = "KOR";
            fa.PrzyczynaKorekty = "Błędna cena";
            fa.NrFaKorygowanej = "FV/1/03/2024";
            fa.DataWystFaKorygowanej = new DateTime(2024, 3, 1);
            fa.OkresFaKorygowanej = "03/2024";
            fa.NrFaKorygowany = "FV/1/03/2024/K";
            string plik = Zapisz(fa);
            Assert.Null(KatalogAplikacji.Domena.Validate(plik));
            eFaktura wczytana = new eFaktura();
            Assert.True(wczytana.LoadFromFile(plik));
            File.Delete(plik);

            Assert.Equal("KOR", wczytana.RodzajFaktury);
            Assert.Equal("Błędna cena", wczytana.PrzyczynaKorekty);
            Assert.Equal("FV/1/03/2024", wczytana.NrFaKorygowanej);
            Assert.Equal(new DateTime(2024, 3, 1), wczytana.DataWystFaKorygowanej);
            Assert.Equal("03/2024", wczytana.OkresFaKorygowanej);
            Assert.Equal("FV/1/03/2024/K", wczytana.NrFaKorygowany);
        }

        [Fact]
        public void Odczyt_PlikZPrefiksemTnsIPustaKwota()
        {
            string blad;
            string xml = Faktura().SaveToString(out blad);
            // An empty P_13_7 element is inserted, and it must load as 0.
            xml = xml.Replace("<P_15>", "<P_13_7></P_13_7><P_15>");
            // Every tag gets a tns: prefix and the default namespace becomes the tns prefix. For
            // example, "</P_2>" becomes "</tns:P_2>". The lookahead skips "<?" and "<!"
            // constructs.
            string tns = Regex.Replace(xml, "<(/?)(?![?!])", "<$1tns:").Replace(" xmlns=", " xmlns:tns=");

            eFaktura fa = Wczytaj(tns);

            Assert.Equal("FA", fa.KodFormularza);
            Assert.Equal("2", fa.WariantFormularza);
            Assert.Equal("FV/15/03/2024", fa.P_2);
            Assert.Equal(0M, fa.P_13_7);
            Assert.Equal("Usługa doradcza", fa.FaWiersze[0].P_7);
        }

        [Fact]
        public void SaveToString_RownyPlikowi()
        {
            eFaktura fa = Faktura();
            string blad;
            string xml = fa.SaveToString(out blad);
            Assert.Null(blad);
            string plik = Zapisz(fa);
            // SaveToString must match the file byte for byte, so both save paths format the
            // document the same way.
            Assert.Equal(File.ReadAllText(plik), xml);
            File.Delete(plik);
            // Decimals keep a dot despite pl-PL and gain no trailing zeros: 45.07 stays 45.07.
            Assert.Contains("<P_8B>1.123456</P_8B>", xml);
            Assert.Contains("<P_9A>40.123</P_9A>", xml);
            Assert.Contains("<KursWaluty>4.123456</KursWaluty>", xml);
            Assert.Contains("<P_11>45.07</P_11>", xml);
            Assert.Contains("<GLN>5901234123457</GLN>", xml);
            Assert.DoesNotContain("<P_9B>", xml);
        }

        [Fact]
        public void Walidacja_FA2IFA3()
        {
            string plik = Zapisz(Faktura());
            string xml = File.ReadAllText(plik);
            Assert.Null(KatalogAplikacji.Domena.Validate(plik));
            // Validate reads a file and ValidateXmlString takes the same text in memory; both must
            // accept it.
            Assert.Null(KatalogAplikacji.Domena.ValidateXmlString(xml));
            File.Delete(plik);

            // Replacing the namespace URI and the form code yields the same invoice as the newer
            // form, which must validate through the same entry point.
            string fa3 = xml.Replace("http://crd.gov.pl/wzor/2023/06/29/12648/", "http://crd.gov.pl/wzor/2025/06/25/13775/").Replace("FA (2)", "FA (3)");
            Assert.Null(KatalogAplikacji.Domena.ValidateXmlString(fa3));
        }

        [Fact]
        public void Walidacja_BledyNumerowane()
        {
            eFaktura fa = Faktura();
            fa.P_2 = null;
            string blad;
            // Two faults are introduced: P_2 is dropped and P_1 gets month 13, so two numbered
            // errors are expected.
            string xml = fa.SaveToString(out blad).Replace("<P_1>2024-03-15</P_1>", "<P_1>2024-13-45</P_1>");

            string wynik = KatalogAplikacji.Domena.ValidateXmlString(xml);
            // Errors are numbered from 1 and separated by newlines, so the text starts with "1. "
            // and contains "\n2. ".
            Assert.StartsWith("1. ", wynik);
            Assert.Contains("\n2. ", wynik);
            Assert.Contains("P_1", wynik);
            Assert.Contains("P_2", wynik);

            string plik = Path.GetTempFileName();
            File.WriteAllText(plik, xml);
            Assert.Equal(wynik, KatalogAplikacji.Domena.Validate(plik));
            File.WriteAllText(plik, xml.Replace("FA (2)", "FA"));
            // Once the form code text is gone the file is not recognised, and a fixed message
            // comes back instead of schema errors.
            Assert.Equal("Nieprawidłowy plik", KatalogAplikacji.Domena.Validate(plik));
            // Called directly, outside the application domain, the string variant must return the
            // same message.
            Assert.Equal("Nieprawidłowy plik", FA_Validation.ValidateXmlString(xml.Replace("FA (2)", "FA")));
            File.Delete(plik);

            // Stara walidacja FA (2) daje te same numerowane błędy.
            Assert.Equal(wynik, eFaktura_Validation.ValidateXmlString(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "fa2.xsd"), xml));
        }

        [Fact]
        public void Wydruk_Html()
        {
            string plik = Zapisz(Faktura());
            string html = KatalogAplikacji.Domena.PrepareHtml(plik);
            Assert.Contains("FV/15/03/2024", html);
            Assert.Contains("Usługa doradcza", html);
            Assert.Contains("Nabywca S.A.", html);
            Assert.Contains("369", html);

            string fa3 = File.ReadAllText(plik).Replace("http://crd.gov.pl/wzor/2023/06/29/12648/", "http://crd.gov.pl/wzor/2025/06/25/13775/").Replace("FA (2)", "FA (3)");
            Assert.Contains("Materiały", KatalogAplikacji.Domena.PrepareHtmlFromXmlString(fa3));
            // A bare root element with no known namespace gives an empty string.
            Assert.Equal("", FA_Validation.PrepareHtmlFromXmlString("<Faktura/>"));
            File.Delete(plik);

            // Faktura w EUR: P_14_xW to VAT w złotych.
            eFaktura eur = Faktura();
            eur.KodWaluty = "EUR";
            eur.P_14_1W = 248.49M;
            string blad;
            html = KatalogAplikacji.Domena.PrepareHtmlFromXmlString(eur.SaveToString(out blad));
            // Amounts are followed by a non-breaking space and a currency code: 69 takes the
            // invoice currency, and 248.49 takes PLN and keeps its dot.
            Assert.Contains("69\u00a0EUR", html);
            Assert.Contains("248.49\u00a0PLN", html);
        }

        [Fact]
        public void Pomocnicze_NIPIKraje()
        {
            Assert.Equal("DE", eFaktura.GetKodKrajuFromNIP("de123456789"));
            Assert.Equal("PL", eFaktura.GetKodKrajuFromNIP("5260250995"));
            Assert.Equal("PL", eFaktura.GetKodKrajuFromNIP(" "));
            // A prefix made of letters is uppercased; digits only or blank mean PL; a single
            // leading letter is returned as it stands.
            Assert.Equal("D", eFaktura.GetKodKrajuFromNIP("D1"));
            Assert.Equal("de", eFaktura.GetPrefiksFromNIP("de123"));
            Assert.Null(eFaktura.GetPrefiksFromNIP("123"));
            // The country prefix, spaces and dashes are removed: "PL 123-45 67" becomes "1234567".
            Assert.Equal("1234567", eFaktura.PrepareNIPRemovePrefix("PL 123-45 67"));
            Assert.True(eFaktura.IsKodKrajuUE("el"));
            // The EU check is case-insensitive and treats PL as false, while the PL check also
            // counts blank as Poland.
            Assert.False(eFaktura.IsKodKrajuUE("PL"));
            Assert.True(eFaktura.IsKodKrajuPL("pl"));
            Assert.True(eFaktura.IsKodKrajuPL(" "));
            Assert.False(eFaktura.IsKodKrajuPL("DE"));
            Assert.True(eFaktura.IsKodKrajuNOUE("US"));
            Assert.False(eFaktura.IsKodKrajuNOUE("de"));
            // An empty code is treated neither as non-EU nor as EU.
            Assert.False(eFaktura.IsKodKrajuNOUE(""));
            Assert.Equal("Niemcy", eFaktura.GetKrajFromPodmiot(new eFaktura_Podmiot { KodKraju = "DE" }));
            // Known codes give a country name, other codes come back uppercased, and a null party
            // falls back to Polska.
            Assert.Equal("US", eFaktura.GetKrajFromPodmiot(new eFaktura_Podmiot { KodKraju = "us" }));
            Assert.Equal("Polska", eFaktura.GetKrajFromPodmiot(null));
        }

        [Fact]
        public void Pomocnicze_Adres()
        {
            Assert.Equal("5", eFaktura.GetNrDomuFromAdress("Jasna 5/6"));
            Assert.Equal("12", eFaktura.GetNrDomuFromAdress("Nowy Świat 12\\3"));
            // A slash or backslash splits house and flat number, while an "m" form is kept whole
            // as the house number and yields no flat number.
            Assert.Equal("5 m 6", eFaktura.GetNrDomuFromAdress("Jasna 5 m 6"));
            Assert.Null(eFaktura.GetNrDomuFromAdress("Jasna"));
            Assert.Equal("6", eFaktura.GetNrLokaluFromAdress("Jasna 5/6"));
            Assert.Null(eFaktura.GetNrLokaluFromAdress("Jasna 5 m 6"));
            Assert.Equal("Aleja Róż", eFaktura.GetUlicaFromAdress("Aleja Róż 3"));
            Assert.Equal("Jasna", eFaktura.GetUlicaFromAdress("Jasna"));
            Assert.Null(eFaktura.GetUlicaFromAdress(" "));
            Assert.Equal(new[] { "65-001", "Zielona Góra" }, eFaktura.GetPostcodeAndCity(new eFaktura_Podmiot { AdresL2 = "65-001 Zielona Góra" }));
            // Without a postal code, and also with no second address line, the result is a pair of
            // empty strings.
            Assert.Equal(new[] { "", "" }, eFaktura.GetPostcodeAndCity(new eFaktura_Podmiot { AdresL2 = "Warszawa" }));
            Assert.Equal(new[] { "", "" }, eFaktura.GetPostcodeAndCity(new eFaktura_Podmiot()));
            Assert.Equal("Nabywca", eFaktura.GetNazwaFromPodmiot(new eFaktura_Podmiot { Nazwa = "Nabywca" }));
            Assert.Equal("", eFaktura.GetAdresFromPodmiot(null));
        }

        [Fact]
        public void Pomocnicze_WalutaPlatnoscLiczby()
        {
            eFaktura fa = new eFaktura();
            Assert.Equal("Złoty", eFaktura.GetWalutaFromEfaktura(fa));
            fa.KodWaluty = "eur";
            Assert.Equal("Euro", eFaktura.GetWalutaFromEfaktura(fa));
            fa.KodWaluty = "chf";
            // Known codes map to a name case-insensitively; others come back uppercased; an empty
            // code gives Złoty.
            Assert.Equal("CHF", eFaktura.GetWalutaFromEfaktura(fa));

            Assert.Equal("Gotówka", eFaktura.GetFormaPlatnosciFromEfaktura(fa));
            fa.Platnosc = new eFaktura_Platnosc { FormaPlatnosci = 6 };
            Assert.Equal("Przelew", eFaktura.GetFormaPlatnosciFromEfaktura(fa));
            fa.Platnosc.PlatnoscInna = 1;
            // PlatnoscInna without a description falls back to Gotówka; once a description is set,
            // that description is the result.
            Assert.Equal("Gotówka", eFaktura.GetFormaPlatnosciFromEfaktura(fa));
            fa.Platnosc.OpisPlatnosci = "Kompensata";
            Assert.Equal("Kompensata", eFaktura.GetFormaPlatnosciFromEfaktura(fa));
            fa.Platnosc = new eFaktura_Platnosc { FormaPlatnosci = 9 };
            // FormaPlatnosci 9 is not mapped here and gives the Gotówka fallback.
            Assert.Equal("Gotówka", eFaktura.GetFormaPlatnosciFromEfaktura(fa));

            Assert.Equal(12.5M, eFaktura.ToDecimalSafe("12.5"));
            Assert.Equal(12.5M, eFaktura.ToDecimalSafe("12,5"));
            // Dot and comma are both accepted, and text that is not a number throws exactly
            // System.Exception.
            Assert.Throws<Exception>(() => eFaktura.ToDecimalSafe("abc"));
            Assert.Equal(decimal.MinValue, eFaktura.PrepareNullDecimal(" "));
            Assert.Null(eFaktura.PrepareNullString(" "));
            // The &, < and > characters are removed without a replacement, so "A & B <x>" keeps
            // two spaces: "A  B x".
            Assert.Equal("A  B x", eFaktura.PrepareNullString("A & B <x>"));
            Assert.Equal("zw", eFaktura.PrepareVAT(" ZW "));
            // The rate is trimmed and lowercased, and null defaults to "23".
            Assert.Equal("23", eFaktura.PrepareVAT(null));
            Assert.Equal("2024-03-15T10:05:00Z", eFaktura.PrepareDateTime(new DateTime(2024, 3, 15, 10, 5, 0, DateTimeKind.Utc)));
            // A date in 1900 counts as empty even when it carries a time of day.
            Assert.True(eFaktura.IsDateNull(new DateTime(1900, 1, 1, 12, 0, 0)));
        }

        [Fact]
        public void CurrencyRound_PolowaOdZera()
        {
            // Midpoints round away from zero: 2.745 gives 2.75 and −2.745 gives −2.75, where
            // banker's rounding would give 2.74.
            Assert.Equal(2.75M, eFaktury.CurrencyRound.Round(2.745M, 2));
            Assert.Equal(-2.75M, eFaktury.CurrencyRound.Round(-2.745M, 2));
#pragma warning disable 618
            // The obsolete double overload must give 2.68, although the double nearest 2.675 lies
            // just below it.
            Assert.Equal(2.68, eFaktury.CurrencyRound.Round(2.675, 2));
#pragma warning restore 618
        }
    }
}
