/*
 * Runs calls that read files next to the application inside a second application domain whose base
 * directory ends in exactly one separator. The class derives from MarshalByRefObject, so Nowa gets
 * back a proxy and every method runs in that domain. Domena caches one such proxy for the whole
 * test run. The form and search helpers build throwaway WinForms controls, pass them to the
 * serializers and copy values out. A save through one domain followed by a load through a fresh
 * Nowa domain therefore tests settings that persist between runs.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using eFaktury;
using Jpk;
using JpkVat7;

namespace Tests
{
    /// <summary>
    /// Wywołuje metody, które czytają pliki z katalogu aplikacji (BaseDirectory + nazwa), w domenie
    /// o katalogu zakończonym separatorem, jak w uruchomionym programie. Domena, w której xunit
    /// uruchamia testy pod Mono, ma katalog bez końcowego separatora. Każda nowa domena (Nowa) ma
    /// też własne ustawienia użytkownika, czytane z pliku jak przy kolejnym uruchomieniu programu.
    /// </summary>
    public class KatalogAplikacji : MarshalByRefObject
    {
        /// <summary>
        /// Proxy shared by every test that uses Domena, created on first access; nothing in this
        /// class unloads its domain.
        /// </summary>
        private static KatalogAplikacji domena;

        public static KatalogAplikacji Domena
        {
            get
            {
                // Only the first read creates a domain; later reads return the same proxy, so
                // files and settings seen through Domena stay those of one domain.
                if (domena == null)
                    domena = Nowa();
                return domena;
            }
        }

        public static KatalogAplikacji Nowa()
        {
            // TrimEnd followed by one appended separator gives a single trailing separator
            // whatever the current directory looked like: on Unix both "/x/bin" and "/x/bin/"
            // become "/x/bin/".
            AppDomainSetup setup = new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/', '\\') + Path.DirectorySeparatorChar };
            // Null evidence means the new domain takes the current one's; only ApplicationBase is
            // changed by the setup.
            AppDomain d = AppDomain.CreateDomain("aplikacja", null, setup);
            // The object is constructed inside the new domain and only a proxy crosses back, so
            // the methods below see that domain's BaseDirectory and its own user settings.
            return (KatalogAplikacji)d.CreateInstanceAndUnwrap(typeof(KatalogAplikacji).Assembly.FullName, typeof(KatalogAplikacji).FullName);
        }

        public string JpkTest() { return JpkVatTest.JPK(); }
        /// <summary>
        /// Each forwarder only delegates; it exists so the library call runs on the other domain's
        /// side and only the string result is marshalled back.
        /// </summary>
        public string Validate(string plik) { return FA_Validation.Validate(plik); }
        public string ValidateXmlString(string xml) { return FA_Validation.ValidateXmlString(xml); }
        public string PrepareHtml(string plik) { return FA_Validation.PrepareHtml(plik); }
        public string PrepareHtmlFromXmlString(string xml) { return FA_Validation.PrepareHtmlFromXmlString(xml); }

        public void SerializeForm(string nazwa, Size rozmiar, FormWindowState stan)
        {
            // The form is never shown; it only carries the name, size and window state the
            // serializer reads, and it is disposed right after saving.
            using (Form f = new Form { Name = nazwa, Size = rozmiar, WindowState = stan })
                FormSizeSerializer.SerializeForm(f);
        }

        public Size DeSerializeForm(string nazwa, out FormWindowState stan)
        {
            // The size starts at a fixed value, so a caller can compare the result with it and see
            // whether the deserializer changed anything.
            using (Form f = new Form { Name = nazwa, Size = new Size(321, 234) })
            {
                FormSizeSerializer.DeSerializeForm(f);
                // Values are copied out before the using block disposes the form.
                stan = f.WindowState;
                return f.Size;
            }
        }

        public void SerializeSearch(string nazwa, string pole, string daty, DateTime od, DateTime @do)
        {
            using (Form f = new Form { Name = nazwa })
            {
                // The form supplies only its name; each serializer gets its own fresh control that
                // holds just the value to save.
                SearchSerializer.SerializeFields(f, new ComboBox { Text = pole });
                SearchSerializer.SerializeDates(f, new ComboBox { Text = daty });
                SearchSerializer.SerializeDatesStart(f, new DateTimePicker { Value = od });
                SearchSerializer.SerializeDatesEnd(f, new DateTimePicker { Value = @do });
            }
        }

        /// <summary>
        /// Returns field text, date-range text, start and end in that order, boxed into one object
        /// array so all four values cross the domain boundary in a single call.
        /// </summary>
        public object[] DeSerializeSearch(string nazwa)
        {
            using (Form f = new Form { Name = nazwa })
            {
                ComboBox pola = new ComboBox();
                ComboBox daty = new ComboBox();
                DateTimePicker od = new DateTimePicker();
                DateTimePicker @do = new DateTimePicker();
                SearchSerializer.DeSerializeFields(f, pola);
                SearchSerializer.DeSerializeDates(f, daty);
                SearchSerializer.DeSerializeDatesStart(f, od);
                SearchSerializer.DeSerializeDatesEnd(f, @do);
                return new object[] { pola.Text, daty.Text, od.Value, @do.Value };
            }
        }
    }
}
