// Stand-in written from the program's callers: BRITEVEX.Machines.Networking.Model.ResponseHolder is used here but not held by this program.

namespace BRITEVEX.Machines.Networking.Model
{
    public partial class ResponseHolder
    {
        public static dynamic SubViewReels { get; set; }
    }
}
