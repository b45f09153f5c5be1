using System;
using System.Globalization;

namespace JpkVat7
{
	/// <summary>
	/// Static DB conversion.
	/// </summary>
	public class DB
	{
		public static string MakeDbNumber(string s)
		{
			// Output defaults to invariant format, which always writes a dot decimal mark, so
			// "12,5" read under a comma-decimal culture becomes "12.5".
			return DB.MakeDbNumber(s, NumberFormatInfo.InvariantInfo);
		}

		public static string MakeDbNumber(string s,
			NumberFormatInfo formatInfo)
		{
			decimal result = new decimal(0);

			// Check if we can convert string to db number
			bool findCorrectFormat = false;
			try
			{
				// Current culture first; the fallbacks swap one separator for the other so either
				// decimal mark can parse. Grouping is read only where the group separator is not
				// one of the two marks (see Styl), else "12,5" would parse as 125. Null gives 0, as
				// from Convert.
				result = s == null ? new decimal(0) : Decimal.Parse(s, Styl(NumberStyles.Number));
			}
			catch (Exception)
			{
				findCorrectFormat = true;
			}

			if (findCorrectFormat) 
			{
				findCorrectFormat = false;
				try
				{
					result = Decimal.Parse(s.Replace('.', ','), Styl(NumberStyles.Number));
				}
				catch (Exception)
				{
					findCorrectFormat = true;
				}

				if (findCorrectFormat)
				{
					try
					{
						result = Decimal.Parse(s.Replace(',', '.'), Styl(NumberStyles.Number));
					}
					catch (Exception)
					{
						// Reached when all three attempts fail, including on empty text; the parse
						// error is not kept.
						throw new Exception();
					}
				}
			}

			return result.ToString(formatInfo);
		}

		public static decimal ToDecimalSafe(object value)
		{
			decimal result = new decimal(0);
			// A null value throws here, before any parsing.
			string s = value.ToString();

			// Check if we can convert string to db number
			bool findCorrectFormat = false;
			try
			{
				result = Decimal.Parse(s, Styl(NumberStyles.Number));
			}
			catch (Exception)
			{
				findCorrectFormat = true;
			}

			if (findCorrectFormat) 
			{
				findCorrectFormat = false;
				try
				{
					result = Decimal.Parse(s.Replace('.', ','), Styl(NumberStyles.Number));
				}
				catch (Exception)
				{
					findCorrectFormat = true;
				}

				if (findCorrectFormat)
				{
					try
					{
						result = Decimal.Parse(s.Replace(',', '.'), Styl(NumberStyles.Number));
					}
					catch (Exception)
					{
						throw new Exception();
					}
				}
			}

			return result;
		}

		public static double ToDoubleSafe(object value)
		{
			double result = 0.0;
			string s = value.ToString();

			// Check if we can convert string to db number
			bool findCorrectFormat = false;
			try
			{
				result = Double.Parse(s, Styl(NumberStyles.Float | NumberStyles.AllowThousands));
			}
			catch (Exception)
			{
				findCorrectFormat = true;
			}

			if (findCorrectFormat) 
			{
				findCorrectFormat = false;
				try
				{
					result = Double.Parse(s.Replace('.', ','), Styl(NumberStyles.Float | NumberStyles.AllowThousands));
				}
				catch (Exception)
				{
					findCorrectFormat = true;
				}

				if (findCorrectFormat)
				{
					try
					{
						result = Double.Parse(s.Replace(',', '.'), Styl(NumberStyles.Float | NumberStyles.AllowThousands));
					}
					catch (Exception)
					{
						throw new Exception();
					}
				}
			}

			return result;
		}

		/// <summary>
		/// The styles of Convert (Number for decimal, Float with thousands for double), without
		/// grouping where the current culture's group separator is "." or ",".
		/// </summary>
		private static NumberStyles Styl(NumberStyles styl)
		{
			string grupa = NumberFormatInfo.CurrentInfo.NumberGroupSeparator;
			if (grupa == "." || grupa == ",")
				styl &= ~NumberStyles.AllowThousands;
			return styl;
		}

		public static string ToUDateString(DateTime dt)
		{
			// Month and day are not zero-padded, so these strings do not sort as text in date
			// order.
			return dt.Year.ToString() + "-" + dt.Month + "-" + dt.Day.ToString();
		}

		public static string ToUDateTimeString(DateTime dt)
		{
			return dt.Year.ToString() + "-" + dt.Month + "-" + dt.Day.ToString() + " " +
				dt.Hour + ":" + dt.Minute + ":" + dt.Second;
		}

		public static string ToUDateTimeStringR(DateTime dt)
		{
			return dt.Year.ToString() + "/" + dt.Month + "/" + dt.Day.ToString() + " " +
				dt.Hour.ToString() + ":" + dt.Minute.ToString();
		}

		public static bool ToBoolSafe(object value)
		{
			bool result = false;

			// Values Convert cannot turn into a bool, such as the text "1" or "yes", yield false
			// instead of throwing.
			try
			{
				result = System.Convert.ToBoolean(value);
			}
			catch(Exception)
			{
				result = false;
			}

			return result;
		}
	}
}
