/*
 * Exercises the JpkVat7 helpers: number, boolean and date conversion in DB, rounding, per-user
 * saving of window size and search choices, paint suspension, and the search panel's title tab and
 * colours. Every test starts under the Polish culture set in the constructor. The DB test switches
 * to US English partway through and then switches back. The settings tests wrap their body in
 * PierwszeUruchomienie. The Windows Forms tests show real forms and read Paint events or pixels
 * rather than internal state.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using JpkVat7;
using Xunit;

namespace Tests
{
    public class JpkVat7Tests
    {
        public JpkVat7Tests()
        {
            Thread.CurrentThread.CurrentCulture = new CultureInfo("pl-PL");
        }

        [Fact]
        public void DB_LiczbyIDaty()
        {
            // MakeDbNumber turns either separator into a dot, or into the separator of the
            // NumberFormat passed in, here the Polish comma.
            Assert.Equal("12.5", DB.MakeDbNumber("12,5"));
            Assert.Equal("12.5", DB.MakeDbNumber("12.5"));
            Assert.Equal("12,5", DB.MakeDbNumber("12.5", new CultureInfo("pl-PL").NumberFormat));
            // Unparseable text throws exactly Exception; Assert.Throws would fail for a derived
            // type.
            Assert.Throws<Exception>(() => DB.MakeDbNumber("dwanaście"));
            Assert.Equal(12.5M, DB.ToDecimalSafe("12,5"));
            Assert.Equal(12.5M, DB.ToDecimalSafe("12.5"));
            Assert.Throws<Exception>(() => DB.ToDecimalSafe("abc"));
            Assert.Equal(12.5, DB.ToDoubleSafe("12,5"));
            Assert.Equal(12.5, DB.ToDoubleSafe("12.5"));
            // An empty string throws rather than giving zero.
            Assert.Throws<Exception>(() => DB.ToDoubleSafe(""));
            // A no-break space used as a group separator is removed before converting.
            Assert.Equal("1234.5", DB.MakeDbNumber("1\u00a0234,5"));
            // Kultura, w której przecinek grupuje cyfry: "12,5" to nadal 12,5, nie 125.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
            Assert.Equal("12.5", DB.MakeDbNumber("12,5"));
            Assert.Equal(12.5M, DB.ToDecimalSafe("12,5"));
            Assert.Equal(12.5, DB.ToDoubleSafe("12,5"));
            Thread.CurrentThread.CurrentCulture = new CultureInfo("pl-PL");
            // ToBoolSafe treats the text "True" and the integer 1 as true, but not the string "1";
            // null gives false.
            Assert.True(DB.ToBoolSafe("True"));
            Assert.True(DB.ToBoolSafe(1));
            Assert.False(DB.ToBoolSafe("1"));
            Assert.False(DB.ToBoolSafe(null));

            DateTime dt = new DateTime(2024, 3, 5, 7, 8, 9);
            // Date parts are not zero-padded, and the R form uses slashes and drops the seconds.
            Assert.Equal("2024-3-5", DB.ToUDateString(dt));
            Assert.Equal("2024-3-5 7:8:9", DB.ToUDateTimeString(dt));
            Assert.Equal("2024/3/5 7:8", DB.ToUDateTimeStringR(dt));
        }

        [Fact]
        public void CurrencyRound_PolowaOdZera()
        {
            Assert.Equal(2.68, JpkVat7.CurrencyRound.Round(2.675, 2));
            Assert.Equal(-2.68, JpkVat7.CurrencyRound.Round(-2.675, 2));
            // A value already at the requested precision, even one as small as 0.00001, comes back
            // unchanged.
            Assert.Equal(0.00001, JpkVat7.CurrencyRound.Round(0.00001, 5));
            Assert.Equal(2.35M, JpkVat7.CurrencyRound.Round(2.345M, 2));
        }

        /// <summary>
        /// Pierwsze uruchomienie programu: pusty katalog ustawień użytkownika (pod Mono
        /// XDG_DATA_HOME), usuwany po teście. Każda domena to osobne uruchomienie programu.
        /// </summary>
        static void PierwszeUruchomienie(Action test)
        {
            // A new GUID names a directory that does not exist yet, so the code under test finds
            // no saved settings.
            string katalog = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", katalog);
            try
            {
                test();
            }
            finally
            {
                // Runs even when the test fails: the variable is cleared so later tests use the
                // normal location, and the directory is removed if it was created.
                Environment.SetEnvironmentVariable("XDG_DATA_HOME", null);
                if (Directory.Exists(katalog)) Directory.Delete(katalog, true);
            }
        }

        [Fact]
        public void FormSizeSerializer_ZapamietujeRozmiarIStan()
        {
            PierwszeUruchomienie(() =>
            {
                KatalogAplikacji.Nowa().SerializeForm("TestRozmiaru", new Size(612, 345), FormWindowState.Normal);
                // The second save, with a minimized window, does not overwrite the first: the next
                // run still reads 612×345 and Normal.
                KatalogAplikacji.Nowa().SerializeForm("TestRozmiaru", new Size(200, 200), FormWindowState.Minimized);

                FormWindowState stan;
                KatalogAplikacji kolejne = KatalogAplikacji.Nowa();
                Assert.Equal(new Size(612, 345), kolejne.DeSerializeForm("TestRozmiaru", out stan));
                Assert.Equal(FormWindowState.Normal, stan);
                // A window that was never saved gets the default size of 321×234.
                Assert.Equal(new Size(321, 234), kolejne.DeSerializeForm("NieznaneOkno", out stan));
            });
        }

        [Fact]
        public void SearchSerializer_ZapamietujeWyszukiwanie()
        {
            PierwszeUruchomienie(() =>
            {
                DateTime poczatek = new DateTime(2024, 2, 1);
                DateTime koniec = new DateTime(2024, 2, 29);
                KatalogAplikacji.Nowa().SerializeSearch("TestWyszukiwania", "Kontrahent", "Poprzedni miesiąc", poczatek, koniec);

                object[] odczyt = KatalogAplikacji.Nowa().DeSerializeSearch("TestWyszukiwania");
                // The field, the range and both dates come back as one object array in the order
                // they were saved, with the dates as DateTime values.
                Assert.Equal(new object[] { "Kontrahent", "Poprzedni miesiąc", poczatek, koniec }, odczyt);
            });
        }

        [Fact]
        public void SuspendUpdate_ZLicznikiemIWyjatkami()
        {
            using (Form f = new Form { Name = "TestZawieszania" })
            {
                Panel panel = new Panel();
                Panel pominiety = new Panel();
                TabControl zakladki = new TabControl();
                TabPage strona = new TabPage("Strona");
                Label etykieta = new Label();
                strona.Controls.Add(etykieta);
                zakladki.TabPages.Add(strona);
                f.Controls.AddRange(new Control[] { panel, pominiety, zakladki });
                // The form is shown and pending messages are pumped first, so the later Paint
                // counts come only from the Resume calls.
                f.Show();
                Application.DoEvents();
                int odswiezenia = 0, pominiete = 0;
                panel.Paint += (s, e) => odswiezenia++;
                pominiety.Paint += (s, e) => pominiete++;

                SuspendUpdate.Suspend(f);
                SuspendUpdate.Suspend(f);
                // Two Suspends and one Resume already repaint the panel.
                SuspendUpdate.Resume(f);
                Assert.True(odswiezenia > 0);

                odswiezenia = 0;
                // The extra Resume then triggers no further paint.
                SuspendUpdate.Resume(f);
                Assert.Equal(0, odswiezenia);

                List<Control> wyjatki = new List<Control> { pominiety };
                SuspendUpdate.SuspendOutOfControls(f, wyjatki);
                pominiete = 0;
                // Controls in the exception list are left out: the excluded panel gets no paint on
                // resume, while the other panel does.
                SuspendUpdate.ResumeOutOfControls(f, wyjatki);
                Assert.True(odswiezenia > 0);
                Assert.Equal(0, pominiete);
            }
        }

        [Fact]
        public void SearchPanel_TytulIKolor()
        {
            using (Form f = new Form())
            {
                SearchPanel panel = new SearchPanel { Size = new Size(400, 80) };
                Label wczesniejsza = new Label();
                panel.Controls.Add(wczesniejsza);
                f.Controls.Add(panel);
                f.Show();
                Assert.Equal("Wyszukiwanie", panel.Title);

                panel.FillColor = Color.FromArgb(255, 200, 0);
                Label pozniejsza = new Label { BackColor = Color.White };
                panel.Controls.Add(pozniejsza);
                // Setting FillColor recolours children already on the panel; a child added
                // afterwards keeps its own white.
                Assert.Equal(Color.FromArgb(255, 200, 0), wczesniejsza.BackColor);
                Assert.Equal(Color.White, pozniejsza.BackColor);
                // Children are removed so the tab measurement samples only the panel's own
                // drawing.
                panel.Controls.Clear();

                int krotka = SzerokoscZakladki(panel);
                panel.Title = "Wyszukiwanie dokumentów sprzedaży";
                int dluga = SzerokoscZakladki(panel);
                Assert.True(krotka > 20);
                // A longer title must widen the tab by more than 50 pixels.
                Assert.True(dluga > krotka + 50);

                bool odswiezony = false;
                panel.Invalidated += (s, e) => odswiezony = true;
                panel.Title = "Wyszukiwanie";
                // Assigning Title invalidates the panel, even when the text returns to the
                // default.
                Assert.True(odswiezony);
            }
        }

        /// <summary>
        /// Szerokość zakładki z tytułem: liczba pikseli koloru wypełnienia w pasku nad panelem.
        /// </summary>
        static int SzerokoscZakladki(SearchPanel panel)
        {
            using (Bitmap b = new Bitmap(panel.Width, panel.Height))
            {
                panel.DrawToBitmap(b, new Rectangle(0, 0, panel.Width, panel.Height));
                // The middle of row 50 must already be in the fill colour before the tab row is
                // measured.
                Assert.Equal(panel.FillColor.ToArgb(), b.GetPixel(panel.Width / 2, 50).ToArgb());
                // x starts at 1 and stops at the first pixel in row 3 that differs from the fill,
                // so a fill running through pixel 40 returns 41.
                int x = 1;
                while (x < panel.Width && b.GetPixel(x, 3).ToArgb() == panel.FillColor.ToArgb()) x++;
                return x;
            }
        }
    }
}
