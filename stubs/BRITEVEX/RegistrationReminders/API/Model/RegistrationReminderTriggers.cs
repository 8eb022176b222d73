// Stand-in written from the program's callers: BRITEVEX.RegistrationReminders.API.Model.RegistrationReminderTriggers is used here but not held by this program.

namespace BRITEVEX.RegistrationReminders.API.Model
{
    public partial class RegistrationReminderTriggers
    {
        public static dynamic AlbumCompleted { get; set; }
        public static dynamic Share { get; set; }
        public static dynamic Sharing { get; set; }
    }
}
