/*
 * Fills a monthly VAT register with two sales rows and one purchase row, derives the declaration
 * fields from those rows, saves the XML to the path in the first argument, reads it into a fresh
 * object and prints it. CountDeklaracja runs only after all rows are added, because it builds the
 * declaration totals from them. Reading the file back shows that what was written can be parsed
 * again. The exit code is 0 when both the save and the load succeed and 1 when either fails.
 */
using System;
using Jpk;

namespace JpkExample
{
    /// <summary>
    /// Buduje JPK_V7M z dwóch wierszy sprzedaży i jednego zakupu, liczy deklarację, zapisuje plik
    /// podany w argumencie, wczytuje go z powrotem i wypisuje.
    /// </summary>
    class Program
    {
        static int Main(string[] args)
        {
            JpkVat jpk = new JpkVat();
            jpk.Vat7MK = "M";
            jpk.DataWytworzeniaJPK = DateTime.Now;
            jpk.KodUrzedu = "1471";
            jpk.Rok = "2020";
            jpk.Miesiac = "11";
            jpk.NIP = "5260250995";
            jpk.PelnaNazwa = "Przykładowa Firma Sp. z o.o.";
            jpk.Email = "biuro@example.com";

            jpk.Add(new JpkVatSprzedazWiersz { LpSprzedazy = 1, NrKontrahenta = "1234563218", NazwaKontrahenta = "Odbiorca Pierwszy", DowodSprzedazy = "FV/1/11/2020", DataWystawienia = new DateTime(2020, 11, 3), DataSprzedazy = new DateTime(2020, 11, 3), AmountK19 = 1000.00M, AmountK20 = 230.00M });
            jpk.Add(new JpkVatSprzedazWiersz { LpSprzedazy = 2, NrKontrahenta = "7740001454", NazwaKontrahenta = "Odbiorca Drugi", DowodSprzedazy = "FV/2/11/2020", DataWystawienia = new DateTime(2020, 11, 17), DataSprzedazy = new DateTime(2020, 11, 16), AmountK17 = 200.00M, AmountK18 = 16.00M });
            jpk.Add(new JpkVatZakupWiersz { LpZakupu = 1, NrDostawcy = "5213017228", NazwaDostawcy = "Dostawca", DowodZakupu = "123/2020", DataZakupu = new DateTime(2020, 11, 5), DataWplywu = new DateTime(2020, 11, 6), PurchaseAmountK42 = 500.00M, PurchaseAmountK43 = 115.00M });

            jpk.CountDeklaracja(jpk);
            // The two true flags ask for both the declaration and the register parts; the tests
            // read them back as GenerujDeklaracje and GenerujEwidencje.
            if (!jpk.SaveToFile(args[0], true, true))
            {
                Console.WriteLine("Nie udało się zapisać pliku " + args[0]);
                return 1;
            }

            JpkVat wczytany = new JpkVat();
            if (!wczytany.LoadFromFile(args[0]))
            {
                Console.WriteLine("Nie udało się wczytać pliku " + args[0]);
                return 1;
            }
            Console.WriteLine(wczytany.ToString());
            return 0;
        }
    }
}
