using System;
using System.IO;
using Jpk;
using Xunit;

namespace Tests
{
    public class JpkTests
    {
        [Fact]
        public void JpkVat_ZapisIOdczyt()
        {
            JpkVat jpk = new JpkVat();
            jpk.NIP = "5260250995";
            jpk.PelnaNazwa = "Firma Sp. z o.o.";
            jpk.Rok = "2022";
            jpk.Miesiac = "3";
            jpk.Add(new JpkVatSprzedazWiersz { LpSprzedazy = 1, NrKontrahenta = "1234567890", NazwaKontrahenta = "Odbiorca", DowodSprzedazy = "FV/1/2022", DataWystawienia = new DateTime(2022, 3, 5), DataSprzedazy = new DateTime(2022, 3, 5), AmountK19 = 1000.40M, AmountK20 = 230.09M });
            jpk.Add(new JpkVatZakupWiersz { LpZakupu = 1, NrDostawcy = "9876543210", NazwaDostawcy = "Dostawca", DowodZakupu = "Z/7", DataZakupu = new DateTime(2022, 3, 2), DataWplywu = new DateTime(2022, 3, 3), PurchaseAmountK42 = 400M, PurchaseAmountK43 = 92M });
            jpk.CountDeklaracja(jpk);
            string plik = Path.GetTempFileName();
            Assert.True(jpk.SaveToFile(plik, true, true));

            JpkVat wczytany = new JpkVat();
            Assert.True(wczytany.LoadFromFile(plik));
            File.Delete(plik);

            Assert.Equal("5260250995", wczytany.NIP);
            Assert.Equal("Firma Sp. z o.o.", wczytany.PelnaNazwa);
            Assert.Equal(1000M, wczytany.P_19);
            Assert.Equal(230M, wczytany.P_20);
            Assert.Equal(92M, wczytany.P_43);
            Assert.Equal(jpk.P_51, wczytany.P_51);
            Assert.Equal(138M, wczytany.P_51);
            Assert.Single(wczytany.Sprzedaz);
            Assert.Equal(1000.40M, wczytany.Sprzedaz[0].AmountK19);
            Assert.Equal("FV/1/2022", wczytany.Sprzedaz[0].DowodSprzedazy);
            Assert.Single(wczytany.Zakupy);
            Assert.Equal(92M, wczytany.Zakupy[0].PurchaseAmountK43);
        }
    }
}
