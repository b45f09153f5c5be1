/*
 * Prints a two-item receipt through the COM fiscal printer driver: it opens the port, makes the
 * LBTRSHDR, two LBTRSLN and LBTREXIT calls, then closes, printing each result. If the port does
 * not open, nothing else is sent. The 12.20 passed last equals 2 × 4.50 + 3.20.
 */
using System;
using nordator;

namespace NordatorExample
{
    /// <summary>
    /// Paragon na dwie pozycje przez sterownik drukarki fiskalnej (COM, tylko Windows).
    /// </summary>
    class Program
    {
        static void Main()
        {
            printer drukarka = new printer();
            if (!drukarka.OpenPort(true))
            {
                Console.WriteLine("Nie można otworzyć portu drukarki.");
                return;
            }
            Console.WriteLine("LBTRSHDR: " + drukarka.LBTRSHDR(2));
            Console.WriteLine("LBTRSLN: " + drukarka.LBTRSLN(1, 0, "Chleb", 2, 0, 4.50, 0));
            Console.WriteLine("LBTRSLN: " + drukarka.LBTRSLN(2, 0, "Mleko", 1, 0, 3.20, 0));
            Console.WriteLine("LBTREXIT: " + drukarka.LBTREXIT(12.20));
            Console.WriteLine("Close: " + drukarka.Close());
        }
    }
}
