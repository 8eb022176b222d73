// Stand-in: machine 452's own bonus mini-game is not in the tree; the plain data: the start and click
// states the bonus state provider reads from the server's responses.
using BRITEVEX.GameNRE.Model;
using BRITEVEX.MinigameCore.Contracts;

namespace BRITEVEX.Machines.Games.Game452.Slot.MiniGame
{
    public class BingorillaBonusGameDataBuilder : IMinigameDataBuilder<CommonResponse, CommonResponse, BingorillaBonusStartModel, BingorillaBonusClickModel>
    {
        private readonly MiniGameDefaultBonusStateProvider _stateProvider;

        public BingorillaBonusGameDataBuilder(MiniGameDefaultBonusStateProvider stateProvider)
        {
            _stateProvider = stateProvider;
        }

        public BingorillaBonusStartModel BuildStartDto(CommonResponse response)
        {
            return new BingorillaBonusStartModel(_stateProvider.GetStartState(response));
        }

        public BingorillaBonusClickModel BuildClickDto(CommonResponse response, BingorillaBonusStartModel startDto)
        {
            return new BingorillaBonusClickModel(_stateProvider.GetClickState(response));
        }
    }
}
