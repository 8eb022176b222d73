/*
 * Supports the bomb-hit ("oh no") screen with data and one server action. BombConfirmation sends
 * the current game id to the bonus game loader and stores the state it returns in the mutable game
 * storage. The query methods read game info, game state, tutorial config, the extra-pick payment
 * model and a segmentation feature flag, and they change nothing. The presenter awaits
 * LoadExtraPickPaymentOption before it fills the popup, so that command runs before GetGemsAmount
 * is read.
 */
using System.Threading;
using System.Threading.Tasks;
using Monosyne;
using BRITEVEX.Segmentation.API;
using BRITEVEX.ElevatorMiniGame.BonusGame.Root;
using BRITEVEX.ElevatorMiniGame.BonusGame.Model;
using BRITEVEX.ElevatorMiniGame.Common.Settings;
using BRITEVEX.ElevatorMiniGame.Common.Settings.Helpers;
using BRITEVEX.ElevatorMiniGame.Game.Common.Interactor;
using BRITEVEX.ElevatorMiniGame.Game.Common.Storage;
using BRITEVEX.ElevatorMiniGame.Game.PaymentPage.Storage;
using BRITEVEX.ElevatorMiniGame.Game.PaymentPage.Command;
using XLog;

namespace BRITEVEX.ElevatorMiniGame.Game.BombScreen.OhNoScreen.Interactor
{
	internal class ElevatorMiniGameOhNoInteractor : IElevatorMiniGameOhNoInteractor
	{
		private static readonly Logger Log = LogManager.Default.GetLogger("ElevatorMiniGameOhNoInteractor");

		private readonly IElevatorMiniGameStorage _gameStorage;
		private readonly IElevatorMiniGameStorageMutable _gameStateStorageMutable;
		private readonly IBonusGameLoader _bonusGameLoader;
		private readonly IElevatorMiniGameLevelInfoExtractor _levelInfoExtractor;
		private readonly IElevatorExtraPickPaymentOptionStorageMutable _extraPickStorage;
		private readonly IFeatureProvider _featureProvider;
		private readonly IElevatorSetupPaymentPageTemplateCommand _setupPPTCommand;
		private readonly IElevatorMiniGameTutorialConfig _tutorialConfig;

		public ElevatorMiniGameOhNoInteractor(
			IElevatorMiniGameStorage gameStorage
			, IElevatorMiniGameStorageMutable gameStateStorageMutable
			, IBonusGameLoader bonusGameLoader
			, IElevatorMiniGameLevelInfoExtractor levelInfoExtractor
			, IElevatorExtraPickPaymentOptionStorageMutable extraPickStorage
			, IFeatureProvider featureProvider
			, IElevatorSetupPaymentPageTemplateCommand setupPPTCommand
			, IElevatorMiniGameTutorialConfig tutorialConfig)
		{
			_gameStorage = gameStorage;
			_gameStateStorageMutable = gameStateStorageMutable;
			_bonusGameLoader = bonusGameLoader;
			_levelInfoExtractor = levelInfoExtractor;
			_extraPickStorage = extraPickStorage;
			_featureProvider = featureProvider;
			_setupPPTCommand = setupPPTCommand;
			_tutorialConfig = tutorialConfig;
		}

		public async Task<Unit> BombConfirmation(CancellationToken stopToken)
		{
			Log.Info("BombConfirmation");
			string gameId = _gameStorage.GameInfo.GameId;

			// The token is not passed to the loader, so the request itself always finishes; the
			// check afterwards only decides whether its result is kept.
			BonusGameState newState = await _bonusGameLoader.BombConfirmation(gameId);
			// If cancellation was requested while the request was in flight, the returned state is
			// dropped and the stored game state stays as it was.
			if(stopToken.IsCancellationRequested)
			{
				return Unit.Nothing;
			}
			
			_gameStateStorageMutable.GameState = newState;
			return Unit.Nothing;
		}

		public double GetGemsAmount()
		{
			// A missing storage or model gives 0, so the price label shows "0" rather than
			// failing.
			return _extraPickStorage?.Model?.Cost ?? 0 ;
		}

		public bool IsTutorial()
		{
			// Both conditions must hold: a tutorial game on any level other than the configured
			// shark tutorial level gives false.
			return _gameStorage.GameInfo.IsTutorial && _gameStorage.GameState.Level == _tutorialConfig.SharkTutorialLevel;
		}

		public bool IsGemsAvailable()
		{
			// Gem purchase availability comes from a segmentation feature flag, not from game
			// state.
			return _featureProvider.IsSegmentIdEnabled(GameFeature.PickExtraPackageForGems);
		}

		public bool IsLastLevel()
		{
			return _levelInfoExtractor.IsLastLevel(_gameStorage.GameState, _gameStorage.GameInfo.LevelsInfo);
		}

		public async Task<Unit> LoadExtraPickPaymentOption(CancellationToken token)
		{
			await _setupPPTCommand.Execute(token);
			return Unit.Nothing;
		}
	}
}
