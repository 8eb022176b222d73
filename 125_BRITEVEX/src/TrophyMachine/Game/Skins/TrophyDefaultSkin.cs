/*
 * Holds the default skin's fixed tuning values: the multiplier counter's minimum and random
 * interval bounds, and the delays the game presenter waits between spins, prizes, popups and
 * balance updates.
 */
namespace BRITEVEX.TrophyMachine.Game.Skins
{
    internal class TrophyDefaultSkin : ITrophySkin
    {
        public int TrophyMultiplierCounterIndexMin => 1;

        public int TrophyMultiplierRandomIntervalMin => 2;

        public int TrophyMultiplierRandomIntervalMax => 10;

        public int DelayBetweenAutoSpin => 500;

        public int DelayBetweenPrizes => 1_500;

        public int DelayBeforeWinningScreen => 2_000;

        public int DelayAfterInfoPopupClosed => 200;

        public int DelayBeforeUpdatingBalanceView => 500;
    }
}
