// Stand-in written from the program's callers: MinigameEngine.Core.Messaging.RoundMessage is used here but not held by this program.

namespace MinigameEngine.Core.Messaging
{
    public partial class RoundMessage : global::MinigameEngine.Core.Messaging.IMessageCore, global::MinigameEngine.Infrastructure.Messaging.IRoundMessage
    {
        public RoundMessage() { }
        public virtual dynamic AllValues { get; set; }
        public virtual dynamic DynamicActions { get; set; }
        public virtual int Picks { get; set; }
        public virtual dynamic Result { get; set; }
        public RoundMessage(dynamic showIdleState) { }
        public virtual dynamic SelectedValue { get; set; }
        public virtual global::MinigameEngine.Core.Messaging.SelectionEventArgs SelectionArgs { get; set; }
        public virtual void SetValue(string selectedIdList, dynamic idBlinkList) { }
        public virtual dynamic States { get; set; }
        public virtual long TotalWin { get; set; }
        public virtual bool SetPicksManually { get; set; }
    }
}
