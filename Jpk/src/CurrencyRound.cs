/*
 * Rounds double or decimal amounts to a given number of places, midpoints away from zero, after
 * converting through JpkVat.ToDecimalSafe; a double that conversion rejects is retried as a
 * ten-decimal string.
 */
using System;

namespace Jpk
{
    public static class CurrencyRound
    {
        public static double Round(double d, int places)
        {
            decimal s = 0;
            try
            {
                s = JpkVat.ToDecimalSafe(d);
            }
            catch (Exception)
            {
                s = JpkVat.ToDecimalSafe(d.ToString("F10"));
            }
            return (double)Math.Round(s, places, MidpointRounding.AwayFromZero);
        }

        public static decimal Round(decimal d, int places)
        {
            d = JpkVat.ToDecimalSafe(d.ToString());
            return Math.Round(d, places, MidpointRounding.AwayFromZero);
        }
    }
}
