// Stand-in written from the program's callers: BRITEVEX.GameNRE.Model.IGameResponse is used here but not held by this program.

namespace BRITEVEX.GameNRE.Model
{
    public partial interface IGameResponse
    {
        global::BRITEVEX.GameNRE.Model.GameResponseDto GameResponseDto { get; set; }
    }
}
