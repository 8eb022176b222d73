// Stand-in written from the program's callers: BRITEVEX.GameNRE.Model.NreExternalGameInfo is used here but not held by this program.

namespace BRITEVEX.GameNRE.Model
{
    public partial class NreExternalGameInfo
    {
        public virtual string gameType { get; set; }
        public virtual string gameUid { get; set; }
    }
}
