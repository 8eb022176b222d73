/*
 * Widget model for the quick buy offer, which hands its widget type and a widget-only click action
 * to the base model.
 */
using SF.Common;
using BRITEVEX.Widgets.API;

namespace BRITEVEX.QuickBuyOffer.Model {
    public class QuickBuyOfferWidgetModel : WidgetModelBase {
        public QuickBuyOfferWidgetModel() : base(WidgetType.QuickBuyOffer, WidgetClickActionType.WidgetOnly) {
        }
    }
}
