/*
 * Three horizontal positions for a player profile feature: left, center and right.
 */
namespace BRITEVEX.PlayerProfile.Model
{
	public enum PlayerProfileFeaturePosition
	{
		Left,
		Center,
		Right
	}
}
