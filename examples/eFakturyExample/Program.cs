/*
 * Fills an e-invoice with seller, buyer, two lines and a payment. It saves the invoice to the path
 * in the first argument, checks that file against the schema, and writes an HTML rendering beside
 * it with the .html extension. The header totals agree with the lines: 200 + 100 = 300 net, 69 VAT
 * and 369 gross. A save error stops the run with exit code 1 before validation. A validation
 * message still produces the HTML but also returns 1.
 */
using System;
using System.IO;
using eFaktury;

namespace eFakturyExample
{
    /// <summary>
    /// Buduje fakturę FA (2), zapisuje ją w pliku podanym w argumencie, sprawdza ją schematem
    /// fa2.xsd i zapisuje obok jej wydruk HTML (fa2.xsl).
    /// </summary>
    class Program
    {
        static int Main(string[] args)
        {
            eFaktura fa = new eFaktura();
            fa.DataWytworzeniaFa = DateTime.Now;
            fa.Podmiot1 = new eFaktura_Podmiot { NIP = "5260250995", Nazwa = "Sprzedawca Sp. z o.o.", KodKraju = "PL", AdresL1 = "Jasna 5/6", AdresL2 = "00-001 Warszawa", Email = "biuro@example.com" };
            fa.Podmiot2 = new eFaktura_Podmiot { NIP = "7740001454", Nazwa = "Nabywca S.A.", KodKraju = "PL", AdresL1 = "Długa 12", AdresL2 = "65-001 Zielona Góra" };
            fa.P_1 = new DateTime(2024, 3, 15);
            fa.P_1M = "Warszawa";
            fa.P_2 = "FV/15/03/2024";
            fa.P_6 = new DateTime(2024, 3, 14);
            fa.P_13_1 = 300.00M;
            fa.P_14_1 = 69.00M;
            fa.P_15 = 369.00M;
            fa.RodzajFaktury = "VAT";
            // Each line's P_11 is P_8B × P_9A: 2 × 100 = 200 and 4 × 25 = 100.
            fa.FaWiersze.Add(new eFaktura_FaWiersz { NrWierszaFa = 1, P_7 = "Usługa doradcza", P_8A = "godz.", P_8B = 2, P_9A = 100.00M, P_11 = 200.00M, P_12 = "23" });
            fa.FaWiersze.Add(new eFaktura_FaWiersz { NrWierszaFa = 2, P_7 = "Materiały", P_8A = "szt.", P_8B = 4, P_9A = 25.00M, P_11 = 100.00M, P_12 = "23" });
            fa.Platnosc = new eFaktura_Platnosc { FormaPlatnosci = 6, RachunekBankowy = "61109010140000071219812874" };
            fa.Platnosc.TerminyPlatnosci.Add(new eFaktura_TerminPlatnosci { Termin = new DateTime(2024, 3, 29) });

            string blad;
            // Failure is reported only through the out string; null means the file was written.
            fa.SaveToFile(args[0], out blad);
            if (blad != null)
            {
                Console.WriteLine("Błąd zapisu: " + blad);
                return 1;
            }

            // Validate returns null when the file conforms, otherwise the message that is printed
            // below.
            string wynik = FA_Validation.Validate(args[0]);
            Console.WriteLine(wynik == null ? "Faktura zgodna ze schematem" : wynik);

            string html = Path.ChangeExtension(args[0], ".html");
            File.WriteAllText(html, FA_Validation.PrepareHtml(args[0]));
            Console.WriteLine("Wydruk: " + html);
            return wynik == null ? 0 : 1;
        }
    }
}
