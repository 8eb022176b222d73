/*
 * End-of-booster popup that plays its "show" animation and then closes on a one-shot 3000 timer, a
 * close-button click or a touch-up anywhere over a full-size widget. The constructor wires these
 * three triggers and starts ShowAnimation. ClosePopup unhooks all of them, stops the timer, plays
 * "hide" and then calls DoClose. The _closing flag stops the timer from being armed when a close
 * happens during the show animation.
 */
using System;
using Monosyne;
using Monosyne.Content;
using Monosyne.Events;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using BRITEVEX.Machines.Graphics.Views.Popups;
using BRITEVEX.Machines.UI;
using SF.Common.UI;
using Monosyne.Ext.Utils;
using Monosyne.Ext;

namespace BRITEVEX.Machines.Slots.Games.Common.Booster
{
    [MachinesSceneResource]
    public class EndBoosterPopup : PopupV3<Unit>
    {
        private readonly Action<WidgetNode, AbstractTouchEvent> _touchAction;
        private readonly WidgetNode _widgetNode;
        private readonly GameTimer _gameTimer;
        private readonly ButtonNode _closeBtn;
        private readonly ControlNode _endPopup;
        private bool _closing;

        public EndBoosterPopup(
            ControlNode node,
            IHierarchicContentManager contentManager) : base(node, contentManager)
        {
            // Created in Once mode and stopped at once, so it runs only after ShowAnimation starts
            // it.
            _gameTimer = new GameTimer(3000, GameTimer.TimerMode.Once);
            _gameTimer.Stop();

            _endPopup = BfSearch<ControlNode>("end_popup");
            _closeBtn = BfSearch<ButtonNode>("btn_close");
            _closeBtn.Clicked += ClosePopup;

            // The widget's touchable area takes the size of the root bounds, so a touch-up
            // anywhere on the popup closes it.
            _widgetNode = new WidgetNode(Game);
            _touchAction = (w, e) => e.FilterEvent<UpEvent>(ClosePopup);
            _widgetNode.TouchEvent += _touchAction;
            _widgetNode.Disabled = false;
            _widgetNode.TouchableArea = new Rectangle(Root.BoundingRect.Size());
            AddChild(_widgetNode);
            ShowAnimation();
        }

        private async void ShowAnimation()
        {
            _closeBtn.PostStateMachineEvent("up");
            await _endPopup.PostStateMachineEventAsync("show");
            if (_closing)
                return;
            _gameTimer.Elapsed += ClosePopup;
            _gameTimer.Start();
        }

        private async void ClosePopup()
        {
            // Set first so a show animation still running does not arm the timer afterwards. The
            // handlers are removed before the awaited hide, so no trigger can start a second
            // close.
            _closing = true;
            _closeBtn.Clicked -= ClosePopup;
            _gameTimer.Elapsed -= ClosePopup;
            _widgetNode.TouchEvent -= _touchAction;
            _gameTimer.Stop();
            await _endPopup.PostStateMachineEventAsync("hide");
            DoClose();
        }
    }
}
