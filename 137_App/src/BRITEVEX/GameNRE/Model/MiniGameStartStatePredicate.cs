// Stand-in written from the program's callers: BRITEVEX.GameNRE.Model.MiniGameStartStatePredicate is used here but not held by this program.
// Blocked: no file shows what tells a first start's answer from a click's (BonusDataBuilderBase asks it of both, before the click
// state); it holds for none, so a bonus started through it (429's, 442's, 452's) is read as restored or as neither.
using BRITEVEX.MinigameCore.Contracts;

namespace BRITEVEX.GameNRE.Model
{
    public partial class MiniGameStartStatePredicate : IMiniGameStatePredicate<CommonResponse>
    {
        public bool Evaluate(CommonResponse response) => false;
    }
}
