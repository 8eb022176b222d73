// Stand-in written from the program's callers: BRITEVEX.GameNRE.Model.NreShareToken is used here but not held by this program.

namespace BRITEVEX.GameNRE.Model
{
    public partial class NreShareToken
    {
        public virtual global::BRITEVEX.Sharing.API.Model.SharingEvent eventName { get; set; }
        public virtual string evidenceToken { get; set; }
    }
}
