/*
 * Holds the extend version of a mascot item: its id, its price and whether it was bought. It also
 * tracks a Try-it/Buy button state. For an item with an id that is not yet bought, it creates a
 * stopped 10000 ms GameTimer whose Elapsed handler switches the button back to TryIt. Entering the
 * Buy state starts the timer. Entering TryIt or marking the item bought stops it.
 * TryItButtonChanged fires only when the state really changes.
 */
using System;
using Monosyne;
using BRITEVEX.ClansMascot.Character.ItemList.Payments.Model;

namespace BRITEVEX.ClansMascot.Character.ItemList.Model
{
    public class ClansMascotExtendItemModel
    {
        #region Static Fields and Constants
        /// <summary>
        /// The delay, in milliseconds, before an unused Buy state returns to TryIt.
        /// </summary>
        private const float TryItTimeMs = 10000;
        #endregion

        private ClansMascotTryItButtonState _tryItButtonState = ClansMascotTryItButtonState.None;
        /// <summary>
        /// Null for items that have no extend id or are already bought; every use goes through ?.
        /// for that reason.
        /// </summary>
        private readonly GameTimer _buyTimer;
        #region Events

        public event Action<ClansMascotTryItButtonState> TryItButtonChanged = (b) => {};

        #endregion

        #region Properties

        /// <summary>
        /// Each read builds a new instance, so Unknown values are never shared or compared by
        /// reference.
        /// </summary>
        public static ClansMascotExtendItemModel Unknown => new ClansMascotExtendItemModel(string.Empty,
            ClansMascotPaymentPageInfo.Empty, false);

        #endregion

        #region Constructors

        public ClansMascotExtendItemModel(string extendItemId, ClansMascotPaymentPageInfo priceInfo, bool isExtendItemBought)
        {
            ExtendItemId = extendItemId;
            PriceInfo = priceInfo;
            IsExtendItemBought = isExtendItemBought;
            _buyTimer = CreateTryItTimerIfNeeded();
        }

        private GameTimer CreateTryItTimerIfNeeded()
        {
            if (string.IsNullOrEmpty(ExtendItemId) || IsExtendItemBought)
                return null;
            
            // Stop is called right away so the countdown runs only after StartTimer, which
            // SetBuyButtonState calls.
            var buyTimer = new GameTimer(TryItTimeMs);
            buyTimer.Stop();
            buyTimer.Elapsed += SetTryItButtonState;
            
            return buyTimer;
        }

        #endregion

        public string ExtendItemId { get; }

        public ClansMascotPaymentPageInfo PriceInfo { get; }

        public bool IsExtendItemBought { get; private set; }

        public void SetItemBought()
        {
            IsExtendItemBought = true;
            // Once the item is bought, the timer stops and can no longer switch the button back.
            StopTimer();
        }

        public void SetTryItButtonState()
        {
            if (_tryItButtonState != ClansMascotTryItButtonState.TryIt)
            {
                _tryItButtonState = ClansMascotTryItButtonState.TryIt;
                TryItButtonChanged.Invoke(_tryItButtonState);
            }
            
            // The timer is stopped even if the state was already TryIt, including when this runs
            // from the timer's own Elapsed event.
            StopTimer();
        }

        public void SetBuyButtonState()
        {
            if (_tryItButtonState != ClansMascotTryItButtonState.Buy)
            {
                _tryItButtonState = ClansMascotTryItButtonState.Buy;
                // The timer starts before subscribers are told of the change; it starts only on an
                // actual change into Buy.
                StartTimer();
                
                TryItButtonChanged.Invoke(_tryItButtonState);
            }
        }

        public void StartTimer()
        {
             _buyTimer?.Start();
        }

        public void StopTimer()
        {
            _buyTimer?.Stop();
        }

        public ClansMascotTryItButtonState TryItButtonState => _tryItButtonState;
    }
}
