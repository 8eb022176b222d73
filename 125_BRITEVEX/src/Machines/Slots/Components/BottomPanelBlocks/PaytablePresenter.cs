/*
 * Wraps the paytable button in a bottom-panel Item. On each click it plays the paytable sound and
 * then dispatches an OpenPayTableEvent through the slot event dispatcher. The click handler is the
 * only subscription, so Dispose only has to remove it.
 */
namespace BRITEVEX.Machines.Slots.Components.BottomPanelBlocks
{
    using Core.Controllers.Infra.Events;

    using BRITEVEX.Machines.Slots.Components.BottomPanelBlocks.Interfaces;
    using BRITEVEX.Machines.Slots.Components.PayTable;
    using BRITEVEX.Machines.UI.Panels.BottomPanelItems;
    using BRITEVEX.SlotEventDispatcher;

    public class PaytablePresenter : IBottomPanelButtonsPresenter
    {
        private readonly IPaytableButton _paytableButton;

        private readonly BottomPanelSounds _bottomPanelSounds;

        private readonly ISlotEventDispatcher _slotEventDispatcher;

        public PaytablePresenter(BottomPanelItemFactory factory,
            IPaytableButton paytableButton,
            BottomPanelSounds bottomPanelSounds,
            ISlotEventDispatcher slotEventDispatcher)
        {
            this.Item = factory.Create(paytableButton);
            this._paytableButton = paytableButton;
            this._bottomPanelSounds = bottomPanelSounds;
            this._slotEventDispatcher = slotEventDispatcher;
            this._paytableButton.PaytableClick += this.OnPaytableClick;
        }

        public void Dispose()
        {
            this._paytableButton.PaytableClick -= this.OnPaytableClick;
        }

        /// <summary>
        /// The sound plays before the event is dispatched; the method is virtual so a subclass can
        /// change what a click does.
        /// </summary>
        protected virtual void OnPaytableClick()
        {
            this._bottomPanelSounds.OnPaytableClick();
            this._slotEventDispatcher.Dispatch(new OpenPayTableEvent());
        }

        public BottomPanelItem Item { get; private set; }
    }
}
