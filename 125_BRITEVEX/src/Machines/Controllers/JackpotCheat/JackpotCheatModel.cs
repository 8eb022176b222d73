/*
 * Readonly pair of a jackpot cheat's type label and its integer value.
 */
namespace BRITEVEX.Machines.Controllers.JackpotCheat
{
	public struct JackpotCheatModel
	{
		public readonly string CheatType;
		public readonly int CheatValue;

		public JackpotCheatModel(string cheatType, int cheatValue)
		{
			CheatType = cheatType;
			CheatValue = cheatValue;
		}
	}
}
