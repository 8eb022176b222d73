/*
 * Builds and shows the level map popup, then turns what happens in it into a LevelMapPopupResult.
 * OnCancellableStart keeps a loading overlay up while it creates the popup scene, runs the
 * prepare-data command, builds the view model and popup, and attaches presenters. It then shows
 * the popup while holding a lock on the observable view context. The view model also serves as the
 * mediator, and its events (milestone activated, finish collect, avatar animation done, exception)
 * drive commands, analytics and early completion. Failures are logged, shown through an error
 * popup and turned into a Failed result; OnDispose disposes the view and unsubscribes from the
 * mediator.
 */
using System;
using System.Threading.Tasks;
using Core;
using JetBrains.Annotations;
using Monosyne;
using Monosyne.Ext;
using SF.Common.Controllers.Infra.Cancellable;
using SF.Common.View;
using SF.Common.View.Communication;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.LevelMap.Analytics;
using BRITEVEX.LevelMap.Api.Model;
using BRITEVEX.LevelMap.API;
using BRITEVEX.LevelMap.Commands;
using BRITEVEX.LevelMap.MapPopup.Builder;
using BRITEVEX.LevelMap.MapPopup.Command;
using BRITEVEX.LevelMap.MapPopup.Contract;
using BRITEVEX.LevelMap.MapPopup.Presenter;
using BRITEVEX.LevelMap.MapPopup.ViewModel;
using BRITEVEX.LevelMap.Repository;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.LevelMap.MapPopup
{
    [UsedImplicitly]
    public class LevelMapPopupController : ControllerCancellableWithResultBase<LevelMapPopupResult>
    {
        private readonly LevelMapPopupParameters             _parameters;
        private readonly IOverlayFactory                     _overlayFactory;
        private readonly IPresenterFactory                   _presenterFactory;
        private readonly ICommandFactory                     _commandFactory;
        private readonly LevelMapPopupBuilder                _popupBuilder;
        private readonly ILevelMapPopupScenesFactory         _scenesFactory;
        private readonly ILevelMapAnalytics                  _analytics;
        private readonly ILevelMapRepository                 _levelMapRepository;
        private readonly ILevelMapPopupViewModelBuilder      _viewModelBuilder;
        private readonly IObservableViewContext              _observableViewContext;
        /// <summary>
        /// Set in CreatePopupAndViewModel and cleared in OnDispose; null until the popup scene has
        /// been created.
        /// </summary>
        private          ILevelMapPopup                      _popupView;
        /// <summary>
        /// The view model from CreatePresenters, held as the mediator so its events can be
        /// unsubscribed later; null before that and after disposal.
        /// </summary>
        private          LevelMapPopupMediator               _popupMediator;
        /// <summary>
        /// The milestone reported by the prepare-data command, kept for OnMilestoneActivated.
        /// </summary>
        private          LevelMapLevelMilestoneWithRewardModel _activeMilestone;

        // @formatter:off
        public LevelMapPopupController(LevelMapPopupParameters      parameters,
                                       IOverlayFactory              overlayFactory,
                                       IPresenterFactory            presenterFactory,
                                       ICommandFactory              commandFactory,
                                       LevelMapPopupBuilder         popupBuilder,
                                       ILevelMapPopupScenesFactory scenesFactory,
                                       ILevelMapAnalytics           analytics,
                                       ILevelMapRepository          levelMapRepository,
                                       ILevelMapPopupViewModelBuilder viewModelBuilder,
                                       IObservableViewContext       observableViewContext)
        {
            _parameters              = parameters;
            _overlayFactory          = overlayFactory;
            _presenterFactory        = presenterFactory;
            _commandFactory          = commandFactory;
            _popupBuilder            = popupBuilder;
            _scenesFactory          = scenesFactory;
            _analytics               = analytics;
            _levelMapRepository      = levelMapRepository;
            _viewModelBuilder        = viewModelBuilder;
            _observableViewContext   = observableViewContext;
        }
        // @formatter:on

        protected override void OnInitialize()
        {
        }

        protected override async Task OnCancellableStart()
        {
            // The overlay covers only the build phase; it is disposed when this block ends, before
            // the popup is shown.
            using (_overlayFactory.Show(ViewContext))
            {
                CreatePresenters(await CreatePopupAndViewModel());
            }

            IOperationResult<LevelMapPopupResult> popupResult;
            // The view context stays locked for as long as the popup is shown and is released once
            // Show returns.
            using (await _observableViewContext.ViewContext.Lock(default))
            {
               popupResult = await ViewContext.Show(_popupView, StopToken);
            }

            // This task is awaited, so the error popup has closed before Complete runs
            // below.
            await HandlePopupResult(popupResult);

            // Mediator handlers and OnException can complete the result while the popup is still
            // open; in that case the earlier result is kept and the popup's own result is dropped.
            if (!Result.IsCompleted)
                Complete(popupResult.Result);
        }

        /// <summary>
        /// The popup scene must exist first because the prepare-data command takes it as input. The
        /// repository check runs before the view model is built from the same command result, and
        /// the popup is filled from that view model last.
        /// </summary>
        private async Task<LevelMapPopupViewModel> CreatePopupAndViewModel()
        {
            _popupView = await _scenesFactory.CreatePopup(StopToken);
            var textureResult = await _commandFactory.Get<LevelMapPopupPrepareDataCommand>().Execute(_popupView, StopToken);
            _activeMilestone = textureResult.ActiveMilestone;
            ProcessReceivedData(textureResult.MapModel);
            var viewModel     = _viewModelBuilder.Build(textureResult);
            await _popupBuilder.Build(_popupView, viewModel, StopToken);
            return viewModel;
        }

        /// <summary>
        /// Marks the level map unavailable once all steps are done: Progress 10 with StepsCount 10
        /// calls SetLevelMapAvailability(false), while Progress 9 leaves the repository untouched.
        /// </summary>
        private void ProcessReceivedData(LevelMapModel viewModel)
        {
            if (viewModel.Progress == viewModel.StepsCount)
            {
                _levelMapRepository.SetLevelMapAvailability(false);
            }
        }

        /// <summary>
        /// Three presenters are attached in every case, plus either the city presenter or, when the
        /// view model is in its finish state, the finish presenter. Mediator handlers are attached
        /// only after all presenters exist.
        /// </summary>
        private void CreatePresenters(LevelMapPopupViewModel popupModel)
        {
            _presenterFactory.CreateWithParameters<LevelMapPopupItemsScrollPresenter, ILevelMapPopup>(_popupView, popupModel);
            _presenterFactory.CreateWithParameters<LevelMapPopupBehaviourPresenter, ILevelMapPopup>(_popupView, popupModel);
            _presenterFactory.CreateWithParameters<LevelMapPopupAvatarPresenter, ILevelMapPopup>(_popupView, popupModel);
            if (!popupModel.IsFinishState)
            {
                _presenterFactory.CreateWithParameters<LevelMapPopupEvteriaCityPresenter, ILevelMapPopup>(_popupView, popupModel);
            }
            else
            { 
                _presenterFactory.CreateWithParameters<LevelMapPopupFinishPresenter, ILevelMapPopup>(_popupView, popupModel);
            }

            _popupMediator                          =  popupModel;
            _popupMediator.MilestoneActivated       += OnMilestoneActivated;
            _popupMediator.AvatarAnimationFinished  += OnAvatarAnimationFinished;
            _popupMediator.FinishCollectClicked     += OnFinishCollectClicked;
            _popupMediator.ExceptionThrown          += CloseWithException;
        }

        /// <summary>
        /// Achieves the stored active milestone inside CancelableCall, then completes the
        /// controller. Success is always set; NeedProceed is added only when the repository's model
        /// is Restored and the command also returned true, so a true return with Restored false
        /// yields Success alone.
        /// </summary>
        private void OnMilestoneActivated(int milestoneLevelId)
        {
            CancelableCall(async () =>
                           {
                               var restored = await _commandFactory.Get<LevelMapAchieveMilestoneCommand>().Execute(this, _activeMilestone);
                               var result   = LevelMapPopupResultFlag.Success;
                               if (_levelMapRepository.LevelMapModel.Restored && restored)
                                   result |= LevelMapPopupResultFlag.NeedProceed;

                               Complete(new LevelMapPopupResult(result));
                           });
        }

        private void OnAvatarAnimationFinished()
        {
            // Logged once the avatar animation ends, tagged with the source the map was opened
            // from.
            _analytics.LogLevelMapTrailPopupImpressionSuccess(_parameters.OpenSource);
        }

        /// <summary>
        /// Listeners come off before the command runs, so no further mediator events reach this
        /// controller, a second collect click included. FinishRoad is called only after the awaited
        /// collect call returns.
        /// </summary>
        private async void OnFinishCollectClicked(Vector2D coinsRootPoint)
        {
            RemoveMediatorListeners();
            var cmd = _commandFactory.Get<LevelMapCollectLastMilestoneCommand>();
            await CancelableCall(() => cmd.Execute(this, coinsRootPoint));
            _popupMediator.FinishRoad();
        }

        /// <summary>
        /// Only a completed, non-successful result triggers the error path; a popup that ended
        /// without a completed result skips it.
        /// </summary>
        private async Task HandlePopupResult(IOperationResult<LevelMapPopupResult> popupResult)
        {
            if (popupResult.IsCompleted && !popupResult.Result.IsSuccess)
            {
                await NotifyAboutError(popupResult.Result.Exception);
            }
        }

        protected override void OnStop()
        {
        }

        /// <summary>
        /// Raises the mediator's exception inside CancelableCall, the same wrapper that the command
        /// calls run in.
        /// </summary>
        private void CloseWithException(Exception ex)
        {
            CancelableCall(() => { throw ex; });
        }

        /// <summary>
        /// The error is logged and the error popup command awaited before completing, so the Failed
        /// result carrying ex is set last.
        /// </summary>
        protected override async Task OnException(Exception ex)
        {
            base.OnException(ex);
            await NotifyAboutError(ex);
            Complete(new LevelMapPopupResult(ex));
        }

        /// <summary>
        /// Logs the failure with the exception message, then returns the error popup command's task
        /// so callers can wait for it.
        /// </summary>
        private Task NotifyAboutError(Exception ex)
        {
            _analytics.LogLevelMapTrailPopupImpressionFailed(_parameters.OpenSource, ex.Message);
            return _commandFactory
                   .Get<LevelMapShowErrorPopupCommand>()
                   .Execute(ex, ViewContext, StopToken);
        }

        /// <summary>
        /// DisposeIfNotNull and the listener null check cover disposal before the popup or the
        /// presenters were created.
        /// </summary>
        protected override void OnDispose()
        {
            _popupView.DisposeIfNotNull();
            _popupView = null;
            RemoveMediatorListeners();
            _popupMediator = null;
        }

        private void RemoveMediatorListeners()
        {
            // The mediator is null if disposal happens before CreatePresenters ran.
            if (_popupMediator != null)
            {
                _popupMediator.MilestoneActivated      -= OnMilestoneActivated;
                _popupMediator.AvatarAnimationFinished -= OnAvatarAnimationFinished;
                _popupMediator.FinishCollectClicked    -= OnFinishCollectClicked;
                _popupMediator.ExceptionThrown         -= CloseWithException;
            }
        }
    }
}
