/*
 * Holds five internal string constants used as topic names, and being const, their literals are
 * compiled into every place that uses them.
 */
namespace BRITEVEX.Machines.Slotomania.Contracts
{
    internal static class EventBusContractsTopics
    {
        public const string SMSocialLiftTopic = "BRITEVEX.SocialLift";
        public const string SMBaccaratTopic = "BRITEVEX.Baccarat";
        public const string SMChipsProgressBarTopic = "BRITEVEX.ChipsProgressBar";
        public const string SMMfeSlotTopic = "BRITEVEX.MfeSlot";
        public const string VibrationTopic = "Vibration";
    }
}
