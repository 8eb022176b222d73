/*
 * Result of a scatter popup: a result type, a features count and a freespin mode id. Error is 0,
 * so a default ScatterPopupResult has type Error and both numbers 0.
 */
namespace BRITEVEX.Machines.Slots.Games.Common
{
    public enum ScatterPopupResultType
    {
        Error,
        BonusGame,
        RegularFreespins,
        WildReelsFreespins
    }

    public struct ScatterPopupResult
    {
        public ScatterPopupResultType Type;
        public int FeaturesCount;
        public int FreespinModeId;
    }
}
