/*
 * Turns clicks on two scene buttons into tooltip events sent through the slot event dispatcher.
 * "btn_info" sends a TooltipTriggerEvent named "tooltipShowInfo" and "btn_close" sends one named
 * "CloseTooltipEvent", each with an empty TooltipDto. The handlers are attached in OnInitialize
 * and detached in OnDispose.
 */
using Core.Controllers.Infra.Events;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Components.Tooltips.Implementations.Events;
using BRITEVEX.Machines.Slots.Components.Tooltips.Types;
using Monosyne.Scene.V3.Widgets;

namespace BRITEVEX.Machines.Games.Game492.Slot.Tooltip
{
    public class MolezillaTooltipComponent : SlotComponentBase
    {
        private ButtonNode _buttonNode;
        private ButtonNode _closeTooltipButton;

        protected override void OnInitialize()
        {
            base.OnInitialize();

            // Both buttons are found by breadth-first search of the root scene at initialization.
            _buttonNode = GameEnvironment.RootScene.BfSearch<ButtonNode>("btn_info");
            _buttonNode.Clicked += OnButtonInfoClicked;
            
            _closeTooltipButton = GameEnvironment.RootScene.BfSearch<ButtonNode>("btn_close");
            _closeTooltipButton.Clicked += OnCloseButtonClicked;
        }

        private void OnCloseButtonClicked()
        {
            GameEnvironment.SlotEventDispatcher.Dispatch((IEvent) new TooltipTriggerEvent("CloseTooltipEvent", new TooltipDto()));
        }

        protected override void OnDispose()
        {
            _buttonNode.Clicked -= OnButtonInfoClicked;
            if (_closeTooltipButton != null)
            {
                _closeTooltipButton.Clicked -= OnCloseButtonClicked;
            }
            base.OnDispose();
        }

        private void OnButtonInfoClicked() =>
            GameEnvironment.SlotEventDispatcher.Dispatch((IEvent) new TooltipTriggerEvent("tooltipShowInfo", new TooltipDto()));
    }
}
