/*
 * Mole states with explicit values: alive 0, escaped 1, dead 2.
 */
namespace BRITEVEX.MolezillaSocialBonusGame.GameContainer.Models
{
	public enum MoleState
	{
		ALIVE = 0,
		ESCAPED = 1,
		DEAD = 2
	}
}
