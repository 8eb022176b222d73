/*
 * Creates the start-free-spins popup for this game. It keeps half of the most recent viewport
 * offset it receives from the event aggregator. Each new popup is shifted by that value, flagged
 * as additional or not by comparing the current and previous spin responses, and given the free
 * spin count. The subscription is tied to DisposeToken, so offset updates stop once the
 * component's token is cancelled.
 */
using Core.Events;
using Monosyne;
using Monosyne.Actions;
// using NewMinigameEngine.Core.Events; (a namespace the program does not hold; nothing of it is used here)
using SF.Common.Screen;
using SF.Common.UI;
using SF.Common.View;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.PopupsComponents;

namespace BRITEVEX.Machines.Slots.Games.Game335.Slot
{
    internal class CashCowsStartFreeSpinPopupComponent : AdditionalStartFreespinPopupComponent
    {
        private readonly MachinesEventAggregator _eventAggregator;
        private readonly ScreenSettings _screenController;
        private float _offset;

        public CashCowsStartFreeSpinPopupComponent(IOverlayFactory loadingOverlayFactory, MachinesEventAggregator eventAggregator, ScreenSettings screenController)
            : base(loadingOverlayFactory)
        {
            _eventAggregator = eventAggregator;
            _screenController = screenController;
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            _eventAggregator.ViewPortOffset.SubscribeWithReplayWithCancellation(CheckTournamania, DisposeToken);
        }

        private void CheckTournamania(float f)
        {
            // Only half of the reported offset is kept: an offset of 100 shifts the popup by 50.
            _offset = f*0.5f;
        }

        protected override PopupV3<Unit> CreatePopup(SpinResponseEx current, SpinResponseEx previous)
        {
            var isAdditional = IsAdditionalFreespins(current, previous);
            // WithOffset must come before WithParams, because an additional popup subtracts the
            // stored offset inside WithParams.
            var popup = (CashCowsStartFreeSpinPopup)MachinesUIFactory.CreateAndInitialize<CashCowsStartFreeSpinPopup>()
                                                                     .WithOffset(_offset)
                                                                     .WithParams(isAdditional)
                                                                     .WithFreespinCount(CalculateFreeSpinsQuantity(current, previous));

            var currentAR = _screenController.ScreenRatio;
            // At or below the 4:3 ratio, the popups scene is forced to scale 1. The popup restores
            // the earlier scale when it is disposed.
            if (currentAR.Ratio <= AspectRatio.Aspect4X3.Ratio)
            {
                popup.FixScale(Scenes.PopupsScene, 1);
            }

            return popup;
        }
    }
}
