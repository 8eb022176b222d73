/*
 * Runs the referral invite flow. It logs an analytics event, then builds a referral link for the
 * current user and session while an overlay is shown. The link is copied to the clipboard, and
 * then either the platform share flow runs or a popup tells the user the link was copied. Execute
 * is the entry point. Every message the flow shows goes through ShowInfoPopup, which creates,
 * shows and disposes a one-button modal. ShowCopiedToClipboardPopup first loads its text from the
 * dynamic assets service. Cancellation, a dead view context or a missing link end the flow with
 * false.
 */
using System.Threading;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Input;
using SF.Common.UI;
using SF.Common.View;
using BRITEVEX.Analytics.AppsFlyer;
using BRITEVEX.CommonViews.Popups;
using BRITEVEX.Contracts.Session;
using BRITEVEX.DynamicAssets.API;
using BRITEVEX.FtueReferralReward.Analytics;
using BRITEVEX.Segmentation.API;
using BRITEVEX.TextResources;
using XLog;

namespace BRITEVEX.FtueReferralReward.Sharing
{
    public class InviteReferralUserCommand : IInviteReferralUserCommand
    {
        /// <summary>
        /// Key of the copied-message text inside the "referralInvite" asset group, the same group
        /// OneLinkBuilder reads the link id and domain from.
        /// </summary>
        public const string ReferralLinkCopiedMessageAssetName = "referralLinkCopiedMessage";
        
        private static readonly Logger Log = LogManager.Default.GetLogger("InviteReferralUserCommand");

        private readonly IOverlayFactory _overlayFactory;
        private readonly IGameSession _gameSession;
        private readonly IFtueReferralInvateAnalytics _invateAnalytics;
        private readonly IOneLinkBuilder _oneLinkBuilder;
        private readonly IShareLinkCommand _shareLinkCommand;
        private readonly IUIFactory _uiFactory;
        private readonly IDynamicAssetsService _dynamicAssetsService;
        private readonly IClipBoard _clipboard;

        public InviteReferralUserCommand(
            IOverlayFactory overlayFactory,
            IUIFactory uiFactory,
            IShareLinkCommand shareLinkCommand,
            IOneLinkBuilder oneLinkBuilder,
            IGameSession gameSession,
            IFtueReferralInvateAnalytics invateAnalytics,
            IDynamicAssetsService dynamicAssetsService,
            Monosyne.Game game)
        {
            _overlayFactory = overlayFactory;
            _shareLinkCommand = shareLinkCommand;
            _oneLinkBuilder = oneLinkBuilder;
            _gameSession = gameSession;
            _invateAnalytics = invateAnalytics;
            _uiFactory = uiFactory;
            _dynamicAssetsService = dynamicAssetsService;
            // Only the platform clipboard is kept from the game, and it is taken once here, at
            // construction.
            _clipboard = game.Platform.ClipBoard;
        }

        /// <summary>
        /// Returns true only when the share command reports success. It returns false on
        /// cancellation, a dead view context, an empty link, or when sharing is unsupported, even
        /// though the link was copied in that last case.
        /// </summary>
        public async Task<bool> Execute(IViewContext viewContext, CancellationToken stopToken = default)
        {
            // Logged before any check, so every attempt is counted, including ones that end at
            // once on cancellation.
            _invateAnalytics.LogFtueReferralRewardESEvent("ReferralInviteSharingLink");
            
            // Checked before the overlay is shown, so a cancelled or dead context never shows it.
            if (stopToken.IsCancellationRequested || !viewContext.IsAlive)
            {
                return false;
            }
            
            // The overlay is disposed when this block exits, on every return below, after any
            // popup has closed, and if an await throws.
            using (_overlayFactory.Show(viewContext))
            {
                var oneLink = await _oneLinkBuilder.BuildOneLinkAsync(_gameSession.UserId, _gameSession.SessionId, stopToken);
            
                // The builder returns an empty string when cancelled. Testing the token first
                // keeps a cancelled build from showing the "not available" popup below.
                if (stopToken.IsCancellationRequested)
                {
                    return false;
                }

                if (string.IsNullOrEmpty(oneLink))
                {
                    //If pressed on invite button when don't have our the internet.
                    //Onlink will be come null
                    await ShowInfoPopup(AppResources.FeatureCurrentlyNotAvailable, viewContext, stopToken);
                    return false;
                }
                
                // The link is copied before sharing is tried, so it stays on the clipboard even if
                // the share fails or is dismissed.
                _clipboard.SetText(oneLink);
                Log.Info("OneLink has been copied to clipboard: " + oneLink);

                //If sharing not support on devise then popup inform user link copied to clipboard
                if (!_shareLinkCommand.CanExecute)
                {
                    await ShowCopiedToClipboardPopup(viewContext, stopToken);
                    // The copy-only path counts as not shared, so the caller gets false here.
                    return false;
                }

                // If sharing is supported the share the link and then log 'link shared'
                var result = await _shareLinkCommand.ShareLink(oneLink, stopToken);
                
                // A failed or dismissed share logs nothing more than the attempt event logged at
                // the start.
                if (result)
                {
                    _invateAnalytics.LogFtueReferralRewardESEvent("ReferralInviteLinkShared");
                }

                return result;
            }
        }

        /// <summary>
        /// Popup to show the referral link copied successfully.
        /// </summary>
        private async Task<Unit> ShowCopiedToClipboardPopup(IViewContext viewContext, CancellationToken cancellationToken)
        {
            // The text comes from dynamic assets through the cache, so an empty or absent asset
            // quietly skips the popup.
            var copiedMessage = await _dynamicAssetsService.GetAssetWithCache<string>(new[] { "referralInvite" }, ReferralLinkCopiedMessageAssetName, cancellationToken);
            if (string.IsNullOrEmpty(copiedMessage))
            {
                //Can't show, no title specified;
                return Unit.Nothing;
            }
            
            await ShowInfoPopup(copiedMessage, viewContext, cancellationToken);
            
            return Unit.Nothing;
        }

        /// <summary>
        /// Commonly used generic popup for this command
        /// </summary>
        private async Task<Unit> ShowInfoPopup(string text, IViewContext viewContext, CancellationToken cancellationToken)
        {
            // Builds a generic popup with a single Okay button whose body is the given text.
            IGenericPopup copyToClipboardPopup = _uiFactory.CreateAndInitialize<GenericPopup>()
                .WithOneButton(AppResources.Popups_btnName_Okay, text);

            // The finally disposes the popup even when ShowModal throws or is cancelled by the
            // token.
            try
            {
                await viewContext.ShowModal(copyToClipboardPopup, cancellationToken);
            }
            finally
            {
                copyToClipboardPopup.DisposeIfNotNull();
            }
            
            return Unit.Nothing;
        }
    }
}
