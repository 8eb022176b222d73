/*
 * Jackpot win popup that shows a formatted total and closes through its back button, with an
 * optional hide animation. Callers chain WithDigitFormatter, Initialize, WithTotalWin and
 * WithCloseEvent, then call StartAnimation, which wires the button and posts show to the control
 * node's state machine. A click either closes at once or plays the hide state and closes when that
 * state's enter action finishes. Closing resets the control to default, completes the popup and,
 * if configured, publishes the close event on the event bus.
 */
using System;
using EventBus;
using EventBus.Extensions;
using Monosyne;
using Monosyne.Events;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using BRITEVEX.Machines.UI;
using BRITEVEX.TextValueFormatter.Contracts;
using BRITEVEX.TextValueFormatter.Implementation.Container;

namespace BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent.ReelsJackpot
{
    [MachinesSceneResource]
    public class ReelsJackpotWinPopupBase : PopupV3<Unit>
    {
        private BaseState _hideState;
        private IValueFormatter _formatter;
        private readonly AbstractNode _winText;
        protected readonly ButtonNode BackButton;
        protected ControlNode Control;
        private IEventBusPublisher _eventBusPublisher;
        private Tuple<string, string> _closeEvent;

        public ReelsJackpotWinPopupBase(ContainerNode node, Monosyne.Content.IHierarchicContentManager contentManager) : base(node, contentManager)
        {
            // Found by breadth-first search from the scene root; the button may be missing, and
            // every later use checks for that.
            _winText = _sceneObject.BfSearch<AbstractNode>("txt_totalWin");
            BackButton = _sceneObject.BfSearch<ButtonNode>("btn_backToGame");
            Control = _sceneObject.FindByControl();
            SubscribeToHideState();
        }

        private void SubscribeToHideState()
        {
            _hideState = Control.StateMachine.FindStateById<BaseState>("hide");

            // A scene without a hide state closes immediately on click instead of animating.
            if (_hideState != null)
                _hideState.EnterAction.Done += OnDonePlayHideState;
        }

        public ReelsJackpotWinPopupBase WithDigitFormatter(IValueFormatter formatter)
        {
            _formatter = formatter;
            return this;
        }

        public ReelsJackpotWinPopupBase Initialize(IEventBusPublisher eventBusPublisher)
        {
            _eventBusPublisher = eventBusPublisher;
            return this;
        }

        public virtual ReelsJackpotWinPopupBase WithTotalWin(double totalWin)
        {
            // A range formatter is used only when no formatter was supplied, so WithDigitFormatter
            // must be called before this to take effect.
            if (_formatter == null)
                _formatter = new RangeFormatContainer(TextValueFormatter.RangeFormatterInfoPresets.SimpleRangeFormatContainer);

            _winText.ChangeText(_formatter.Format(totalWin));
            return this;
        }

        public virtual ReelsJackpotWinPopupBase WithCloseEvent(Tuple<string, string> closeEvent)
        {
            _closeEvent = closeEvent;
            return this;
        }

        public virtual ReelsJackpotWinPopupBase StartAnimation()
        {
            // The click handler is attached here rather than in the constructor, so the button
            // does nothing until the popup starts; each call attaches it again.
            if (BackButton != null)
                BackButton.Clicked += Closing;

            Control.PostStateMachineEvent("show");
            return this;
        }

        protected override void Dispose(bool disposing)
        {
            // The button is unhooked before base disposal so no click reaches a popup that is
            // being torn down.
            UnsubscribeButton();
            base.Dispose(disposing);

            if (disposing)
                ContentManager.UnLoad();

            _hideState = null;
        }

        protected virtual void UnsubscribeButton()
        {
            if (BackButton != null)
                BackButton.Clicked -= Closing;
        }

        protected virtual void Closing()
        {
            // Disabled first so repeated clicks during the hide animation cannot start a second
            // close.
            BackButton.Disabled = true;
            if (_hideState == null)
            {
                ClosePopup();
            }
            else
            {
                // Sends a hide event to the state machine; OnDonePlayHideState finishes the close
                // when the hide state's enter action is done.
                Control.StateMachine.SendEvent(new ParamEvent<string>("hide"));
            }
        }

        private void OnDonePlayHideState()
        {
            _hideState.EnterAction.Done -= OnDonePlayHideState;
            ClosePopup();
        }

        private void ClosePopup()
        {
            Control.PostStateMachineEvent("default");
            DoClose(Unit.Nothing);
            // The close event is published only when both the event and a publisher were given,
            // and only after DoClose has completed the popup.
            if (_closeEvent != null && _eventBusPublisher != null)
                _eventBusPublisher.PublishSimple(_closeEvent.Item1, _closeEvent.Item2);
        }
    }
}
