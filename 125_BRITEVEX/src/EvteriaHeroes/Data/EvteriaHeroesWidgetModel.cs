/*
 * Holds the widget's currency balance, average bet and price-availability flag, and raises events
 * so listeners can react. Each setter stores its value before firing the event with that same
 * value, so a handler that reads the properties already sees the new state. SetBalance and
 * UpdateBalance write the same field but raise different events, so listeners can handle the two
 * calls differently. SetAvailablePrice raises no event. The tooltip and store-button calls store
 * nothing and only forward to their events.
 */
using System;
using BRITEVEX.Widgets.API;

namespace BRITEVEX.SlotoHeroes.Data
{
    public class SlotoHeroesWidgetModel : WidgetModelBase
    {  
        public event Action<double> OnBalanceChanged;
        public event Action<double> OnBalanceUpdated;
        public event Action<double> OnAverageBetChanged;
        public event Action<int> OnBuyTooltipOpened;
        public event Action OnBuyTooltipClosed;
        public event Action OnOpenStoreBtnClicked;

        private double _currencyBalance;
        private double _averageBet;
        private bool _isAvailablePrice;
        
        public double CurrencyBalance => _currencyBalance;
        public double AverageBet => _averageBet;

        public bool IsAvailablePrice => _isAvailablePrice;

        public SlotoHeroesWidgetModel()
            : base(WidgetType.SlotoHeroes, WidgetClickActionType.StoreButton)
        { }

        public void SetBalance(double currencyBalance)
        {
            _currencyBalance = currencyBalance;
            OnBalanceChanged.SafeInvoke(currencyBalance);
        }

        public void UpdateBalance(double currencyBalance)
        {
            _currencyBalance = currencyBalance;
            OnBalanceUpdated.SafeInvoke(currencyBalance);
        }

        public void SetAverageBet(double averageBet)
        {
            _averageBet = averageBet;
            OnAverageBetChanged.SafeInvoke(averageBet);
        }

        /// <summary>
        /// Listeners are not notified here, so they must read IsAvailablePrice themselves when they
        /// need it.
        /// </summary>
        public void SetAvailablePrice(bool isAvailablePrice)
        {
            _isAvailablePrice = isAvailablePrice;
        }
        
        /// <summary>
        /// maxWidth is passed straight to subscribers and is not kept on the model.
        /// </summary>
        public void SetBuyTooltipOpened(int maxWidth)
        {
            OnBuyTooltipOpened.SafeInvoke(maxWidth);
        }

        public void SetBuyTooltipClosed()
        {
            OnBuyTooltipClosed.SafeInvoke();
        }

        public void SetOpenStoreBtnClicked()
        {
            OnOpenStoreBtnClicked.SafeInvoke();
        }
    }
}
