/*
 * Turns stored game state and level info into a hold-on confirmation type and the text shown for
 * it. The type comes from the level-info extractor, measured against levels tagged "shiny". The
 * description is then picked by type from the popup assets, with a remaining-levels count filled
 * in for the until-shiny case.
 */
namespace BRITEVEX.ElevatorMiniGame.Game.HoldOnScreen.Interactor
{
    using Common.DynamicAssets;
    using Common.Interactor;
    using Common.Model;
    using Common.Storage;
    using Model;

    internal class ElevatorMiniGameHoldOnScreenInteractor : IElevatorMiniGameHoldOnScreenInteractor
    {
        private readonly IElevatorMiniGameStorage _gameStorage;
        private readonly IElevatorMiniGameLevelInfoExtractor _levelInfoExtractor;
        private readonly IElevatorMiniGameDynamicAssetsManager _assetsManager;

        public ElevatorMiniGameHoldOnScreenInteractor(IElevatorMiniGameStorage gameStorage, IElevatorMiniGameLevelInfoExtractor levelInfoExtractor, IElevatorMiniGameDynamicAssetsManager assetsManager)
        {
            _gameStorage = gameStorage;
            _levelInfoExtractor = levelInfoExtractor;
            _assetsManager = assetsManager;
        }

        public ElevatorMiniGameConfirmationType GetHoldOnType()
        {
            // The "shiny" tag here and in the remaining-levels count must match, or the type and
            // the count would measure against different levels.
            return _levelInfoExtractor.GetConfirmationTypeBasedOnSpecialLevel(_gameStorage.GameState, _gameStorage.GameInfo.LevelsInfo, "shiny");
        }

        public string GetDescription(ElevatorMiniGameConfirmationType confirmationType)
        {
            switch (confirmationType)
            {
                case ElevatorMiniGameConfirmationType.UntilShinyAct:
                    var count = CaclulateRemainLevelsUntilShiny();
                    // The asset text is uppercased before formatting, so it needs a {0}
                    // placeholder for the count; for example "{0} levels to go" with 3 gives "3
                    // LEVELS TO GO".
                    return string.Format(_assetsManager.GetPopupAsset(ElevatorMiniGameHoldOnAssetName.LevelsUntilShinyAssetName).ToUpper(), count);
                case ElevatorMiniGameConfirmationType.ShinyAct:
                    return _assetsManager.GetPopupAsset(ElevatorMiniGameHoldOnAssetName.ShinyLevelAssetName);
                case ElevatorMiniGameConfirmationType.LastActs:
                // The two last-act types share one description asset.
                case ElevatorMiniGameConfirmationType.ShinyLastAct:
                    return _assetsManager.GetPopupAsset(ElevatorMiniGameHoldOnAssetName.LastLevelsDesciptionAssetName);
                default:
                    // Any other confirmation type yields an empty description.
                    return string.Empty;
            }
        }

        public string GetDontQuitText()
        {
            return _assetsManager.GetPopupAsset(ElevatorMiniGameHoldOnAssetName.DontQuitTextAssetName);
        }

        private int CaclulateRemainLevelsUntilShiny()
        {
            var levelsTosShiny = _levelInfoExtractor.CaclulateRemainLevelsUntilSpecial(_gameStorage.GameState, _gameStorage.GameInfo.LevelsInfo, "shiny");
            return levelsTosShiny;
        }
    }
}
