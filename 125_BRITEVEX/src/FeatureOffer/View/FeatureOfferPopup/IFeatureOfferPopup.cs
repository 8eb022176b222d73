/*
 * Contract for an offer popup view that returns a FeatureOfferResult, can be cancelled and
 * disposed, accepts background assets and exposes many benefit indication slots. A purchase
 * arrives through one of two events: BuyClicked, which carries no data, or BuyClickedWithOptionId,
 * which carries the chosen option id.
 */
using System;
using ContentSystem.Scenes;
using Monosyne.Scene.V3;
using SF.Common.Navigation;
using SF.Common.UI;
using BRITEVEX.Shared.Benefits;
using BRITEVEX.FeatureOffer.Enum;
using BRITEVEX.FeatureOffer.Interfaces;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.FeatureOffer.View.FeatureOfferPopup {
    public interface IFeatureOfferPopup :
        IContentViewWithResult<FeatureOfferResult, AbstractNode>,
        ICancellable,
        IDisposable,
        IDisposableOwner,
        IFeatureOfferDynamicAssetsCustomizable,
        IFeatureOfferBenefitIndicationHolderView,
        IExtraPicksBenefitIndication,
        ISlotoCardsBenefitIndication,
        ISlotoClubBenefitIndication,
        ICoinsBenefitIndication,
        IHintsBenefitIndication,
        ISecondCurrencyBenefitIndication,
        IDoorsTicketsBenefitIndication,
        IPresenterView {
        event Action CloseClicked;

        event Action BuyClicked;

        /// <summary>
        /// Carries the option id as an int, so popups with several options can tell which one was
        /// bought.
        /// </summary>
        event Action<int> BuyClickedWithOptionId;

        /// <summary>
        /// Container node that can hold extra benefit views.
        /// </summary>
        ContainerNode ExtraBenefitsContainer { get; }

        IShowingBehavior<Monosyne.Scene.V3.AbstractNode> ShowingBehavior { get; }
    }
}
