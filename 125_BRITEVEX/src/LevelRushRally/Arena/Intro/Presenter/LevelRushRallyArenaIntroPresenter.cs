/*
 * Plays the arena intro. It fetches the intro view, builds milestone view data from the current
 * challenge, transitions to the view, runs staged milestone animations and then completes the
 * presenter. OnInitialize chains these steps so each one starts only after the previous one
 * finishes, and an exception in any of them hands control to an error presenter. Separately, the
 * view's PreviewAppeared event starts a timed move of the preview toward the last milestone's
 * slot, and OnFrameUpdated advances that move each frame. Most awaits are followed by a Completed
 * check, so a finished presenter stops partway through.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using SF.Common;
using SF.Common.Time;
using BRITEVEX.LevelRushRally.API.ViewContracts;
using BRITEVEX.LevelRushRally.API.ViewContracts.Data;
using BRITEVEX.LevelRushRally.Arena.Intro.Interactor;
using BRITEVEX.LevelRushRally.Arena.Root.Presenter.ComposedView;
using BRITEVEX.Viper;
using BRITEVEX.Viper.Extensions.ErrorHandlingV2.Presenter;
using Monosyne;
using Monosyne.Utils;

namespace BRITEVEX.LevelRushRally.Arena.Intro.Presenter
{
    public class LevelRushRallyArenaIntroPresenter: PresenterBase<bool>
    {
        /// <summary>
        /// Pauses in milliseconds. The appearing delay follows each milestone and is used once more
        /// before dimming starts.
        /// </summary>
        private const int MilestoneAppearingDelayMs = 200;
        private const int MilestoneDimmedDelayMs = 400;
        private const int IntroScreenPostCloseDelayMs = 2000; //2 sec
        private const int MilestoneClosingDelayMs = 100;

        private readonly ILevelRushRallyArenaIntroInteractor _interactor;
        private readonly ILevelRushRallyMilestoneViewDataBuilder _viewDataBuilder;
        private readonly IDelayWrapper _delayWrapper;
        private readonly ILevelRushRallyComposedViewManager _composedViewManager;

        private ILevelRushRallyArenaIntroView _view;
        private ILevelRushRallyArenaMilestoneView _lastMilestoneView;

        /// <summary>
        /// Remaining and total landing time for the preview move. A remaining time at or below zero
        /// means no move is in progress.
        /// </summary>
        private float _interpolationTime;
        private float _interpolationMaxTime;
        private Vector2D _fromPosition;
        private Vector2D _toPosition;

        public LevelRushRallyArenaIntroPresenter(
            ILevelRushRallyArenaIntroInteractor interactor,
            ILevelRushRallyComposedViewManager composedViewManager,
            ILevelRushRallyMilestoneViewDataBuilder viewDataBuilder,
            IDelayWrapper delayWrapper
            )
        {
            _interactor = interactor;
            _delayWrapper = delayWrapper;
            _viewDataBuilder = viewDataBuilder;
            _composedViewManager = composedViewManager;

            _interpolationTime = 0;
        }
        
        protected override Task OnInitialize()
        {   
            // If any step throws, the later steps are skipped and OnException runs instead.
            Observable.FromAsync(InitializeView)
                .Then(ShowIntro, DisposeToken)
                .Then(PlayIntroAnimation, DisposeToken)
                .Then(Complete, DisposeToken)
                .Catch(OnException, DisposeToken);
            
            return Core.Utils.TaskUtils.CompletedTask;
        }
        
        protected override void OnDispose()
        {   
            // The view is null if disposal came before it was fetched, and in that case no
            // handlers were attached.
            if (_view == null)
                return;

            _view.PreviewAppeared -= OnPreviewAppeared;
            _view.FrameUpdated -= OnFrameUpdated;
        }


        private async Task<Unit> InitializeView()
        {
            _view = await _composedViewManager.GetPartialView<ILevelRushRallyArenaIntroView>(DisposeToken);
            // Stops before subscribing to view events if the presenter finished while the view was
            // being fetched.
            if (Completed)
                return Unit.Nothing;

            _view.FrameUpdated += OnFrameUpdated;
            _view.PreviewAppeared += OnPreviewAppeared;
            
            var viewData = await BuildIntoViewData();
            if (Completed)
                return Unit.Nothing;

            // The last milestone doubles as the preview. It is null when the challenge has no
            // milestones.
            var previewMilestone = viewData.Milestones.LastOrDefault();
            await _view.InitializeView(viewData, previewMilestone);

            return Unit.Nothing;
        }

        private Task<Unit> ShowIntro()
        {
            return _composedViewManager.TransitTo<ILevelRushRallyArenaIntroView>(_view, DisposeToken);
        }
        
        private async Task<LevelRushRallyArenaIntroViewData> BuildIntoViewData()
        {
            var currentChallenge = _interactor.CurrentChallenge;
            
            var milestoneIndexes = currentChallenge.Config.Milestones.Select(m => m.Index).ToList();
            var milestonesViewData = await _viewDataBuilder.Build(currentChallenge.ChallengeConfigId,
                milestoneIndexes,
                DisposeToken
            );

            // Null is returned only when the presenter has completed, and the caller checks
            // Completed before using the result.
            if (Completed)
                return null;

            // The start countdown text is the milestone count, so five milestones give "5".
            var challengeStartsIn = currentChallenge.Config.Milestones.Count().ToString();
            
            var viewData = new LevelRushRallyArenaIntroViewData(milestonesViewData, challengeStartsIn);
            
            return viewData;
        }

        /// <summary>
        /// Makes three passes over the milestones, each from last to first: appear, animate the
        /// enabled state, then animate the disabled state. With three milestones the waits add up
        /// to 3×200 + 200 + 3×400 + 2000 + 3×100 = 4300 ms.
        /// </summary>
        private async Task<Unit> PlayIntroAnimation()
        {
            _lastMilestoneView = _view.MilestoneViews.LastOrDefault();
            foreach (var milestoneView in  _view.MilestoneViews.Reverse().ToArray())
            {
                milestoneView.TriggerAppearing();
                await _delayWrapper.Delay(MilestoneAppearingDelayMs);
                if(Completed)
                    return Unit.Nothing;
            }

            await _delayWrapper.Delay(MilestoneAppearingDelayMs);
            if(Completed)
                return Unit.Nothing;

            foreach (var milestoneView in  _view.MilestoneViews.Reverse().ToArray())
            {
                milestoneView.AnimateEnabledState();
                await _delayWrapper.Delay(MilestoneDimmedDelayMs);
                if(Completed)
                    return Unit.Nothing;
            }

            // Cancellation is checked right after this 2 s wait, before the first closing step.
            await _delayWrapper.Delay(IntroScreenPostCloseDelayMs);
            if(Completed)
                return Unit.Nothing;

            foreach (var milestoneView in _view.MilestoneViews.Reverse())
            {
                milestoneView.AnimateDisableState();
                await _delayWrapper.Delay(MilestoneClosingDelayMs);
                if(Completed)
                    return Unit.Nothing;
            }
            
            return Unit.Nothing;
        }

        private void OnPreviewAppeared()
        {
            _lastMilestoneView = _view.MilestoneViews.LastOrDefault();
            _lastMilestoneView?.TriggerLanding();
            
            _interpolationMaxTime = _view.LandingTimeMs;
            _interpolationTime = _interpolationMaxTime;
            _fromPosition = _view.PreviewPosition;
            // Targets the slot of the last milestone, for example index 3 when there are four
            // milestones.
            _toPosition = _view.CalculateMilestonePosition(_view.MilestoneViews.Count() - 1);
        }

        private void OnFrameUpdated(float dt)
        {
            // Also covers a zero LandingTimeMs: the remaining time stays zero, so the division
            // below never runs with a zero divisor.
            if (_interpolationTime < float.Epsilon)
                return;
            
            // Gives the elapsed fraction of the move. For example, 500 ms in total with 400 ms
            // left gives 0.2, which places the preview 20% of the way from start to target.
            var scale = MathHelper.Clamp((_interpolationMaxTime - _interpolationTime) / _interpolationMaxTime, 0f, 1f);
            var position = _fromPosition + ((_toPosition - _fromPosition) * scale);

            _view.PreviewPosition = position;
            // dt is subtracted directly, so it has to be in the same unit as LandingTimeMs.
            _interpolationTime -= dt;
        }

        private Task<Unit> OnException(Exception ex)
        {
            // Shows the error presenter and completes this presenter once the error presenter
            // finishes.
            return AddChild<ErrorPresenter, Exception>(ex).Observe().Then(Complete);
        }

    }
}
