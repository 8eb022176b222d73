// Stand-in written from the program's callers: BRITEVEX.GameNRE.Model.IGameMessage is used here but not held by this program.

namespace BRITEVEX.GameNRE.Model
{
    public partial interface IGameMessage
    {
        bool IsShare { get; set; }
    }
}
