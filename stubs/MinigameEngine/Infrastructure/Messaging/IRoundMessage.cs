// Stand-in written from the program's callers: MinigameEngine.Infrastructure.Messaging.IRoundMessage is used here but not held by this program.

namespace MinigameEngine.Infrastructure.Messaging
{
    public partial interface IRoundMessage : global::MinigameEngine.Core.Messaging.IMessageCore
    {
        dynamic AllValues { get; set; }
        int Picks { get; set; }
        dynamic Result { get; set; }
        global::MinigameEngine.Core.Messaging.SelectionEventArgs SelectionArgs { get; set; }
        bool SetPicksManually { get; set; }
        void SetValue(string instructionStateKey, dynamic unselected);
        long TotalWin { get; set; }
    }
}
