/*
 * Presents a machine step with a star counter, game badges and download progress, in a simpler
 * form than the island flow variant. SetModel sets the counter text and the badges. UpdateModel
 * starts download tracking, refreshes the badges and animates the counter when points change.
 * Download tracking hooks the frame pulse and compares the repository's ProgressState with a
 * cached state, so the start and finish animations play on a change. It unhooks when the game is
 * invalidated or the view is disposed.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Monosyne;
using BRITEVEX.Presenters.Presenter;
using XLog;
using BRITEVEX.Games.API.Games;
using BRITEVEX.Games.API.Model;
using BRITEVEX.Saga.Model;
using BRITEVEX.Saga.View.Island;

namespace BRITEVEX.Saga.View.Presenter
{
    public class SagaMachineStepPresenter : SagaIslandStepPresenter<SagaIslandMachineView>
    {
        private const int ShinyLootMachine = 2;
        private const string StarsTextTemplate = "{0}/{1}";
        private const string AnimatorStarsTextTemplate = "{0}/";
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(SagaMachineStepPresenter));

        private readonly IGamesProvider _gamesProvider;
        private readonly IFramePulse _framePulse;
        /// <summary>
        /// The download state the frame handler last acted on; UpdateModel resets it.
        /// </summary>
        private global::RemoteResources.ProgressState _gameDownloadState;
        private readonly List<string> _optionalAssetNames = new List<string>();

        public SagaMachineStepPresenter(PresenterParameters parameters, IGamesProvider gamesProvider)
            : base(parameters)
        {
            _gamesProvider = gamesProvider;
            _framePulse = View.FramePulse;
        }

        public override List<string> OptionalAssetsNames => _optionalAssetNames;

        /// <summary>
        /// The base "step_&lt;id&gt;" asset is mandatory here, and the two star sprites are
        /// optional.
        /// </summary>
        public override List<string> MandatoryAssetsNames => _assetNames;

        private GameModel GameModel => _gamesProvider.GamesRepository.GetById(_stepModel.StepData.MachineId);

        public override void SetModel(SagaStepModel stepModel)
        {
            base.SetModel(stepModel);
            SetStarProgress();
            ConfigureMachineBadges();
        }

        public override void ConfigureCustomization()
        {
            base.ConfigureCustomization();
            _optionalAssetNames.Add("points");
            _optionalAssetNames.Add("pointsCompleted");
            // Handlers for the regular and completed star sprites, keyed by the names just added
            // to the optional list.
            _customGraphicAssetsHandlers[_optionalAssetNames[0]] =
                (stream) =>
                {
                    View.CustomizeStar(stream);
                };
            _customGraphicAssetsHandlers[_optionalAssetNames[1]] =
                (stream) =>
                {
                    View.CustomizeCompletedStar(stream);
                };
        }

        public override Task UpdateModel(SagaStepModel stepModel)
        {
            // Read before _stepModel is replaced, so the animation runs only for a real change in
            // points.
            bool pointsChange = stepModel.StepData.Points.Amount != _stepModel.StepData.Points.Amount;
            _stepModel = stepModel;
            ConfigureMachineLoadingAnimation();
            ConfigureMachineBadges();
            if (pointsChange)
            {
                UpdateStarsProgressInternal(true);
            }
            return Core.Utils.TaskUtils.CompletedTask;
        }

        public override void SetStarProgress()
        {
            UpdateStarsProgressInternal();
        }

        private async Task UpdateStarsProgressInternal(bool animate = false)
        {
            if (animate)
            {
                await View.UpdateStarProgressWithAnimation(AnimatorStarsTextTemplate + _stepModel.StepData.Points.Goal, _stepModel.StepData.Points.Amount);
            }
            else
            {
                var text = string.Format(StarsTextTemplate, _stepModel.StepData.Points.Amount, _stepModel.StepData.Points.Goal);
                View.SetStarProgress(text);
            }
            // A zero goal never counts as finished. Otherwise the view switches between the
            // finished currency and the counter, so a drop below the goal brings the counter back.
            if (_stepModel.StepData.Points.Amount >= _stepModel.StepData.Points.Goal && _stepModel.StepData.Points.Goal > 0)
            {
                View.ShowFinishedCurrency();
            }
            else
            {
                View.ShowCounter();
            }
        }

        private void ConfigureMachineLoadingAnimation()
        {
            if(GameModel != null)
            {
                if (GameModel.ProgressState != global::RemoteResources.ProgressState.Invalidated)
                {
                    // Reset on every update, even during a download, so the next frame that sees
                    // Downloading plays the start animation again.
                    _gameDownloadState = global::RemoteResources.ProgressState.ReadyToDownload;
                    SubscribeOnFramePulsate();
                }
            }
            else
            {
                Log.Warn($"No machine info for {_stepModel.StepData.MachineId}");
            }
        }

        private void ConfigureMachineBadges()
        {
            View.HideBadges();
            var machine = GameModel;
            if (machine != null)
            {
                if (machine.IsGameManiaEnabled)
                {
                    View.ShowGameManiaBadge();
                }

                // The asset-id badge takes precedence over the ace badge, and the game mania badge
                // is shown independently.
                if (machine.IsSkuManiaSlot && (machine.SkuManiaAssetId == ShinyLootMachine))
                {
                    View.ShowShinyLootMachineBadge();
                }
                else
                {
                    if (machine.IsAceSlotoCards)
                    {
                        View.ShowAceMachineBadge();
                    }
                }
            }
        }

        private void SubscribeOnFramePulsate()
        {
            // Removing first keeps a single subscription across repeated UpdateModel calls.
            UnSubscribeOnFramePulsate();
            _framePulse.FramePulsate += OnFramePulsate;
        }

        private void UnSubscribeOnFramePulsate()
        {
            _framePulse.FramePulsate -= OnFramePulsate;
        }

        private void OnFramePulsate(float frameTime)
        {
            switch (GameModel.ProgressState)
            {
                // Stops polling and plays the finish animation; the cached state is left as it
                // was.
                case global::RemoteResources.ProgressState.Invalidated:
                    UnSubscribeOnFramePulsate();
                    View.ShowLoadFinishAnimation();
                    break;
                case global::RemoteResources.ProgressState.ReadyToDownload:
                    if (GameModel.ProgressState != _gameDownloadState)
                    {
                        View.ShowLoadFinishAnimation();
                        _gameDownloadState = global::RemoteResources.ProgressState.ReadyToDownload;
                    }
                    break;
                case global::RemoteResources.ProgressState.Downloading:
                    if (GameModel.ProgressState != _gameDownloadState)
                    {
                        View.ShowLoadStartAnimation();
                        _gameDownloadState = global::RemoteResources.ProgressState.Downloading;
                    }
                    // Progress is pushed on every frame while downloading.
                    View.SetLoadProgress(GameModel.Progress);
                    break;
            }
        }

        protected override void OnViewDispose()
        {
            // Detaches the frame handler so pulses after disposal never reach the view.
            _framePulse.FramePulsate -= OnFramePulsate;
            base.OnViewDispose();
        }
    }
}
