/*
 * Drives a win popup that shows a formatted total win and plays its show and hide animations
 * through the scene's state machine. The constructor finds the win text, the back button and the
 * control node, and hooks the state machine's "hide" state. A builder chain then sets the event
 * bus publisher, the formatter, the total win and the close event before StartAnimation picks the
 * show event. Closing either sends a hide event and waits for the hide state's enter action to
 * finish, or closes at once when there is no "hide" state. Both paths end in ClosePopup, which
 * closes the popup and may publish the close event.
 */
using System;
using SF.Common.UI;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using BRITEVEX.Machines.UI;
using Monosyne.Ext;
using BRITEVEX.Machines.TextHelpers.Precision.Widgets;
using BRITEVEX.TextValueFormatter.Implementation.Container;
using Monosyne.Ext.Utils;
using Monosyne.Events;
using Monosyne.Fsm;
using Monosyne;
using BRITEVEX.Segmentation.API;
using BRITEVEX.TextValueFormatter;
using BRITEVEX.TextValueFormatter.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Base;
using BRITEVEX.Machines.Resources;
using Monosyne.Content;
using ContentSystem.Scenes;
using EventBus;
using EventBus.Extensions;
using Monosyne.Tools;
using ContentSystem;

namespace BRITEVEX.Machines.Games.Game520.Slot.Popup.CoinGrabWinPopup
{
    [MachinesSceneResource]
    public class GrandSumoCoinGrabWinPopup : PopupV3<Unit>
    {
        private IEventBusPublisher _eventBusPublisher;
        /// <summary>
        /// Null when the state machine has no "hide" state; Closing uses this to choose between
        /// animating out and closing immediately.
        /// </summary>
        private BaseState _hideState;
        /// <summary>
        /// Set once from the inner-circle feature flag. It selects the "_ic" show and hide events
        /// unless the super multi coin grab flag is set, which takes priority over it.
        /// </summary>
        private readonly bool _isInnerCircle;
        private bool _isSuperMultiCoinGrab;
        private IValueFormatter _formatter;
        protected readonly ButtonNode BackButton;
        protected ControlNode Control;
        private readonly AbstractNode _winText;
        private Tuple<string, string> _closeEvent;

        public GrandSumoCoinGrabWinPopup(ContainerNode rootSceneObject, IHierarchicContentManager contentManager, IFeatureProvider featureProvider) 
            : base(rootSceneObject, contentManager)
        {
            _isInnerCircle = featureProvider.IsFeatureIdEnabled(GameFeatureString.GrandSumoInnerCircle);
            _winText = _sceneObject.BfSearch<AbstractNode>("txt_totalWin");
            BackButton = _sceneObject.BfSearch<ButtonNode>("btn_backToGame");
            Control = _sceneObject.FindByControl();
            // Must run after Control is assigned, since it looks the hide state up on Control's
            // state machine.
            SubscribeToHideState();
            HandleCloseButton(_sceneObject.FindById<ButtonNode>("btn_backToGame"));
        }

        public virtual GrandSumoCoinGrabWinPopup StartAnimation(IShowPopupEventInfo showPopupEventInfo)
        {
            var eventInfo = (GrandSumoReelsJackpotShowPopupEventInfo)showPopupEventInfo;
            _isSuperMultiCoinGrab = eventInfo.IsSuperMultiCoinGrab;
            
            if (BackButton != null)
            {
                BackButton.Clicked += Closing;
            }

            // A super multi coin grab always uses the plain "show" event, even when inner circle
            // is on; otherwise inner circle selects "show_ic".
            if(_isSuperMultiCoinGrab)
            {
                Control.PostStateMachineEvent("show");
            }
            else
            {
                Control.PostStateMachineEvent(_isInnerCircle ? "show_ic" : "show");
            }
            return this;
        }

        public GrandSumoCoinGrabWinPopup WithDigitFormatter(IValueFormatter formatter)
        {
            _formatter = formatter;
            return this;
        }

        public GrandSumoCoinGrabWinPopup Initialize(IEventBusPublisher eventBusPublisher)
        {
            _eventBusPublisher = eventBusPublisher;
            return this;
        }

        /// <summary>
        /// The default formatter is set only when none was supplied; the text is written through the
        /// formatter.
        /// </summary>
        public virtual GrandSumoCoinGrabWinPopup WithTotalWin(double totalWin)
        {
            if (_formatter == null)
            {
                _formatter = new RangeFormatContainer(RangeFormatterInfoPresets.SimpleRangeFormatContainer);
            }
            _winText.ChangeText(_formatter.Format(totalWin));
            return this;
        }

        public virtual GrandSumoCoinGrabWinPopup WithCloseEvent(Tuple<string, string> closeEvent)
        {
            _closeEvent = closeEvent;
            return this;
        }

        protected override void Dispose(bool disposing)
        {
            // Detaches the back button handler first. The content manager is unloaded only on
            // explicit disposal, and the hide state reference is dropped in both cases.
            UnsubscribeButton();
            base.Dispose(disposing);

            if (disposing)
            {
                ContentManager.UnLoad();
            }
            _hideState = null;
        }

        protected virtual void UnsubscribeButton()
        {
            if (BackButton != null)
            {
                BackButton.Clicked -= Closing;
            }
        }

        protected virtual void Closing() 
        {
            // Disabling the button keeps a second click from sending another hide event while the
            // hide animation plays.
            BackButton.Disabled = true;

            if(_hideState != null)
            {
                // The popup is not closed here; OnDonePlayHideState closes it once the hide
                // state's enter action reports Done.
                if(_isSuperMultiCoinGrab)
                {
                    Control.StateMachine.SendEvent(new ParamEvent<string>("hide"));
                }
                else
                {
                    Control.StateMachine.SendEvent(new ParamEvent<string>(_isInnerCircle ? "hide_ic" : "hide"));
                }             
            }
            else
            {
                ClosePopup();
            }
        }

        void SubscribeToHideState()
        {
            _hideState = Control.StateMachine.FindStateById<BaseState>("hide");
            if(_hideState != null)
            {
                _hideState.EnterAction.Done += OnDonePlayHideState;
            }
        }

        void OnDonePlayHideState()
        {
            // Unsubscribes before closing so the handler runs only once, even if the hide state is
            // entered again.
            _hideState.EnterAction.Done -= OnDonePlayHideState;
            ClosePopup();
        }

        private void ClosePopup()
        {
            if(_isSuperMultiCoinGrab)
            {
                Control.PostStateMachineEvent("hide");
            }
            else
            {
                Control.PostStateMachineEvent(_isInnerCircle ? "hide_ic" : "hide");
            }     
            
            DoClose(Unit.Nothing);

            // The close event is published only when both a close event and a publisher were
            // supplied, passing Item1 and Item2 to PublishSimple.
            if(_closeEvent != null && _eventBusPublisher != null)
            {
                _eventBusPublisher.PublishSimple(_closeEvent.Item1, _closeEvent.Item2);
            }
        }
    }
}
