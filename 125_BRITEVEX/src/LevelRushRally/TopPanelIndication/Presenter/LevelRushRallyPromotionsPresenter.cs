/*
 * Decides whether the level rush indication is offered in the top panel and owns the child
 * presenter that shows it. On initialize it clears the animation-shown flag, subscribes to the
 * interactor and to three event bus topics, then loads the current state. If the challenge is
 * still running, it enables the selector with the milestone end. A ShowIndication bus event
 * creates the child presenter for the supplied view. ChallengeFinished disables the selector and
 * removes that child. OnDispose removes every subscription.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using EventBus;
using Monosyne;
using Monosyne.Ext;
using SF.Common;
using SF.Common.Time;
using BRITEVEX.Contracts.UserInfo;
using BRITEVEX.LevelRushRally.Common.Model;
using BRITEVEX.LevelRushRally.TopPanelIndication.Interactor;
using BRITEVEX.LevelRushRally.TopPanelIndication.Storage;
using BRITEVEX.Promotions.Model;
using BRITEVEX.Promotions.Indications;
using BRITEVEX.Viper;

namespace BRITEVEX.LevelRushRally.TopPanelIndication.Presenter
{
    public class LevelRushRallyPromotionsPresenter : PresenterBase
    {
        #region Private members
        private readonly IEventBusService _busService;
        private readonly IUserInfoProvider _userInfoProvider;
        private readonly ILevelRushRallyIndicationSelector _selector;
        private readonly ILevelRushRallyPromotionsInteractor _promotionsInteractor;
        private readonly IDateTimeService _dateTimeService;
        /// <summary>
        /// Event bus subscription handles, all disposed together in Unsubscribe.
        /// </summary>
        private readonly List<IDisposable> _subscriptions = new List<IDisposable>();

        /// <summary>
        /// Current child presenter, or null while no indication is shown; ResetIndication clears
        /// it.
        /// </summary>
        private LevelRushRallyTopPanelIndicationPresenter _indicationPresenter;
        #endregion

        public LevelRushRallyPromotionsPresenter(IEventBusService busService,
            IUserInfoProvider userInfoProvider,
            ILevelRushRallyIndicationSelector selector,
            ILevelRushRallyPromotionsInteractor promotionsInteractor,
            IDateTimeService dateTimeService)
        {
            _busService = busService;
            _userInfoProvider = userInfoProvider;
            _selector = selector;
            _promotionsInteractor = promotionsInteractor;
            _dateTimeService = dateTimeService;
        }

        #region Overrides
        protected override Task OnInitialize()
        {
            // Resetting the flag first makes the first indication shown after initialize animate,
            // because the view model builder asks for animation while the flag is false.
            _promotionsInteractor.SetAnimationShowed(false);

            Subscribe();

            // Runs asynchronously after OnInitialize returns. Any exception in the chain ends in
            // OnException, which does nothing, and DisposeToken stops the chain after disposal.
            Observable.FromAsync(_promotionsInteractor.GetCurrentState)
                .Then(UpdateNotificationState, DisposeToken)
                .Catch(OnException, Unit.Nothing, DisposeToken);

            return CompletedTask;
        }

        protected override void OnDispose()
        {
            Unsubscribe();
        }
        #endregion

        private static void OnException(Exception exception)
        {
            
        }

        #region Setup
        private void Subscribe()
        {
            _promotionsInteractor.StateChanged += OnChallengeUpdated;
            _promotionsInteractor.ChallengeFinished += OnNotificationsFinished;

            _subscriptions.Add(_busService
                    .Subscribe<TopPanelIndicationUpdateEventArg>("TopPanelIndication", "ShowIndication",
                        OnShowIndication));

            // Hands the shared selector to whoever publishes a registrator on this topic.
            _subscriptions.Add(_busService.Subscribe<ITopPanelIndicationRegistrator>("TopPanelIndication",
                "RegisterIndication", OnIndicationRegistration));

            _subscriptions.Add(_busService
                .Subscribe<BRITEVEX.Promotions.Model.TopPanelIndication>("TopPanelIndication", "ResetIndication",
                    ResetIndication));
        }

        private void Unsubscribe()
        {
            _promotionsInteractor.StateChanged -= OnChallengeUpdated;
            _promotionsInteractor.ChallengeFinished -= OnNotificationsFinished;

            _subscriptions.DisposeAll();
        }

        private void OnIndicationRegistration(ITopPanelIndicationRegistrator registrator)
        {
            registrator.Register(_selector);
        }
        #endregion

        #region Indication flow

        /// <summary>
        /// Exceptions from the update are replaced by Unit.Nothing, so a failing state change does
        /// not escape this async void handler.
        /// </summary>
        private async void OnChallengeUpdated(LevelRushRallyChallengeState challengeState)
        {
            await Observable
                .FromAsync(() => UpdateNotificationState(challengeState))
                .Catch<Unit, Exception>(ex => Task.FromResult(Unit.Nothing), DisposeToken);
        }

        /// <summary>
        /// Enables the indication only when the milestone ends in the future and the user is below
        /// its finish level. For example, finish level 20 with user level 20 leaves the selector
        /// untouched. This method only ever enables the selector; disabling happens in
        /// OnNotificationsFinished.
        /// </summary>
        private Task<Unit> UpdateNotificationState(LevelRushRallyChallengeState challengeState)
        {
            var expirationTime = challengeState.CurrentMilestone.EndDate;
            if (expirationTime > _dateTimeService.UtcNow()
                && _userInfoProvider.UserLevel < challengeState.CurrentMilestone.FinishLevel)
            {
                _selector.SetExpiration(expirationTime);
                UpdateIndicationActivity(true);
            }

            return Task.FromResult(Unit.Nothing);
        }

        private void UpdateIndicationActivity(bool isActive)
        {
            _selector.SetEnabled(isActive);
        }
        #endregion

        #region Indication hide\unhide
        private void OnNotificationsFinished()
        {
            UpdateIndicationActivity(false);
            ResetIndication(BRITEVEX.Promotions.Model.TopPanelIndication.LevelRushRally);
        }

        /// <summary>
        /// Any existing child is removed before the new one is added, so at most one indication
        /// presenter exists. Marking the animation as shown makes later view models skip the
        /// animation.
        /// </summary>
        private void OnShowIndication(TopPanelIndicationUpdateEventArg arg)
        {
            ResetIndication(BRITEVEX.Promotions.Model.TopPanelIndication.LevelRushRally);

            _indicationPresenter = AddChild<LevelRushRallyTopPanelIndicationPresenter, BRITEVEX.Promotions.Contracts.View.ILevelRushRallyPromotionView>(arg.View.LevelRushRallyPromotionView);
            _promotionsInteractor.SetAnimationShowed(true);
        }

        /// <summary>
        /// Other indication kinds are ignored; the LevelRushRally kind removes the child if one is
        /// present, so repeated resets are harmless.
        /// </summary>
        private void ResetIndication(BRITEVEX.Promotions.Model.TopPanelIndication indication)
        {
            if (indication != BRITEVEX.Promotions.Model.TopPanelIndication.LevelRushRally)
            {
                return;
            }

            if (_indicationPresenter != null)
            {
                RemoveChild(_indicationPresenter);
                _indicationPresenter = null;
            }
        }
        #endregion
    }
}
