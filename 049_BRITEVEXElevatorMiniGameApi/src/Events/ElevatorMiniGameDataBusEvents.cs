/*
 * Holds the string names used to raise and route elevator mini game messages: event names, and the
 * topic they are published under.
 */
namespace BRITEVEX.ElevatorMiniGame.Api.Events
{
    public static class ElevatorMiniGameEventBusEvents
    {
        #region Local Events

        /// <summary>
        /// The constant name and its string value differ, so anything matching on the raw string
        /// must use "ShowElevatorMiniGame".
        /// </summary>
        public const string PlayElevatorMiniGame = "ShowElevatorMiniGame";

        #endregion

        #region App Siginal Events

        public const string PachinkoReceived = "PachinkoReceived";

        #endregion

    }

    public static class ElevatorMiniGameEventBusTopics
    {
        #region Local Events

        public const string ElevatorMiniGame = "BRITEVEX.ElevatorMiniGame";

        #endregion
    }
}
