/*
 * Modifier that returns the total bet unchanged and holds nothing to dispose.
 */
namespace BRITEVEX.Machines.Slots.Games.Common.CompositeTotalBet.Modifier
{
	public class DefaultTotalBetModifier: ITotalBetModifier
	{
		public double GetBaseTotalBet(double totalBet)
		{
			return totalBet;
		}

		public void Dispose()
		{
		}
	}
}
