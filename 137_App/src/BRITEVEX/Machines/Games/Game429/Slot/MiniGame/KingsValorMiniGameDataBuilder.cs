// Stand-in: machine 429's own bonus mini-game is not in the tree; the plain data: the start and click
// states the bonus state provider reads from the server's responses.
using BRITEVEX.GameNRE.Model;
using BRITEVEX.MinigameCore.Contracts;

namespace BRITEVEX.Machines.Games.Game429.Slot.MiniGame
{
    public class KingsValorMiniGameDataBuilder : IMinigameDataBuilder<CommonResponse, CommonResponse, KingsValorMiniGameStartModel, KingsValorMiniGameClickModel>
    {
        private readonly MiniGameDefaultBonusStateProvider _stateProvider;

        public KingsValorMiniGameDataBuilder(MiniGameDefaultBonusStateProvider stateProvider)
        {
            _stateProvider = stateProvider;
        }

        public KingsValorMiniGameStartModel BuildStartDto(CommonResponse response)
        {
            return new KingsValorMiniGameStartModel(_stateProvider.GetStartState(response));
        }

        public KingsValorMiniGameClickModel BuildClickDto(CommonResponse response, KingsValorMiniGameStartModel startDto)
        {
            return new KingsValorMiniGameClickModel(_stateProvider.GetClickState(response));
        }
    }
}
