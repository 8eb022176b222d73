// Stand-in written from the program's callers: BRITEVEX.GameNRE.Model.JackpotWinAnticipationActionSource is used here but not held by this program.

namespace BRITEVEX.GameNRE.Model
{
    public partial class JackpotWinAnticipationActionSource
    {
        public JackpotWinAnticipationActionSource() { }
        public JackpotWinAnticipationActionSource(global::System.Collections.Generic.Dictionary<int, string> arg0, string arg1) { }
    }
}
