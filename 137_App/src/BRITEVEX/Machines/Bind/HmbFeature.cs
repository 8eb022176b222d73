// Stand-in written from the program's callers: BRITEVEX.Machines.Bind.HmbFeature is used here but not held by this program.

namespace BRITEVEX.Machines.Bind
{
    public partial class HmbFeature
    {
        public virtual bool HmbEnabled { get; set; }
    }
}
