/*
 * Immutable pair of a jackpot's coin amount and its jackpot type.
 */
namespace BRITEVEX.Machines.Networking.Model
{
	public class JackpotPrize
	{
		public readonly double Coins;
		public readonly JackpotType JackpotType;

		public JackpotPrize(double coins, JackpotType jackpotType)
		{
			Coins = coins;
			JackpotType = jackpotType;
		}
	}
}
