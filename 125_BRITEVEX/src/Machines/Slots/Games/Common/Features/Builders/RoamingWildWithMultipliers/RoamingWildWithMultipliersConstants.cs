/*
 * Fixed node ids, state names and the reel index used for off-reel targets, all read by the
 * roaming-wild-with-multipliers action source.
 */
namespace BRITEVEX.Machines.Slots.Games.Common.Features.Builders.RoamingWildWithMultipliers
{
	public class RoamingWildWithMultipliersConstants
	{
		public const int LastValidReelPosition = 0;
		public const string SoundShipMoving = "sound_shipMoving";
		public const string RtWildRoamingEffectId = "RT_wild_roamingEffect";
		public const string WildIconRoamingEffectStateId = "wild_roamingEffect";
		public const string WildIconRoamingEffectMultiplierStateId = "wild_roamingEffectMultiplier";
	}
}
