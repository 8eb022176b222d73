namespace BRITEVEX.LevelRushRally.NotificationMonitoring.Model
{
    /// <summary>
    /// Типы нотификаций активного Level Rush Rally
    /// </summary>
    public enum LevelRushRallyNotificationType
    {
        /// <summary>
        /// Нотификация о начале челленджа Level Rush Rally на игроке.
        /// </summary>
        ChallengeStarted,

        /// <summary>
        /// Нотификация успешной победы в челлендже Level Rush Rally.
        /// </summary>
        ChallengeSucceed,

        // A milestone reached (the top panel's interactor refreshes the challenge on it); guessed from its caller.
        MilestoneUp,
    }
}
