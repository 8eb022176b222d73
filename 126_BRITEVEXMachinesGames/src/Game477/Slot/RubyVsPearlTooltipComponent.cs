/*
 * Tooltip component that, on initialization, looks up the info and close buttons in the root scene
 * by node id and turns their clicks into tooltip trigger events on the slot event dispatcher. The
 * info button dispatches tooltipShowInfo and the close button dispatches CloseTooltipEvent, each
 * with an empty string array as payload. OnDispose removes both click handlers, so the lookup in
 * OnInitialize and the removal in OnDispose must stay paired.
 */
namespace BRITEVEX.Machines.Games.Game477.Slot
{
    using SF.Common.Logging;
    using BRITEVEX.Machines.Slots.Components;
    using BRITEVEX.Machines.Slots.Components.Tooltips.Implementations.Events;
    using BRITEVEX.Machines.Slots.Components.Tooltips.Types;
    using System;
    using XLog;

    /// <inheritdoc />
    public class RubyVsPearlTooltipComponent : SlotComponentBase
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(RubyVsPearlTooltipComponent));

        private Monosyne.Scene.V3.Widgets.ButtonNode _buttonNode;
        private Monosyne.Scene.V3.Widgets.ButtonNode _closeTooltipButton;

        /// <inheritdoc />
        protected override void OnInitialize()
        {
            base.OnInitialize();
            InitButtonsAndSubscribe();
        }

        /// <inheritdoc />
        protected override void OnDispose()
        {
            Unsubscribe();
            base.OnDispose();
        }

        private void InitButtonsAndSubscribe()
        {
            // Searches the root scene by node id; a null result is only logged, and the component
            // keeps running without that button.
            this._buttonNode = GameEnvironment.RootScene.BfSearch<Monosyne.Scene.V3.Widgets.ButtonNode>("btn_info");

            if (this._buttonNode != null)
            {
                this._buttonNode.Clicked += this.OnButtonInfoClicked;
            }
            else
            {
                Log.Error(
                    LogCategory.Api | LogCategory.Feature,
                    "There are node with id: btn_info on scene");
            }

            // The close button is looked up on its own, so a missing info button does not stop the
            // close button from being wired, and the reverse holds too.
            this._closeTooltipButton = GameEnvironment.RootScene.BfSearch<Monosyne.Scene.V3.Widgets.ButtonNode>("btn_close");

            if (this._closeTooltipButton != null)
            {
                this._closeTooltipButton.Clicked += this.OnCloseButtonClicked;
            }
            else
            {
                Log.Error(
                    LogCategory.Api | LogCategory.Feature,
                    "There are node with id: btn_close on scene");
            }
        }

        private void Unsubscribe()
        {
            // These null checks mirror the lookup, so disposing after a failed lookup does not
            // throw.
            if (this._buttonNode != null)
                this._buttonNode.Clicked -= this.OnButtonInfoClicked;

            if (this._closeTooltipButton != null)
                this._closeTooltipButton.Clicked -= this.OnCloseButtonClicked;
        }

        private void OnButtonInfoClicked()
        {
            GameEnvironment.SlotEventDispatcher.Dispatch(
                new TooltipTriggerEvent(
                    "tooltipShowInfo",
                    new TooltipDto(Array.Empty<string>())));
        }

        private void OnCloseButtonClicked()
        {
            GameEnvironment.SlotEventDispatcher.Dispatch(
                new TooltipTriggerEvent(
                    "CloseTooltipEvent",
                    new TooltipDto(Array.Empty<string>())));
        }
    }
}
