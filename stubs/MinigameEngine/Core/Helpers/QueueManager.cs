// Stand-in written from the program's callers: MinigameEngine.Core.Helpers.QueueManager is used here but not held by this program.

namespace MinigameEngine.Core.Helpers
{
    public partial class QueueManager<T>
    {
        public virtual void Clear() { }
        public virtual void Enqueue(global::MinigameEngine.Core.Messaging.SelectionEventArgs e) { }
        public virtual bool IsStop { get; set; }
        public virtual dynamic Proceed() => default;
        public virtual dynamic Proceed(global::MinigameEngine.Core.Messaging.SelectionEventArgs e) => default;
    }
}
