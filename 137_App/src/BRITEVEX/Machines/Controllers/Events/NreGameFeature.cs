// Stand-in written from the program's callers: BRITEVEX.Machines.Controllers.Events.NreGameFeature is used here but not held by this program.

namespace BRITEVEX.Machines.Controllers.Events
{
    public partial class NreGameFeature
    {
        public virtual string[] groups { get; set; }
        public virtual string type { get; set; }
    }
}
