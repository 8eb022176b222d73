// Stand-in written from the program's callers: MinigameEngine.Core.Messaging.NextRoundMessage is used here but not held by this program.

namespace MinigameEngine.Core.Messaging
{
    public partial class NextRoundMessage : global::MinigameEngine.Core.Messaging.IMessageCore, global::MinigameEngine.Core.Messaging.INextRoundMessage
    {
        public NextRoundMessage() { }
        public NextRoundMessage(int lastIndex, dynamic roundMessage) { }
        public virtual bool IsRestore { get; set; }
    }
}
