// Stand-in written from the program's callers: BRITEVEX.Jackpot.Model.JackpotNotificationBase is used here but not held by this program.

namespace BRITEVEX.Jackpot.Model
{
    public partial class JackpotNotificationBase : global::BRITEVEX.Contracts.Common.INotification
    {
        public virtual float Duration { get; set; }
        public virtual dynamic Winner { get; set; }
    }
}
