// Stand-in written from the program's callers: BRITEVEX.GameNRE.Model.MiniGameDefaultBonusStateProvider is used here but not held by this program.

namespace BRITEVEX.GameNRE.Model
{
    public partial class MiniGameDefaultBonusStateProvider
    {
        public MiniGameDefaultBonusStateProvider() { }
        public virtual global::BRITEVEX.MinigameCore.Dto.MiniGameClickState GetClickState(global::BRITEVEX.GameNRE.Model.CommonResponse response) => default;
        public virtual global::BRITEVEX.MinigameCore.Dto.MiniGameStartState GetStartState(global::BRITEVEX.GameNRE.Model.CommonResponse response) => default;
        public MiniGameDefaultBonusStateProvider(dynamic arg0, dynamic arg1) { }
    }
}
