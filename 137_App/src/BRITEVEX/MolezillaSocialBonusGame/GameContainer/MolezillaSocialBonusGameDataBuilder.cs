// The program's own MolezillaSocialBonusGameDataBuilder, held by no file: as its siblings' (SlotoBoss, RubyVsPearl), it
// reads each step of the social bonus into the game's data, for the player signed in; the information tooltip is shown
// while the game's tutorial is available.
using BRITEVEX.Contracts.Session;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MolezillaSocialBonusGame.GameContainer.Models;
using BRITEVEX.SocialBonus.Controller;
using BRITEVEX.Tutorial.Service;

namespace BRITEVEX.MolezillaSocialBonusGame.GameContainer
{
    public class MolezillaSocialBonusGameDataBuilder : IMinigameDataBuilder<ISocialBonusData, ISocialBonusData,
        MolezillaSocialBonusGameStartModel, MolezillaSocialBonusGameClickModel>
    {
        private readonly IGameSession _gameSession;
        private readonly ITutorialService _tutorialService;

        public MolezillaSocialBonusGameDataBuilder(IGameSession gameSession, ITutorialService tutorialService)
        {
            _gameSession = gameSession;
            _tutorialService = tutorialService;
        }

        public MolezillaSocialBonusGameStartModel BuildStartDto(ISocialBonusData response)
            => new MolezillaSocialBonusGameStartModel(GetData(response));

        public MolezillaSocialBonusGameClickModel BuildClickDto(ISocialBonusData response, MolezillaSocialBonusGameStartModel startDto)
            => new MolezillaSocialBonusGameClickModel(GetData(response));

        private MolezillaData GetData(ISocialBonusData response)
            => new MolezillaData(response, _gameSession.UserId,
                _tutorialService.HasAvailable(MolezillaSocialBonusGameConstants.TutorialType));
    }
}
