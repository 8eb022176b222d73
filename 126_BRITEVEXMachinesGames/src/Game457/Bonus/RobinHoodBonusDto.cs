/*
 * Adds the regular bet multiplier and the super multiplier list to the base bonus data, which
 * takes both free-spin counts and the game state.
 */
using BRITEVEX.Machines.Games.Game423.Bonus;
using BRITEVEX.Machines.MiniGames.Common.DataDrivenMiniGame;

namespace BRITEVEX.Machines.Games.Game457.Bonus
{
	public class RobinHoodBonusDto : MontezumaBonusDto
	{
		public readonly int RegularMultiplier;
		public readonly int[] SuperMultipliers;

		public RobinHoodBonusDto(int regularMultiplier, int[] superMultipliers, int regularFreeSpinsCount, 
			int superFreeSpinsCount, BonusGameState bonusGameState) : base(regularFreeSpinsCount, superFreeSpinsCount, bonusGameState)
		{
			// The array reference is stored as passed, not copied.
			SuperMultipliers = superMultipliers;
			RegularMultiplier = regularMultiplier;
		}
	}
}
