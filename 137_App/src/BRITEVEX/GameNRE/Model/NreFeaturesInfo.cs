// Stand-in written from the program's callers: BRITEVEX.GameNRE.Model.NreFeaturesInfo is used here but not held by this program.

namespace BRITEVEX.GameNRE.Model
{
    public partial class NreFeaturesInfo
    {
        public virtual global::BRITEVEX.GameNRE.Model.NreJackpot jackpot { get; set; }
    }
}
