/*
 * Game type strings: each hero type is the shared prefix constant with Hero or CastleHero
 * appended.
 */
namespace BRITEVEX.ElevatorMiniGame.Common.Model
{
    public static class ElevatorMiniGameType
    {
        public const string ElevatorMiniGameTypePrefix = "Slotohotel";
        public const string SlotoShowHeroGameType = ElevatorMiniGameTypePrefix + "Hero";
        public const string SlotoShowCastleHeroGameType = ElevatorMiniGameTypePrefix + "CastleHero";
    }
}
