// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.ActionPlanBuilderComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Components
{
    public partial class ActionPlanBuilderComponent
    {
        protected virtual void OnDispose() { }
        protected virtual void OnInitialize() { }
        protected virtual void OnStart() { }
        protected virtual void OnStop() { }
        public virtual dynamic Params { get; set; }
        public virtual global::System.Collections.Generic.Dictionary<string, object> data { get; set; }
    }
}
