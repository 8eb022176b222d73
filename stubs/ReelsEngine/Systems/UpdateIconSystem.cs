// Stand-in written from the program's callers: ReelsEngine.Systems.UpdateIconSystem is used here but not held by this program.

namespace ReelsEngine.Systems
{
    public partial class UpdateIconSystem
    {
        public UpdateIconSystem() { }
        public virtual void Register() { }
        public UpdateIconSystem(dynamic entitiesEngine, dynamic iconEnumerator, dynamic reelConfig) { }
        public virtual dynamic UpdateOrder { get; set; }
    }
}
