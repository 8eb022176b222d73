/*
 * Shortens a number into an invariant-culture string whose pattern depends on a format token and
 * on the value. The tokens "baseFormat", "$F1", "$F0" and "$F3" replace the pattern with "#,0" and
 * set the decimals. "$F2", or any value of 1000 or more, scales the value down and appends a K, M,
 * B or T suffix. Otherwise, values of 10 or more print floored, and smaller ones, negatives
 * included, get ".00".
 */
using BRITEVEX.TextValueFormatter.Contracts;
using System;
using System.Globalization;

namespace BRITEVEX.TextValueFormatter.Implementation
{
	public class StaticFormatterShort : IValueFormatter
	{
		private const int Digits = 3;

		private const int MaxRoundingDigits = 15;

		private string _format;
        
        private readonly double _digitsPower;
		
		public StaticFormatterShort(string format = "#,0")
		{
			this._format = format;
			_digitsPower = Math.Pow(10.0, Digits);
		}

		public string Format(double value)
		{
			return ConvertNumberToShortenedString(value, Digits, this._format);
		}
		
		/// <summary>
		/// A non-null format replaces the stored pattern, so it persists for later Format and
		/// GetFormat calls on this instance.
		/// </summary>
		public string GetFormat(double value, string format = null)
		{
			if (format != null)
			{
				_format = format;
			}

			string result = ConvertNumberToShortenedString(value, Digits, this._format);
			return result;
		}

		/// <summary>
		/// Counts decimals as the first i at which rounding to i places leaves the value unchanged,
		/// capped at 15; 2.5 gives 1.
		/// </summary>
		private static int GetDecimalCount(double val)
		{
			int i = 0;
			for (; i < MaxRoundingDigits && Math.Round(val, i) != val; i++)
			{
			}

			return i;
		}

		public string ConvertNumberToShortenedString(double value, int digits, string format)
		{
			string prefStr = string.Empty;
			double newValue = value;
			
			if (format == "baseFormat" || format == "$F1")
			{
				format = "#,0";
				int decCount = GetDecimalCount(newValue);
				if (decCount == 0)
					newValue = Math.Floor(newValue);
				else if (decCount == 1)
					format = format + ".0";
				else if (decCount > 2)
				{
					newValue = Math.Floor(newValue * 100.0) / 100.0;
					format = format + ".00";
				}
				else
					format = format + ".00";
			}
			else if (format == "$F0")
			{
				format = "#,0";
				// Acts as a ceiling: 2.3 becomes 3, while 2.0 stays 2.
				newValue = Math.Floor(newValue) + (GetDecimalCount(newValue) > 0 ? 1 : 0);
			}
			else if (format == "$F3")
			{
				format = "#,0";
				newValue = Math.Round(newValue);
			}
			else if (value >= _digitsPower || format == "$F2")
			{
				format = "#,0";
				newValue = NormalizeNumberAndGeneratePrefix(value, ref prefStr);
				// With a suffix and below 100, one floored decimal stays, so a normalized 12.34
				// prints 12.3. Larger results, and "$F2" values under 1000 that get no suffix, are
				// floored whole.
				if (newValue < 100.0 && prefStr != string.Empty)
				{
					newValue = Math.Floor(newValue * 10.0) / 10.0;
					if (GetDecimalCount(newValue) > 0)
					{
						format = format + ".0";
					}
				}
				else
				{
					newValue = Math.Floor(newValue);
				}
			}
			else if (value >= 10.0)
			{
				newValue = Math.Floor(newValue);
			}
			else
			{
				if (GetDecimalCount(newValue) > 2)
					newValue = Math.Floor(newValue * 100.0) / 100.0;
				format = format + ".00";
			}

			return newValue.ToString(format, CultureInfo.InvariantCulture) + prefStr;
		}
		
		public double NormalizeNumberAndGeneratePrefix(double value, ref string pref)
		{
			double result = value;
			
			if (value >= FormatterConstants.TRILLION)
			{
				result = value * FormatterConstants.PICO;
				pref = "T";
			}
			else if (value >= FormatterConstants.BILLION)
			{
				result = value * FormatterConstants.NANO;
				pref = "B";
			}
			else if (value >= FormatterConstants.MILLION)
			{
				result = value * FormatterConstants.MICRO;
				pref = "M";
			}
			else if (value >= FormatterConstants.THOUSAND)
			{
				result = value * FormatterConstants.MILLI;
				pref = "K";
			}

			return result;
		}
	}
}
