// Stand-in written from the program's callers: Monosyne.Actions.ActionActivator is used here but not held by this program.

namespace Monosyne.Actions
{
    public partial class ActionActivator
    {
        public ActionActivator() { }
        public virtual dynamic Action { get; set; }
        public ActionActivator(global::Monosyne.IFramePulse framePulse) { }
        public ActionActivator(global::Monosyne.IFramePulse framePulse, dynamic arg1) { }
        public virtual void End() { }
        public event global::System.Action Ended;
        public virtual void OnUpdate() { }
        public virtual void Start() { }
        public virtual bool Started { get; set; }
        public virtual void Stop() { }
    }
}
