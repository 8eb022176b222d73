namespace BRITEVEX.WhammyMinigame.Game.Analytics
{
    /// <summary>
    /// Provides  analytics events.
    /// </summary>
    public interface IWhammyMinigameAnalytics
    {
        /// <summary>
        /// Logs the stop; automatedStop tells an automated stop from a player press, and time is
        /// the game time.
        /// </summary>
        void LogWhammyMinigameStopEvent(bool automatedStop, long time);
    }
}
