// Stand-in written from the program's callers: BRITEVEX.RegistrationReminders.API.Model.RegistrationReminderTriggers is used here but not held by this program.

namespace BRITEVEX.RegistrationReminders.API.Model
{
    public partial class RegistrationReminderTriggers
    {
        public static dynamic Bonus { get; set; }
        public static dynamic BonusGame { get; set; }
        public static dynamic DoubleMiniBonus { get; set; }
        public static dynamic Generic { get; set; }
        public static dynamic JackpotPopup { get; set; }
        public static dynamic SPIN { get; set; }
        public static dynamic Share { get; set; }
        public static dynamic Sharing { get; set; }
        public static dynamic WinOpportunity { get; set; }
    }
}
