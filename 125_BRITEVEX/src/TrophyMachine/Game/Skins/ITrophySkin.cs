/*
 * Tuning values for a trophy skin: multiplier bounds and delays. The delays are ints with no unit
 * fixed here.
 */
namespace BRITEVEX.TrophyMachine.Game.Skins
{
    public interface ITrophySkin
    {
        int TrophyMultiplierCounterIndexMin { get; }
        int TrophyMultiplierRandomIntervalMin { get; }
        int TrophyMultiplierRandomIntervalMax { get; }
        int DelayBetweenAutoSpin { get; }
        int DelayBetweenPrizes { get; }
        int DelayBeforeWinningScreen { get; }
        int DelayAfterInfoPopupClosed { get; }
        int DelayBeforeUpdatingBalanceView { get; }
    }
}
