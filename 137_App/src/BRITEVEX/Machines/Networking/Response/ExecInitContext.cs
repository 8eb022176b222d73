// Stand-in written from the program's callers: BRITEVEX.Machines.Networking.Response.ExecInitContext is used here but not held by this program.

namespace BRITEVEX.Machines.Networking.Response
{
    public partial class ExecInitContext
    {
        public virtual dynamic Publisher { get; set; }
    }
}
