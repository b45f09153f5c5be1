using System;
using System.IO;
using eFaktury;
using Jpk;

namespace Tests
{
    /// <summary>
    /// Wywołuje metody, które czytają pliki z katalogu aplikacji (BaseDirectory + nazwa), w domenie
    /// o katalogu zakończonym separatorem, jak w uruchomionym programie. Domena, w której xunit
    /// uruchamia testy pod Mono, ma katalog bez końcowego separatora.
    /// </summary>
    public class KatalogAplikacji : MarshalByRefObject
    {
        private static KatalogAplikacji domena;

        public static KatalogAplikacji Domena
        {
            get
            {
                if (domena == null)
                {
                    AppDomainSetup setup = new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/', '\\') + Path.DirectorySeparatorChar };
                    AppDomain d = AppDomain.CreateDomain("aplikacja", null, setup);
                    domena = (KatalogAplikacji)d.CreateInstanceAndUnwrap(typeof(KatalogAplikacji).Assembly.FullName, typeof(KatalogAplikacji).FullName);
                }
                return domena;
            }
        }

        public string JpkTest() { return JpkVatTest.JPK(); }
        public string Validate(string plik) { return FA_Validation.Validate(plik); }
        public string ValidateXmlString(string xml) { return FA_Validation.ValidateXmlString(xml); }
        public string PrepareHtml(string plik) { return FA_Validation.PrepareHtml(plik); }
        public string PrepareHtmlFromXmlString(string xml) { return FA_Validation.PrepareHtmlFromXmlString(xml); }
    }
}
