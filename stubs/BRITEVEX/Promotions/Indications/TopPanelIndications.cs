// Stand-in for the framework's top panel indication contracts (BRITEVEX.Promotions.Indications): a feature's selector of
// its indication (active or not, and when that changes), the top panel's registrator of the selectors (sent on
// "TopPanelIndication"/"RegisterIndication") and the panel's view sent when it shows the indications
// ("TopPanelIndication"/"ShowIndication").
using System;
using BRITEVEX.Promotions.Contracts.View;

namespace BRITEVEX.Promotions.Indications
{
    public interface ITopPanelIndicationSelector
    {
        int Priority { get; }

        Model.TopPanelIndication Indication { get; }

        event Action<bool> ActivityStateChanged;

        bool IsActive();
    }

    public interface ITopPanelIndicationRegistrator
    {
        void Register(ITopPanelIndicationSelector selector);
    }

    public class TopPanelIndicationUpdateEventArg
    {
        public TopPanelIndicationUpdateEventArg(IPromotionsView view)
        {
            View = view;
        }

        public IPromotionsView View { get; }
    }
}
