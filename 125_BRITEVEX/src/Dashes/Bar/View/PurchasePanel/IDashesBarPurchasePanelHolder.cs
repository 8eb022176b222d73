/*
 * Declares a holder that adds and removes a purchase panel node.
 */
using Monosyne.Scene.V3;

namespace BRITEVEX.Dashes.Bar.View.PurchasePanel
{
    public interface IDashesBarPurchasePanelHolder
    {
        void AddPurchasePanelView(AbstractNode view);
        void RemovePurchasePanelView();
    }
}
