// Stand-in written from the program's callers: MinigameEngine.Core.Messaging.SelectionEventArgs is used here but not held by this program.

namespace MinigameEngine.Core.Messaging
{
    public partial class SelectionEventArgs
    {
        public SelectionEventArgs() { }
        public virtual string AdditionalInfo { get; set; }
        public virtual dynamic Index { get; set; }
        public virtual bool RestoreDefaults { get; set; }
        public virtual dynamic RestoredIndex { get; set; }
        public SelectionEventArgs(dynamic idx, int valueToServer) { }
        public virtual int ValueToServer { get; set; }
    }
}
