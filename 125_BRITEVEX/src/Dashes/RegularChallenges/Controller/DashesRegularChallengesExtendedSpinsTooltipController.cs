/*
 * Controller for the extended spins tooltip popup. WithData stores the payment page option and the
 * position request, and SetPopupData later passes both to the presenter; the popup's assets tag
 * and showing behaviour are supplied through the base class overrides.
 */
namespace BRITEVEX.Dashes.RegularChallenges.Controller
{
    using Common.Controller;

    using PaymentPageTemplate.API.Model;
    using Presenters.Presenter;
    using RemoteResourcesExtensions.Assets;
    using View.ExtraSpinsTooltip;
    using SF.Common.UI;
    using SF.Common.UI.ViewContext;
    using Monosyne.Scene.V3;
    using Contracts;

    public class DashesRegularChallengesExtendedSpinsTooltipController
    : DashesPopupControllerBase<DashesRegularChallengesExtendedSpinsTooltipPresenter, DashesRegularChallengesExtendedSpinsTooltip,
        IDashesExtendedSpinsTooltip>
    {
        private PaymentPageTemplateOptionModel _pageModel;
        private ExtendedSpinsRequestDto _positionDto;

        public DashesRegularChallengesExtendedSpinsTooltipController(
            IPresenterFactory presenterFactory,
            IRemoteAssetsHandler assetsHandler) : base(presenterFactory, assetsHandler)
        {
        }

        protected override string AssetsTag => "dashes_regular_challenges_extend_spins_tooltip";

        /// <summary>
        /// A new behaviour object is built on each read, with its Flags left at the enum's default
        /// value.
        /// </summary>
        protected override IShowingBehavior<AbstractNode> ShowingBehaviour => new GenericShowingBehavior<AbstractNode>
        {
            Flags = default(ShowingBehaviorOptions),
        };

        public void WithData(PaymentPageTemplateOptionModel pageModel, ExtendedSpinsRequestDto positionDto)
        {
            _pageModel = pageModel;
            _positionDto = positionDto;
        }

        protected override void SetPopupData()
        {
            // Passes whatever WithData last stored, which is null for both values if WithData was
            // never called.
            Presenter.WithData(_pageModel, _positionDto);
        }
    }
}
