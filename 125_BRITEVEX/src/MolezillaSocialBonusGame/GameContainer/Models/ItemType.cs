/*
 * Item kinds with explicit values: tomato 0, watermelon 1, pumpkin 2.
 */
namespace BRITEVEX.MolezillaSocialBonusGame.GameContainer.Models
{
	public enum ItemType
	{
		TOMATO = 0,
		WATERMELON = 1,
		PUMPKIN = 2
	}
}
