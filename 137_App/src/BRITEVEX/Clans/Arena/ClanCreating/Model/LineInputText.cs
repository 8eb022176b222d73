// Stand-in written from the program's callers: BRITEVEX.Clans.Arena.ClanCreating.Model.LineInputText is used here but not held by this program.

namespace BRITEVEX.Clans.Arena.ClanCreating.Model
{
    public partial class LineInputText
    {
        public LineInputText() { }
        public LineInputText(dynamic arg0) { }
    }
}
