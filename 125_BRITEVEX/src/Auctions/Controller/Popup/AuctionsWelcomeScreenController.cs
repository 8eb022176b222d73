/*
 * Holds an auctions info model supplied through WithData and passes it to the welcome presenter in
 * SetPopupData, so WithData must be called before the base controller sets popup data. It also
 * replaces the showing behavior with a snapshot-with-fade-back behavior and loads its remote
 * assets by the auctions_welcome tag.
 */
using Monosyne.Scene.V3;
using SF.Common.UI;
using SF.Common.UI.Animations;
using BRITEVEX.Auctions.Api.Model;
using BRITEVEX.Auctions.View.Popup.Interface;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Auctions.View.Popup.Intro;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using BRITEVEX.Auctions.View.Presenter;

namespace BRITEVEX.Auctions.Controller.Popup
{
    public class AuctionsWelcomeScreenController :
        AuctionsPopupController<AuctionsWelcomePresenter, AuctionsWelcomeScreenPopup, IAuctionsWelcomeScreen>
    {
        private AuctionsInfoModel _auctionsInfo;

        public AuctionsWelcomeScreenController(IPresenterFactory presenterFactory, ICommandFactory commandFactory,
            IRemoteAssetsHandler assetsHandler) : base(presenterFactory, commandFactory, assetsHandler)
        {
        }

        /// <summary>
        /// The behavior factory method is called on each read of this property rather than cached
        /// in a field.
        /// </summary>
        protected override IShowingBehavior<AbstractNode> ShowingBehaviour =>
            SF.Common.UI.ViewContext.ShowingBehaviors<AbstractNode>.SnapshotWithFadeBackShowingBehavior();

        public void WithData(AuctionsInfoModel auctionsInfo)
        {
            _auctionsInfo = auctionsInfo;
        }

        protected override string AssetsTag => "auctions_welcome";

        protected override void SetPopupData()
        {
            Presenter.WithData(_auctionsInfo);
        }
    }
}
