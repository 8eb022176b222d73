/*
 * Abbreviates a number with K, M, B or T after rounding it to a whole number. GetScale finds the
 * largest scale not above the value, and the integer part of the quotient comes first.
 * GetFractionalPart then adds up to fractionDigits digits, left-padded with zeros and stripped of
 * trailing zeros. Values below 1000, negatives included, print in plain invariant form.
 */
using BRITEVEX.TextValueFormatter.Contracts;
using System;
using System.Globalization;

namespace BRITEVEX.TextValueFormatter.Implementation
{
	public class NumberShortFormatter : IValueFormatter
	{
		private readonly int _fractionDigits;
		
		public NumberShortFormatter(int fractionDigits)
		{
			_fractionDigits = fractionDigits;
		}

		public string Format(double value)
		{
			value = Math.Round(value);

			var scaleModel = GetScale(value);

			if (scaleModel == null)
			{
				return value.ToString(CultureInfo.InvariantCulture);
			}

			// With two digits, 1234567 has scale 1e6 and part 1, and its fraction is 234567 /
			// 10000 = 23, giving "1.23M". 1500000 gives fraction 50, which is trimmed to "1.5M".
			int part = (int)(value / scaleModel.Scale);
			string fraction = GetFractionalPart(scaleModel.Scale, value);
			return part.ToString() + (fraction != string.Empty ? "." + fraction : string.Empty) + scaleModel.Suffix;
		}
		
		private string GetFractionalPart(double scale, double value)
		{
			int fraction = (int)((value % scale) /(scale / Math.Pow(10, _fractionDigits)));

			if (fraction == 0)
			{
				return string.Empty;
			}

			return RemovePostfixZero(AddZeroToPrefix(_fractionDigits, fraction));
		}

		/// <summary>
		/// Left padding keeps the digit position: fraction 5 with two digits becomes "05", so
		/// 1050000 reads "1.05M".
		/// </summary>
		private static string AddZeroToPrefix(int fraction, int value)
		{
			string strValue = value.ToString();
			int zeroCount = fraction - strValue.Length;

			for (int i = 0; i < zeroCount; i++)
			{
				strValue = "0" + strValue;
			}

			return strValue;
		}

		/// <summary>
		/// Runs Length + 1 passes, each dropping at most one trailing zero; a nonzero fraction
		/// always keeps at least one digit.
		/// </summary>
		private static string RemovePostfixZero(string resultString)
		{
			for (int i = resultString.Length; i >= 0; i--)
			{
				int lastIndex = resultString.Length - 1;

				if (resultString[lastIndex].Equals('0'))
				{
					resultString = resultString.Remove(lastIndex);
				}
			}

			return resultString;
		}

		private class ScaleModel
		{
			public readonly double Scale;
			public readonly string Suffix;

			public ScaleModel(double scale, string suffix)
			{
				Scale = scale;
				Suffix = suffix;
			}
		}

		private static readonly ScaleModel[] ScalesArray = new[]
		{
			new ScaleModel(1000, "K"),
			new ScaleModel(1000 * 1000, "M"),
			new ScaleModel(1000 * 1000 * 1000, "B"),
			new ScaleModel(1000000000000, "T"),
		};


		private static ScaleModel GetScale(double value)
		{
			ScaleModel model = null;

			foreach (ScaleModel scaleModel in ScalesArray)
			{
				if (scaleModel.Scale <= value && (model == null || scaleModel.Scale > model.Scale))
				{
					model = scaleModel;
				}
			}

			return model;
		}
	}
}
