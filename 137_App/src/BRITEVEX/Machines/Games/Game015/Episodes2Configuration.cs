// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game015.Episodes2Configuration is used here but not held by this program.

namespace BRITEVEX.Machines.Games.Game015
{
    public partial class Episodes2Configuration
    {
        public Episodes2Configuration() { }
    }
}
