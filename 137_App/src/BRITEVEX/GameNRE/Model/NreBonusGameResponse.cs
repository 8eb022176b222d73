// Stand-in written from the program's callers: BRITEVEX.GameNRE.Model.NreBonusGameResponse is used here but not held by this program.

namespace BRITEVEX.GameNRE.Model
{
    public partial class NreBonusGameResponse : global::BRITEVEX.GameNRE.Model.CommonResponse, global::BRITEVEX.GameNRE.Model.IGameResponse
    {
        public virtual global::BRITEVEX.GameNRE.Model.GameResponseDto GameResponseDto { get; set; }
    }
}
