namespace BRITEVEX.CasinoGuard
{
    /// <summary>
    /// Event bus topic and event names for the casino guard.
    /// </summary>
    public static class CasinoGuardEventBus
    {
        public const string Topic = "CasinoGuard.Topic";


        /// <summary>
        /// Start and progress events travel on the same topic.
        /// </summary>
        public const string StartEvent = "CasinoGuard.StartChallengeEvent";

        public const string InProgressEvent = "CasinoGuard.StartChallengeEvent";

        public const string CompleteEvent = "CasinoGuard.CompleteChallengeEvent";

        public const string RaidOccurredEvent = "CasinoGuard.RaidOccurredEvent";

        public const string RaidPreventedEvent = "CasinoGuard.RaidPreventedEvent";

        public const string RaidAlertShownEvent = "CasinoGuard.RaidAlertShownEvent";

        public const string ProgressEvent = "CasinoGuard.ProgressUpdated";

        /// <summary>
        /// Вызывается при первом спине на челендже
        /// </summary>
        public const string TutorialFirstSpin = "CasinoGuard.TutorialFirstSpin";

        /// <summary>
        /// Вызывается при первом сборе банки на челенедже
        /// </summary>
        public const string TutorialCollectPot = "CasinoGuard.TutorialCollectPot";

        /// <summary>
        /// Вызывается в конце туториала (после 3х сбросов банки)
        /// </summary>
        public const string TutorialCollect3Pots = "CasinoGuard.TutorialCollect3Pots";
    }
}
