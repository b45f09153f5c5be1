using System;

namespace JpkVat7
{
	public static class CurrencyRound
	{
		/// <summary>
		/// Custom rounding function to compensate for systems
		/// where Math.Round doesn't behave properly
		/// </summary>
		public static double Round(double d, int places) 
		{
			decimal dec;
			
			try
			{
				// Going through text keeps 2.675 as 2.675, which then rounds to 2.68.
				dec = JpkVat7.DB.ToDecimalSafe(d);
			}
			catch (Exception)
			{
				// Exponent text such as "1E-05" does not parse, but fixed ten-decimal text does.
				dec = JpkVat7.DB.ToDecimalSafe(d.ToString("F10"));
			}
			return (double) Math.Round(dec, places, MidpointRounding.AwayFromZero);
		}

		/// <summary>
		/// Custom rounding function to compensate for systems
		/// where Math.Round doesn't behave properly
		/// </summary>
		public static decimal Round(decimal d, int places) 
		{
			d = JpkVat7.DB.ToDecimalSafe(d.ToString());
			return Math.Round(d, places, MidpointRounding.AwayFromZero);
		}
	}
}
