/*
 * Returns the tutorial video URL from the assets manifest model held in game state storage, with
 * no caching, so each call reflects the current manifest.
 */
using BRITEVEX.WheelOfStarsV2.Common.Storage;

namespace BRITEVEX.WheelOfStarsV2.CardsSelectionScreen.Info.Interactor
{
    class CardsSelectionInfoInteractor : ICardsSelectionInfoInteractor
    {
        private IGameStateStorage _gameStateStorage;

        public CardsSelectionInfoInteractor(IGameStateStorage gameStateStorage)
        {
            _gameStateStorage = gameStateStorage;
        }

        public string GetInfoVideoUrl()
        {
            return _gameStateStorage.AssetsManifestModel.TutorialVideoUrl;
        }
    }
}
