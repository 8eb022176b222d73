// Stand-in written from the program's callers: MinigameEngine.Core.Messaging.RoundReadyEventArgs is used here but not held by this program.

namespace MinigameEngine.Core.Messaging
{
    public partial class RoundReadyEventArgs
    {
        public virtual global::MinigameEngine.Core.Messaging.IMessageCore RoundContext { get; set; }
        public virtual dynamic RoundIndex { get; set; }
    }
}
