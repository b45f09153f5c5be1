using System;
using JaldeVo;

namespace JaldeVoExample
{
    /// <summary>
    /// Odczyt informacji o drukarce i ich wyzerowanie (obiekt COM, tylko Windows).
    /// </summary>
    class Program
    {
        static void Main()
        {
            PELSATRAPrnInfo info = new PELSATRAPrnInfo();
            Console.WriteLine(info.AsString());
            Console.WriteLine("Reset: " + info.Reset());
        }
    }
}
