// Stand-in for the framework's benefit indication holder (BRITEVEX.Shared.Benefits.IFeatureOfferBenefitIndicationHolderView):
// a view that shows a page's benefits, each by the indication of its kind.
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.Shared.Benefits
{
    public interface IFeatureOfferBenefitIndicationHolderView : IPresenterView, ICoinsBenefitIndication, IHintsBenefitIndication,
        IExtraPicksBenefitIndication, IDoorsTicketsBenefitIndication, ISlotoCardsBenefitIndication, ISlotoClubBenefitIndication,
        ISecondCurrencyBenefitIndication
    {
    }
}
