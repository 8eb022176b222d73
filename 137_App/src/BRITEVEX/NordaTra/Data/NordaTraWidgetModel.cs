using System;
using BRITEVEX.Widgets.API;

namespace BRITEVEX.NordaTra.Data
{
    /// <summary>
    /// The NordaTra widget's model: the player's currency balance and average bet (set, or updated with the counting
    /// animation), whether the price is within reach, and what the player did with the buy tooltip.
    /// </summary>
    public class NordaTraWidgetModel : WidgetModelBase
    {
        public NordaTraWidgetModel(WidgetType type) : base(type)
        {
        }

        /// <summary>Raised when the balance is set without an animation.</summary>
        public event Action<double> OnBalanceChanged = _ => { };

        /// <summary>Raised when the balance moves, to be counted up to.</summary>
        public event Action<double> OnBalanceUpdated = _ => { };

        public event Action<double> OnAverageBetChanged = _ => { };

        /// <summary>Raised when the player asks for the store from the buy tooltip.</summary>
        public event Action OpenStoreRequested = () => { };

        public double CurrencyBalance { get; private set; }

        public double AverageBet { get; private set; }

        public bool IsAvailablePrice { get; set; }

        /// <summary>The widget's width while the buy tooltip is open; 0 while it is closed.</summary>
        public int BuyTooltipWidth { get; private set; }

        public void SetBalance(double balance)
        {
            CurrencyBalance = balance;
            OnBalanceChanged(balance);
        }

        public void UpdateBalance(double balance)
        {
            CurrencyBalance = balance;
            OnBalanceUpdated(balance);
        }

        public void UpdateAverageBet(double averageBet)
        {
            AverageBet = averageBet;
            OnAverageBetChanged(averageBet);
        }

        public void SetBuyTooltipOpened(int widgetWidth)
        {
            BuyTooltipWidth = widgetWidth;
        }

        public void SetBuyTooltipClosed()
        {
            BuyTooltipWidth = 0;
        }

        public void SetOpenStoreBtnClicked()
        {
            OpenStoreRequested();
        }
    }
}
