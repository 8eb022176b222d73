/*
 * Shows the auction challenge popup for the current item. WithData supplies auctions info and
 * challenge progress, PrepareData fetches the rule description for that progress, and SetPopupData
 * gives both to the presenter. CustomizePopup then applies dynamic text and media assets for the
 * current item's asset id, and Process records the screen as seen once the popup returns a result
 * other than None.
 */
using BRITEVEX.Auctions.Api.Model;
using BRITEVEX.Auctions.Command;
using BRITEVEX.Auctions.Settings;
using BRITEVEX.Auctions.View.AssetConfigs;
using BRITEVEX.Auctions.View.Popup;
using BRITEVEX.Auctions.View.Popup.Interface;
using BRITEVEX.Auctions.View.Presenter;
using BRITEVEX.DynamicAssets.API;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.ChallengeRules.API;
using BRITEVEX.TimeChallenges.API.Model;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using System.Threading.Tasks;
using SF.Common.UI;
using SF.Common.UI.ViewContext;
using SF.Common;

namespace BRITEVEX.Auctions.Controller.Popup
{
    public class AuctionsChallengeController :
        AuctionsPopupController<AuctionsChallengePresenter, AuctionsChallengePopup, IAuctionsItem>
    {
        private readonly IAuctionsSettings _auctionsSettings;
        private readonly IChallengeRulesProvider _challengeRulesProvider;

        private AuctionsInfoModel _auctionsInfo;
        private TimeChallengeInfoModel _progress;
        private string _description;

        public AuctionsChallengeController(
            IPresenterFactory presenterFactory,
            IRemoteAssetsHandler assetsHandler,
            ICommandFactory commandFactory,
            IAuctionsSettings auctionsSettings,
            IChallengeRulesProvider challengeRulesProvider) : base(presenterFactory, commandFactory, assetsHandler)
        {
            _auctionsSettings = auctionsSettings;
            _challengeRulesProvider = challengeRulesProvider;
        }

        protected override string AssetsTag => "auctions_challenge";

        /// <summary>
        /// Shown with a snapshot-and-fade-back behaviour instead of the base default.
        /// </summary>
        protected override IShowingBehavior<Monosyne.Scene.V3.AbstractNode> ShowingBehaviour
        {
            get
            {
                return ShowingBehaviors<Monosyne.Scene.V3.AbstractNode>.SnapshotWithFadeBackShowingBehavior();
            }
        }

        /// <summary>
        /// Both values must be set before showing: PrepareData, customization and Process all read
        /// them.
        /// </summary>
        public void WithData(AuctionsInfoModel auctionsInfo, TimeChallengeInfoModel progress)
        {
            _auctionsInfo = auctionsInfo;
            _progress = progress;
        }

        /// <summary>
        /// Stores the rule description fetched for the progress, then reports success to the
        /// caller.
        /// </summary>
        protected override Task<bool> PrepareData()
        {
            return _challengeRulesProvider.Get(_progress, StopToken)
                .Then(ProcessDescription, StopToken);
        }

        private Task<bool> ProcessDescription(string description)
        {
            _description = description;

            return Task.FromResult(true);
        }

        protected override void SetPopupData()
        {
            Presenter.WithData(_auctionsInfo, _description);
        }

        /// <summary>
        /// Optional texts, the background and the image are applied in turn, each step ignoring the
        /// previous result; the item name is customized only if the image step returned true,
        /// otherwise the chain yields false.
        /// </summary>
        protected override Task<bool> CustomizePopup()
        {
            var command = CustomizationCommand;

            return CustomizeTextAssets(command, AuctionsDynamicAssetsComposer.ChallengePopupOptionalTextAssets)
                .Then(isCustomized => CustomizeMediaAssets(command, new[] { "challenge_item_background" }), StopToken)
                .Then(isCustomized => CustomizeMediaAssets(command, new[] { "challenge_item_image" }), StopToken)
                .ThenIf(isCustomized => isCustomized,
                        () => CustomizeTextAssets(command, new[] { "challenge_item_name" }),
                        false,
                        StopToken);
        }

        private Task<bool> CustomizeMediaAssets(IDynamicAssetsCustomizationCommand command, string[] assets)
        {
            return command.CustomizeAsMedia(_auctionsInfo.CurrentItem.AssetId,
                assets,
                Presenter,
                DynamicAssetsCustomizationStrategy.All,
                StopToken);
        }

        /// <summary>
        /// Uses the current item's asset id unless another assetId is given.
        /// </summary>
        private Task<bool> CustomizeTextAssets(IDynamicAssetsCustomizationCommand command, string[] assets, string assetId = null)
        {
            return command.CustomizeAsTexts(assetId ?? _auctionsInfo.CurrentItem.AssetId,
                assets,
                Presenter,
                DynamicAssetsCustomizationStrategy.All,
                StopToken);
        }

        /// <summary>
        /// A None result leaves the seen flag unchanged; any other result marks the screen seen for
        /// this run id and collected-items count. The result itself is passed through unchanged.
        /// </summary>
        protected override Task<AuctionsPopupResult> Process(AuctionsPopupResult popupResult)
        {
            if (popupResult != AuctionsPopupResult.None)
            {
                _auctionsSettings.MarkChallengeScreenSeen(_auctionsInfo.AuctionRunId, _auctionsInfo.CollectedItemsCount);
            }

            return Task.FromResult(popupResult);
        }
    }
}
