/*
 * Backs the show-must-go-on bomb screen with its data and actions. It reports how many levels
 * remain until the special level, runs the command that sets up the extra-pick payment option,
 * reads that option's cost, checks the gems feature flag, and confirms the bomb through the bonus
 * game loader. Confirmation is the only step that writes state: it stores the game state the
 * loader returns in the mutable storage. The cost is read from whatever model the payment storage
 * holds when it is asked.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Monosyne;
using SF.Common.Segmentation;
using BRITEVEX.ElevatorMiniGame.BonusGame.Root;
using BRITEVEX.Segmentation.API;
using BRITEVEX.ElevatorMiniGame.Game.Common.Interactor;
using BRITEVEX.ElevatorMiniGame.Game.Common.Model;
using BRITEVEX.ElevatorMiniGame.Game.Common.Storage;
using BRITEVEX.ElevatorMiniGame.Game.PaymentPage.Command;
using BRITEVEX.ElevatorMiniGame.Game.PaymentPage.Storage;
using XLog;


namespace BRITEVEX.ElevatorMiniGame.Game.BombScreen.ShowMustGoOnScreen.Interactor
{
    internal class ElevatorMiniGameShowMustGoOnInteractor : IElevatorMiniGameShowMustGoOnInteractor
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(IElevatorMiniGameShowMustGoOnInteractor));

        private readonly IElevatorMiniGameStorageMutable _gameStateStorageMutable;
        private readonly IElevatorMiniGameStorage _gameStateStorage;
        private readonly IElevatorSetupPaymentPageTemplateCommand _setupPPTCommand;
        private readonly IElevatorExtraPickPaymentOptionStorage _paymentPageStorage;
        private readonly IElevatorMiniGameStorage _gameStorage;
        private readonly IBonusGameLoader _bonusGameLoader;
        private readonly IElevatorMiniGameLevelInfoExtractor _levelInfoExtractor;
        private readonly IFeatureProvider _featureProvider;

        public ElevatorMiniGameShowMustGoOnInteractor(
            IElevatorMiniGameStorageMutable gameStateStorageMutable,
            IElevatorMiniGameStorage gameStateStorage,
            IElevatorSetupPaymentPageTemplateCommand setupPPTCommand,
            IElevatorExtraPickPaymentOptionStorage paymentPageStorage,
            IElevatorMiniGameStorage gameStorage,
            IBonusGameLoader bonusGameLoader,
            IElevatorMiniGameLevelInfoExtractor levelInfoExtractor,
            IFeatureProvider featureProvider)
        {
            _gameStateStorageMutable = gameStateStorageMutable;
            _gameStateStorage = gameStateStorage;
            _setupPPTCommand = setupPPTCommand;
            _paymentPageStorage = paymentPageStorage;
            _gameStorage = gameStorage;
            _bonusGameLoader = bonusGameLoader;
            _levelInfoExtractor = levelInfoExtractor;
            _featureProvider = featureProvider;
        }
        

        public int GetLevelsCountTillLevelWithoutBombs()
        {
            // The extractor gets the current game state and the per-level info and does the
            // counting; the presenter puts this number into the popup title.
            var distanceTill25Level = _levelInfoExtractor.CaclulateRemainLevelsUntilSpecial(_gameStateStorage.GameState,
                _gameStateStorage.GameInfo.LevelsInfo);
            return distanceTill25Level;
        }

        public async Task<Unit> LoadExtraPickPaymentOption(CancellationToken token)
        {
            await _setupPPTCommand.Execute(token);
            return Unit.Nothing;
        }

        public double GetGemsAmount()
        {
            // With no storage or no model, the price is reported as 0 instead of throwing, so the
            // button shows "0".
            return _paymentPageStorage?.Model?.Cost ?? 0;
        }

        public async Task<Unit> BombConfirmation(CancellationToken stopToken)
        {
            Log.Info("BombConfirmation");
            // The game id comes from the storage's game info and identifies the session to the
            // loader; exceptions from the loader reach the caller.
            string gameId = _gameStorage.GameInfo.GameId;
            var bonusGameState = await _bonusGameLoader.BombConfirmation(gameId);
            // The token is checked only after the await. If the screen was torn down while the
            // request was in flight, the returned state is dropped and the stored state is left as
            // it was.
            if (stopToken.IsCancellationRequested)
            {
                return Unit.Nothing;
            }

            _gameStateStorageMutable.GameState = bonusGameState;
            return Unit.Nothing;
        }

        public bool IsGemsAvailable()
        {
            // The presenter adds the gems balance view only when this segment flag is on.
            return _featureProvider.IsSegmentIdEnabled(GameFeature.gems_thru_text_new_modals_from_shop);
        }
    }
}
