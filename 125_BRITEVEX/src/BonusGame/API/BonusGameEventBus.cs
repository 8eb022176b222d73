/*
 * Event name strings for the bonus game, nested under an Events class.
 */
namespace BRITEVEX.BonusGame.API
{
    public static class BonusGameEventBus
    {
        public static class Events
        {
            /// <summary>
            /// This value differs from the constant's name, unlike the two below.
            /// </summary>
            public const string InfoPageOpened = "BonusGameInfoPageOpened";

            public const string IsSoundOnBonusStartEnabled = "IsSoundOnBonusStartEnabled";
            public const string IsSoundOnBonusEndEnabled = "IsSoundOnBonusEndEnabled";
        }
    }
}
