/*
 * Introduction popup controller that adds nothing to AuctionsPopupController except the
 * "auctions_curtains" assets tag and the presenter, popup and interface types it is parameterized
 * with.
 */
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Auctions.View.Popup.Intro;
using BRITEVEX.Auctions.View.Popup.Interface;
using BRITEVEX.Auctions.View.Presenter;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.RemoteResourcesExtensions.Assets;

namespace BRITEVEX.Auctions.Controller.Popup
{
        public class AuctionsIntroductionPopupController
                : AuctionsPopupController<AuctionsIntroductionPopupPresenter, AuctionsIntroductionPopup,
                                          IAuctionsIntroductionPopup>
        {
                protected override string AssetsTag
                {
                        get { return "auctions_curtains"; }
                }

                /// <summary>
                /// The dependencies go straight to the base constructor, and this class keeps none
                /// of its own.
                /// </summary>
                public AuctionsIntroductionPopupController(IPresenterFactory presenterFactory,
                                                           ICommandFactory commandFactory,
                                                           IRemoteAssetsHandler assetsHandler)
                        : base(presenterFactory, commandFactory, assetsHandler)
                {
                }
        }
}
