/*
 * Formats a number by picking, from a list of ranges, the formatter whose inclusive bounds contain
 * it, and falls back to an error log and a zero string when none does. Subclasses supply their
 * ranges by overriding the protected property.
 */
using Monosyne.Dev;
using BRITEVEX.TextValueFormatter.Contracts;
using BRITEVEX.TextValueFormatter.Model;

namespace BRITEVEX.TextValueFormatter.Implementation.Container
{
	public class RangeFormatContainer : IValueFormatter
	{
		protected virtual RangeFormatterInfo[] RangeFormatterInfos { get; }

		/// <summary>
		/// A null or empty argument leaves the stored ranges unset; the subclasses pass nothing and
		/// supply ranges through their overrides instead.
		/// </summary>
		public RangeFormatContainer(params RangeFormatterInfo[] rangeFormatterInfos)
		{
			if (rangeFormatterInfos != null && rangeFormatterInfos.Length > 0)
			{
				this.RangeFormatterInfos = rangeFormatterInfos;
			}
		}
		
		public string Format(double winAmount)
		{
			var formatter = FindFormatter(winAmount);

			if (formatter == null)
			{
				Log.Error($"RangeFormatContainer - formatter is null for winAmount '{winAmount}'");
				// 0d.ToString() gives the zero text in the current culture.
				return 0d.ToString();
			}

			return formatter.Format(winAmount);
		}
		
		/// <summary>
		/// The loop has no break, so with overlapping ranges the later entry wins: with [0,1000]
		/// then [1000,5000], the value 1000 gets the second formatter.
		/// </summary>
		protected IValueFormatter FindFormatter(double value)
		{
			IValueFormatter formatter = null;
			
			for (int i = 0; i < RangeFormatterInfos.Length; i++)
			{
				var info = RangeFormatterInfos[i];
				//Use double to include max int and avoid conversion problems
				if (info.FormatInfo.RangeStart <= value && info.FormatInfo.RangeEnd >= value)
				{
					formatter = info.Formatter;
				}
			}

			return formatter;
		}
	}
}
