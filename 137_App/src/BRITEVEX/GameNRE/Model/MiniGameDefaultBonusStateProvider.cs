// Stand-in written from the program's callers: BRITEVEX.GameNRE.Model.MiniGameDefaultBonusStateProvider is used here but not held by this program.
// Its two predicates are a start's and a restore's (503 passes its GetMeAStoryJP start and restore predicates, MinigameCore's
// IMiniGameStatePredicate); neither holding is None (MiniGameStartState). A click's answer is the last when the server has closed
// the bonus (ResponseExtensions.GetState: BonusState.Closed ends 001's, 289's and the data-driven multi-round mini-games).
using BRITEVEX.Machines.MiniGames.Infra;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Dto;

namespace BRITEVEX.GameNRE.Model
{
    public partial class MiniGameDefaultBonusStateProvider
    {
        private readonly IMiniGameStatePredicate<CommonResponse> _startStatePredicate;
        private readonly IMiniGameStatePredicate<CommonResponse> _restoreStatePredicate;

        public MiniGameDefaultBonusStateProvider(IMiniGameStatePredicate<CommonResponse> startStatePredicate, IMiniGameStatePredicate<CommonResponse> restoreStatePredicate)
        {
            _startStatePredicate = startStatePredicate;
            _restoreStatePredicate = restoreStatePredicate;
        }

        public virtual MiniGameClickState GetClickState(CommonResponse response) =>
            response.GetState() == BonusState.Closed ? MiniGameClickState.Finish : MiniGameClickState.Click;

        public virtual MiniGameStartState GetStartState(CommonResponse response) =>
            _startStatePredicate.Evaluate(response) ? MiniGameStartState.Start
            : _restoreStatePredicate.Evaluate(response) ? MiniGameStartState.Restore
            : MiniGameStartState.None;
    }
}
