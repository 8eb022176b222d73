// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.ResourceManagement_new.ResourceReference is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.ResourceManagement_new
{
    public partial class ResourceReference
    {
        public ResourceReference() { }
        public virtual dynamic ControlInstance { get; set; }
        public virtual void Create() { }
        public virtual dynamic Instance { get; set; }
        public ResourceReference(dynamic source) { }
        public virtual dynamic ResourceSource { get; set; }
    }
}
