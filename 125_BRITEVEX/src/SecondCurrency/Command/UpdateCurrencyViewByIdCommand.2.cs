/*
 * Shows or hides a currency balance holder in the second currency view. It finds the holder by id
 * in the controller's view. When the feature is on and the balance is at least 0.01, it writes the
 * balance, rounded to two decimals, into a text node, falling back to a node named txt_balance;
 * otherwise it hides the holder.
 */
using System;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using BRITEVEX.SecondCurrency.Controller;

namespace BRITEVEX.SecondCurrency.Command
{
    public class UpdateCurrencyViewByIdCommand
    {
        public void Execute(
            SecondCurrencyViewController secondCurrencyViewController,
            bool isFeatureEnabled,
            string holderId,
            string textId,
            double currencyBalance
        )
        {
            var currencyBalanceContainer = secondCurrencyViewController.ViewContext.View.FindById<Monosyne.Scene.V3.AbstractNode>(holderId);

            // Returns without changes when the holder is absent from the view.
            if (currencyBalanceContainer == null)
                return;

            if (isFeatureEnabled && currencyBalance >= 0.01)
            {
                var textNode = currencyBalanceContainer.FindById<Monosyne.Scene.V3.BitmapTextNode>(textId)
                               ?? currencyBalanceContainer.FindById<Monosyne.Scene.V3.BitmapTextNode>("txt_balance");
                // If neither text node exists, the holder's visibility is left as it was.
                if (textNode != null)
                {
                    // Rounds to two places before formatting, so 1234.567 becomes 1234.57. Both
                    // Visible and Hidden are then set so the holder shows.
                    textNode.TextLineRenderer.Text = Math.Round(currencyBalance, 2).ToCommaSeparatedStringWithFractional();

                    currencyBalanceContainer.Visible = true;
                    currencyBalanceContainer.Hidden = false;
                }
            }
            else
            {
                currencyBalanceContainer.Visible = false;
                currencyBalanceContainer.Hidden = true;
            }
        }
    }
}
