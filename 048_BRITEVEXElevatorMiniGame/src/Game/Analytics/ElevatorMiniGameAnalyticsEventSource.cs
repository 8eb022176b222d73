/*
 * Analytics source names: three Grab and Go screen sources and three bomb screen sources, each
 * constant equal to its own name.
 */
namespace BRITEVEX.ElevatorMiniGame.Game.Analytics
{
    internal static class ElevatorMiniGameAnalyticsEventSource
    {
        public const string GrabAndGoCollect = "GrabAndGoCollect";

        public const string GrabAndGoHoldOn = "GrabAndGoHoldOn";

        public const string GrabAndGoShowsOver = "GrabAndGoShowsOver";

        public const string BombGiveUp = "BombGiveUp";

        public const string BombOhNo = "BombOhNo";

        public const string BombShowMustGoOn = "BombShowMustGoOn";
    }
}
