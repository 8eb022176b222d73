namespace BRITEVEX.Machines.Slotomania.Contracts
{
    /// <summary>
    /// Topic names that scope the notifications; subscribers match on the exact strings, including
    /// the "SM." prefix.
    /// </summary>
    internal static class EventBusContractsTopics
    {
        public const string SMSocialLiftTopic = "SM.SocialLift";
        public const string SMBaccaratTopic = "SM.Baccarat";
        public const string SMChipsProgressBarTopic = "SM.ChipsProgressBar";
        public const string SMMfeSlotTopic = "SM.MfeSlot";
        public const string VibrationTopic = "Vibration";
    }
}
