// Stand-in written from the program's callers: BRITEVEX.Contracts.Common.Notification is used here but not held by this program.

namespace BRITEVEX.Contracts.Common
{
    public partial class Notification
    {
        public static global::BRITEVEX.Contracts.Common.Notification JackpotNotification { get; set; }
    }
}
