// Stand-in written from the program's callers: MinigameEngine.Core.Messaging.INextRoundMessage is used here but not held by this program.

namespace MinigameEngine.Core.Messaging
{
    public partial interface INextRoundMessage
    {
        bool IsRestore { get; set; }
    }
}
