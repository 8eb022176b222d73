// Stand-in written from the program's callers: BRITEVEX.GameNRE.Model.ImmediatelyBrakingSystem is used here but not held by this program.

namespace BRITEVEX.GameNRE.Model
{
    public partial class ImmediatelyBrakingSystem
    {
        public ImmediatelyBrakingSystem() { }
        public ImmediatelyBrakingSystem(dynamic entitiesEngine) { }
        public virtual void Unregister() { }
        public virtual int UpdateOrder { get; set; }
    }
}
