namespace BRITEVEX.WhammyMinigame.Monitoring.Notification.Model
{
    public class WhammyMinigameReceivedModel
    {
        // The naming is part of server contract, do not change
        // ReSharper disable InconsistentNaming
        public string gameUid;
        /// <summary>
        /// Only messages whose gameType is "Whammy" are queued.
        /// </summary>
        public string gameType;
        // ReSharper restore InconsistentNaming
    }
}
