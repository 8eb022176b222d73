// Stand-in written from the program's callers: BRITEVEX.GameNRE.Model.GetIconInfosByPositionsOnViewReelsCommand is used here but not held by this program.

namespace BRITEVEX.GameNRE.Model
{
    public partial class GetIconInfosByPositionsOnViewReelsCommand
    {
        public GetIconInfosByPositionsOnViewReelsCommand() { }
        public GetIconInfosByPositionsOnViewReelsCommand(dynamic positions, dynamic icons) { }
    }
}
