// Stand-in: machine 442's own rapid-fire bonus is not in the tree; the plain data: the start and click states the bonus
// state provider reads from the server's responses.
using BRITEVEX.GameNRE.Model;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Implementation;

namespace BRITEVEX.Machines.Games.Game442.Bonus.RapidFire
{
    public class RapidFireMiniGameDataBuilder : IMinigameDataBuilder<CommonResponse, CommonResponse, RapidFireMiniGameStartModel, RapidFireMiniGameClickModel>
    {
        private readonly MiniGameDefaultBonusStateProvider _stateProvider;

        public RapidFireMiniGameDataBuilder(MiniGameDefaultBonusStateProvider stateProvider)
        {
            _stateProvider = stateProvider;
        }

        public RapidFireMiniGameStartModel BuildStartDto(CommonResponse response)
        {
            return new RapidFireMiniGameStartModel(_stateProvider.GetStartState(response));
        }

        public RapidFireMiniGameClickModel BuildClickDto(CommonResponse response, RapidFireMiniGameStartModel startDto)
        {
            return new RapidFireMiniGameClickModel(_stateProvider.GetClickState(response));
        }
    }
}
