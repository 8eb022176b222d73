/*
 * Tracks a spin step. At position 1 it first shows an intro overlay, a fade node holding an intro
 * view, and waits for the spin button or the Space or S key. The button also publishes a DoSpin
 * request, while the keys only dismiss the intro. Later positions, and position 1 once the intro
 * is gone, wait for a spin response, which reports the step's action as activated. They then wait
 * for a slot-activities update with no activity left, which updates progress and either completes
 * the step or runs the group-completed flow with praise.
 */
using System;
using EventBus;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Ext.Scene;
using Core.Controllers.Infra.Events;
using SF.Common.Events;
using SF.Common.View;
using BRITEVEX.EventBusExtensions.Slots;
using BRITEVEX.Analytics;
using BRITEVEX.Tutorial.Api.Model;
using BRITEVEX.Tutorial.View.OnBoarding;
using Monosyne.Input;
using SF.Common.UI;

namespace BRITEVEX.Tutorial.Controller.OnBoarding.OnBoardingProgress
{
    public class StepSpinProgressController : StepProgressBaseController
    {
        private readonly Game _game;
        private readonly IEventBusPublisher _eventBusPublisher;

        private FadeNode _spinIntroBackground;
        private OnBoardingSpinIntroView _spinIntroView;

        private IDisposable _spinCompleteSubscription;
        private IDisposable _spinResponseSubscription;

        public StepSpinProgressController(StepProgressParameters parameters, 
            UIFactory uiFactory, IOverlayFactory overlayFactory,
            Game game, IEventBusPublisher eventBusPublisher, global::EventBus.IEventBusSubscriber eventBusSubscriber,
            SlotomaniaAnalytics analytics)
            : base(parameters, uiFactory, overlayFactory, eventBusSubscriber, analytics)
        {
            _game = game;
            _eventBusPublisher = eventBusPublisher;
        }
        
        /// <summary>
        /// Both fields are set together in ShowSpinIntroView and cleared together in RemoveIntro.
        /// </summary>
        private bool IsSpinIntroActive => _spinIntroBackground != null && _spinIntroView != null;

        public override void HandleStepProgress()
        {
            if (Step.Position == 1)
            {
                ShowSpinIntroView();
            }
            else
            {
                SubscribeOnSpinResponse();
            }
        }

        #region Show Intro

        private void ShowSpinIntroView()
        {
            _spinIntroBackground = new FadeNode(_game);
            // The fade node's world parameters are computed against the root view's transform
            // before it is added to that view.
            _spinIntroBackground.TransformModel.CalculateWorldParams(ViewContext.View.TransformModel);

            _spinIntroView = UIFactory.CreateAndInitialize<OnBoardingSpinIntroView>();
            // Unhooked again in RemoveIntro.
            _spinIntroView.SpinBtnClick += OnSpinIntroBtnClick;

            _spinIntroBackground.AddChild(_spinIntroView);
            ViewContext.View.AddChild(_spinIntroBackground);

            TutorialView.ShowLucyStepSpinIntro();
        }

        private void OnSpinIntroBtnClick()
        {
            // The intro is removed and the response listener set up before DoSpin is published, so
            // the spin response cannot arrive before its subscription exists.
            SpinIntroAction();

            _eventBusPublisher.Publish("BRITEVEX.Machines:SlotActivities",
                "DoSpin", false);
        }

        protected override bool HandleEvent(IEvent e)
        {
            var keyEvent = e as KeyDownEvent;
            if (keyEvent != null)
            {
                var evt = keyEvent;
                // Keys count only while the intro is shown, and the event is passed to the base
                // handler in every case.
                if (IsSpinIntroActive)
                {
                    if (evt.KeyEvent.KeyCode == Keys.Space || evt.KeyEvent.KeyCode == Keys.S)
                    {
                        SpinIntroAction();
                    }
                }
            }

            return base.HandleEvent(e);
        }

        private void SpinIntroAction()
        {
            RemoveIntro();

            SubscribeOnSpinResponse();

            TutorialView.ShowLucyYesMovement();
        }

        private void RemoveIntro()
        {
            // Guarded, so later calls such as the one from OnDispose do nothing once the intro is
            // gone.
            if (_spinIntroBackground != null)
            {
                _spinIntroView.SpinBtnClick -= OnSpinIntroBtnClick;

                ViewContext.View.RemoveChild(_spinIntroBackground, RemoveMode);
                _spinIntroBackground = null;
                _spinIntroView = null;
            }
        }

        #endregion

        private void SubscribeOnSpinResponse()
        {
            // Guarded, so reaching this twice still leaves a single response subscription.
            if (_spinResponseSubscription == null)
            {
                _spinResponseSubscription = EventBusSubscriber.Subscribe<SpinResponseResultData>(
                    "BRITEVEX.Machines:MachinesActivity", 
                    "SpinResponseDataUpdated",
                    OnSpinResponse);
            }
        }

        private void OnSpinResponse(SpinResponseResultData spinResponse)
        {
            _spinResponseSubscription.DisposeIfNotNull();
            _spinResponseSubscription = null;

            // The completion listener opens only after a spin response, so slot-activity updates
            // from before the spin are not seen.
            _spinCompleteSubscription = EventBusSubscriber.Subscribe<SlotActivityContext>(
                "BRITEVEX.Machines:SlotActivities",
                "SlotActivitiesUpdated",
                OnSpinCompleted);

            SendStepActionActivatedEvent(Step);
		}

        private async void OnSpinCompleted(SlotActivityContext context)
        {
            // Updates that still report slot activity are ignored, and the subscription stays open
            // until one reports none.
            if (!context.NoSlotActivity)
            {
                return;
            }

            _spinCompleteSubscription.DisposeIfNotNull();

            // The progress view is updated before the alive check, as in the other step
            // controllers.
            TutorialView.UpdateStepProgress(Step);
            if (!IsControllerAlive)
            {
                return;
            }

            if (IsGroupLastStep(Step))
            {
                // Spin groups finish with the praise variant of the completion animation.
                await ShowGroupStepsCompletedFlow(true);
            }
            else
            {
                SendStepCompletedEvent(Step);
            }
        }

        protected override void OnDispose()
        {
            _spinResponseSubscription.DisposeIfNotNull();
            _spinCompleteSubscription.DisposeIfNotNull();

            RemoveIntro();
        }
    }
}
