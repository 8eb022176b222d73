// Stand-in for SF.Common.Utils' percentage helper (maker's framework).
namespace SF.Common.Utils
{
	public static class PercentageExtensions
	{
		/// <summary>
		/// percents is a percentage of value: 200.GetPercentage(15) is 30; the default gives 1%.
		/// </summary>
		public static double GetPercentage(this double value, double percents = 1)
		{
			return percents * value / 100;
		}

		/// <summary>The same for a float (125/Auctions' multipliers).</summary>
		public static float GetPercentage(this float value, float percents = 1)
		{
			return percents * value / 100;
		}
	}
}
