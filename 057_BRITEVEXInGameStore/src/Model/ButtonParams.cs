/*
 * Holds the display state, current price and optional previous price of one store button, keyed by
 * its purchase type, plus an Accepted flag that is toggled around a purchase; GetDiscount derives
 * a percentage from the two prices.
 */
using System;

namespace BRITEVEX.InGameStore.Model
{
    public class ButtonParams
    {
        public readonly int PurchaseType;
        public ButtonStateEnum State { get; private set; }
        public double Cost { get; private set; }
        public double OldCost { get; private set; }
        public bool Accepted { get; private set; }

        public ButtonParams(int purchaseType, ButtonStateEnum state, double cost, double oldCost = 0d)
        {
            PurchaseType = purchaseType;
            State = state;
            Cost = cost;
            OldCost = oldCost;
        }

        public void SetAsAccepted(bool accepted)
        {
            Accepted = accepted;
        }

        public void Update(ButtonStateEnum newState, double cost, double oldCost = 0d)
        {
            State = newState;
            Cost = cost;
            OldCost = oldCost;
        }

        /// <summary>
        /// Returns the percent saving, e.g. OldCost 200 and Cost 150 give 25; it is zero when
        /// either price is not positive or the old price is not above the new one.
        /// </summary>
        public double GetDiscount()
        {
            if (OldCost <= 0 ||
                Cost <= 0 ||
                OldCost - Cost < Double.Epsilon)
            {
                return 0;
            }

            return (OldCost - Cost) / OldCost * 100;
        }
        
        public bool HaveDiscount()
        {
            return GetDiscount() > 0;
        }
    }
}
