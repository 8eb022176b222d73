/*
 * Presents a machine step on the island flow: the star points on the big container, a base
 * container colored by status, a gray or colored machine icon, badges from the game's repository
 * entry, and the game's download progress. SetModel lays out the static state without animation.
 * UpdateModel compares the incoming model with the stored one to animate status-color and point
 * changes, and it starts download tracking. While the game is not invalidated, download tracking
 * polls the repository's ProgressState on every frame pulse and compares it with the cached
 * _gameDownloadState, so the start and finish animations play once per change. It stops when the
 * game is invalidated or the view is disposed.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Scene.V3;
using RemoteResources;
using BRITEVEX.Games.API.Games;
using BRITEVEX.Presenters.Presenter;
using XLog;
using BRITEVEX.Games.API.Model;
using BRITEVEX.Saga.Enum;
using BRITEVEX.Saga.Model;
using BRITEVEX.Saga.View.Interface.Step;
using BRITEVEX.Saga.View.Island;

namespace BRITEVEX.Saga.View.Presenter
{
    public class SagaMachineStepIslandFlowPresenter : SagaIslandStepPresenter<SagaIslandMachineView>
    {
        /// <summary>
        /// Compared with the game's SkuManiaAssetId to choose that badge over the ace badge.
        /// </summary>
        private const int ShinyLootMachine = 2;
        private const string StarsTextTemplate = "{0}/{1}";
        /// <summary>
        /// The animated text carries only the "/goal" suffix; the amount is passed to the view's
        /// animation as a separate value.
        /// </summary>
        private const string AnimatorStarsTextTemplate = "{0}/";
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(SagaMachineStepPresenter));

        private readonly IGamesProvider _gamesProvider;
        private readonly IFramePulse _framePulse;
        /// <summary>
        /// The last download state the frame handler acted on; it starts at the enum's default
        /// until ConfigureMachineLoadingAnimation sets it.
        /// </summary>
        private ProgressState _gameDownloadState;
        private readonly List<string> _optionalAssetNames = new List<string>();

        public SagaMachineStepIslandFlowPresenter(PresenterParameters parameters, IGamesProvider gamesProvider)
            : base(parameters)
        {
            _gamesProvider = gamesProvider;
            _framePulse = View.FramePulse;
        }

        /// <summary>
        /// Only the two star sprites are optional; the base "step_&lt;id&gt;" asset is reported as
        /// mandatory below.
        /// </summary>
        public override List<string> OptionalAssetsNames => _optionalAssetNames;

        public override List<string> MandatoryAssetsNames => _assetNames;

        /// <summary>
        /// Looked up again on every access and can be null when the repository has no entry for the
        /// machine id.
        /// </summary>
        private GameModel GameModel => _gamesProvider.GamesRepository.GetById(_stepModel.StepData.MachineId);

        public override void SetModel(SagaStepModel stepModel)
        {
            // The base stores the model first, because every later call reads _stepModel. Download
            // tracking is not started here but only in UpdateModel.
            base.SetModel(stepModel);
            SetStarProgress();
            ConfigureStepStatusAndIndex();
            ConfigureMachineIconState();
            ConfigureMachineBadges();
        }

        public override void ConfigureCustomization()
        {
            base.ConfigureCustomization();
            _optionalAssetNames.Add("points");
            _optionalAssetNames.Add("pointsCompleted");
            // Index 0 is "points" and index 1 is "pointsCompleted", in the order added just above.
            _customGraphicAssetsHandlers[_optionalAssetNames[0]] =
                (stream) =>
                {
                    View.CustomizeBigStar(stream);
                };
            _customGraphicAssetsHandlers[_optionalAssetNames[1]] =
                (stream) =>
                {
                    View.CustomizeBigCompletedStar(stream);
                };
        }

        public override Task UpdateModel(SagaStepModel stepModel)
        {
            // Compared before _stepModel is overwritten. A change in points also counts as a
            // status change, because the status color depends on whether Amount has reached Goal.
            bool pointsChange = stepModel.StepData.Points.Amount != _stepModel.StepData.Points.Amount;
            bool machineStatusChange = _stepModel.Status != stepModel.Status || pointsChange;
            _stepModel = stepModel;
            if (machineStatusChange)
            {
                SetMachineStepStatusColor(true);
            }
            ConfigureMachineIconState();
            ConfigureMachineLoadingAnimation();
            ConfigureMachineBadges();
            if (pointsChange)
            {
                UpdateStarsProgressInternal(true);
            }
            return Core.Utils.TaskUtils.CompletedTask;
        }

        public override void ConfigureStepStatusAndIndex()
        {
            SetMachineIndex();
            SetMachineStepStatusColor();
        }

        private void SetMachineIndex()
        {
            View.SetMachineIndex(_stepModel.StepData.MachineIndex);
        }

        private void SetMachineStepStatusColor(bool animate = false)
        {
            // Reaching the goal overrides the model status. For example, Amount 10 and Goal 10 on
            // an Open step show the blue completed container.
            var status = _stepModel.StepData.Points.Amount >= _stepModel.StepData.Points.Goal
                ? SagaIslandStepStatus.Completed
                : _stepModel.Status;
            switch (status)
            {
                case SagaIslandStepStatus.Completed:
                    if (animate)
                    {
                        View.BaseContainer_BlueShow();

                    }
                    else
                    {
                        View.BaseContainer_BlueIdle();
                    }
                    break;

                case SagaIslandStepStatus.Open:
                    if (animate)
                    {
                        View.BaseContainer_ShowGreen();
                    }
                    else
                    {
                        View.BaseContainer_GreenIdle();
                    }
                    break;

                // A locked step has no animated variant, and any other status leaves the container
                // unchanged.
                case SagaIslandStepStatus.Locked:
                    View.BaseContainer_GreyIdle();
                    break;
            }
        }

        public override void SetStarProgress()
        {
            UpdateStarsProgressInternal();
        }

        /// <summary>
        /// When animating, the finished check waits until the view's animation task completes.
        /// </summary>
        private async Task UpdateStarsProgressInternal(bool animate = false)
        {
            View.DisableSmallStarsContainer();
            if (animate)
            {
                await View.UpdateBigContainerStarProgressWithAnimation(AnimatorStarsTextTemplate + _stepModel.StepData.Points.Goal, _stepModel.StepData.Points.Amount);
            }
            else
            {
                var text = string.Format(StarsTextTemplate, _stepModel.StepData.Points.Amount, _stepModel.StepData.Points.Goal);
                View.SetBigContainerStarProgress(text);
            }
            // A zero goal never shows the finished state, even though the color logic above treats
            // 0 of 0 as completed.
            if (_stepModel.StepData.Points.Amount >= _stepModel.StepData.Points.Goal && _stepModel.StepData.Points.Goal > 0)
            {
                View.ShowBigStarContainerFinishedCurrency();
            }
        }

        private void ConfigureMachineLoadingAnimation()
        {
            if (GameModel != null)
            {
                if (GameModel.ProgressState != ProgressState.Invalidated)
                {
                    // An ongoing download keeps its cached state so the start animation is not
                    // replayed; otherwise the handler reacts only when the game moves to
                    // Downloading.
                    if (_gameDownloadState != ProgressState.Downloading)
                    {
                        _gameDownloadState = ProgressState.ReadyToDownload;
                    }
                    // Subscribing removes the handler first, so repeated updates leave a single
                    // subscription.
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
                // is independent of both.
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

        private void ConfigureMachineIconState()
        {
            if (_stepModel.Status == SagaIslandStepStatus.Locked)
            {
                View.SetMachineIconGray();
            }
            else
            {
                View.SetMachineIconColor();
            }
        }

        private void SubscribeOnFramePulsate()
        {
            UnSubscribeOnFramePulsate();
            _framePulse.FramePulsate += OnFramePulsate;
        }

        private void UnSubscribeOnFramePulsate()
        {
            _framePulse.FramePulsate -= OnFramePulsate;
        }

        /// <summary>
        /// Subscribed only after GameModel was found non-null; each frame acts on the repository's
        /// current state.
        /// </summary>
        private void OnFramePulsate(float frameTime)
        {
            switch (GameModel.ProgressState)
            {
                // Invalidation ends polling for good, until a later UpdateModel sees a state other
                // than Invalidated and subscribes again.
                case ProgressState.Invalidated:
                    UnSubscribeOnFramePulsate();
                    View.ShowLoadFinishAnimation();
                    _gameDownloadState = ProgressState.Invalidated;
                    break;
                case ProgressState.ReadyToDownload:
                    if (GameModel.ProgressState != _gameDownloadState)
                    {
                        View.ShowLoadFinishAnimation();
                        _gameDownloadState = ProgressState.ReadyToDownload;
                    }
                    break;
                case ProgressState.Downloading:
                    if (GameModel.ProgressState != _gameDownloadState)
                    {
                        View.ShowLoadStartAnimation();
                        _gameDownloadState = ProgressState.Downloading;
                    }
                    // Progress is pushed on every frame while the download runs, not only on a
                    // state change.
                    View.SetLoadProgress(GameModel.Progress);
                    break;
            }
        }

        protected override void OnViewDispose()
        {
            // Detaches the frame handler so a disposed view is never updated by later pulses.
            _framePulse.FramePulsate -= OnFramePulsate;
            base.OnViewDispose();
        }
    }
}
