/*
 * Listens for the moments when an unlock-feature popup may be due and creates the popup controller
 * for the player's level. While the "OnBoardingProgress" tutorial is available, it reacts to each
 * completed step of that tutorial using the current user level. Once that tutorial completes, it
 * switches to level-up events, which carry the new level. Each subscribe method disposes its
 * earlier subscriptions first, so repeated calls do not stack handlers, and OnStop drops both
 * kinds.
 */
using BRITEVEX.AutofacExtensions.Controllers;
using System;
using System.Collections.Generic;
using BRITEVEX.AutofacExtensions.Factories;
using Monosyne;
using Monosyne.Ext;
using SF.Common.View;
using Monosyne.Src.Utils;
using EventBus;
using SF.Common.Controllers.Infra;
using BRITEVEX.Contracts.UserInfo;
using BRITEVEX.Tutorial.Api.Command;
using XLog;

namespace BRITEVEX.UnlockFeature.Controllers
{
    public class UnlockFeatureSubscriptionController : ControllerBase
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("UnlockFeatureSubscriptionController");

        private readonly ICommandFactory _commandFactory;
        private readonly IEventBusSubscriber _busSubscriber;
        private readonly IControllerFactory _controllerFactory;
        private readonly IUserInfoProvider _userInfoProvider;
        private readonly IOverlayFactory _overlayFactory;
        /// <summary>
        /// Holds both tutorial subscriptions so they can be disposed together.
        /// </summary>
        private readonly List<IDisposable> _tutorialSubscriptions = new List<IDisposable>();

        private IDisposable _levelUpSubscription;


        public UnlockFeatureSubscriptionController(ICommandFactory commandFactory,
            IEventBusSubscriber busSubscriber,
            IControllerFactory controllerFactory,
            IUserInfoProvider userInfoProvider,
            IOverlayFactory overlayFactory)
        {
            _commandFactory = commandFactory;
            _busSubscriber = busSubscriber;
            _controllerFactory = controllerFactory;
            _userInfoProvider = userInfoProvider;
            _overlayFactory = overlayFactory;
        }

        public override bool HasFastInitialization => true;

        protected override void OnInitialize() {}

        protected override void OnStart()
        {
            // The tutorial check runs once at start; a player past the tutorial goes straight to
            // level-up events.
            if (_commandFactory.Get<IIsTutorialAvailableCommand>().Execute("OnBoardingProgress"))
            {
                SubscribeTutorialEvents();
            }
            else
            {
                SubscribeLevelUpEvent();
            }
        }

        private void SubscribeTutorialEvents()
        {
            UnSubscribeTutorialEvents();

            _tutorialSubscriptions.Add(_busSubscriber.Subscribe<string>(
                    "BRITEVEX.Tutorial", "TutorialStepCompleted",
                    TutorialStepCompleted, type => type == "OnBoardingProgress"));

            _tutorialSubscriptions.Add(_busSubscriber.Subscribe<string>(
                "BRITEVEX.Tutorial", "TutorialCompleted", 
                TutorialCompleted, type => type == "OnBoardingProgress"));
        }

        /// <summary>
        /// The step event carries the tutorial type rather than a level, so the popup uses the
        /// user's current level.
        /// </summary>
        private void TutorialStepCompleted(string tutorialType) => InitUnlockFeaturePopupController(_userInfoProvider.UserLevel);

        private void TutorialCompleted(string tutorialType)
        {
            // Tutorial listeners are removed before level-up is subscribed, so the two sources do
            // not both fire afterwards.
            UnSubscribeTutorialEvents();
            SubscribeLevelUpEvent();
        }

        private async void InitUnlockFeaturePopupController(int level)
        {
            // Checks that the handler runs on the main thread, since it creates and attaches a
            // controller.
            Guard.EnsureThread(Guard.ThreadType.Main);

            // An event arriving after this controller stopped creates nothing.
            if (!IsControllerAlive)
            {
                return;
            }
            Log.Info($"InitUnlockFeaturePopupController for level {level}");
            await this.CreateAndAddController<UnlockFeaturePopupController, Unit>(_controllerFactory, _overlayFactory,
                (c) => { c.Level = level; });
        }

        private void SubscribeLevelUpEvent()
        {
            UnSubscribeLevelUpEvent();

            // Level-up events deliver the new level as an int, which is passed straight through as
            // the popup level.
            _levelUpSubscription = _busSubscriber.Subscribe<int>("BRITEVEX.Machines:LevelUp", "LevelUpFinished", InitUnlockFeaturePopupController);
        }

        private void UnSubscribeLevelUpEvent()
        {
            _levelUpSubscription.DisposeIfNotNull();
            // Nulling after disposal makes a second unsubscribe a no-op.
            _levelUpSubscription = null;
        }

        private void UnSubscribeTutorialEvents()
        {
            _tutorialSubscriptions.DisposeAll();
            _tutorialSubscriptions.Clear();
        }

        protected override void OnStop()
        {
            UnSubscribeLevelUpEvent();
            UnSubscribeTutorialEvents();
        }

        protected override void OnDispose() {}
    }
}
