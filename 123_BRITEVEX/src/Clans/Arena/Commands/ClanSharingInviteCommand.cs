/*
 * Shares a clan invite link with another application as text plus the clan sharing logo. The
 * method first resolves the logo URL from dynamic assets, then loads the image, and finally hands
 * the subject, the formatted text, the image directory and a file name to the share communicator
 * on a task run with the stop token. Cancellation or a dead view context ends the flow with true,
 * so only a failed logo load reports false.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Core.Cache;
using Core.Storage;
using Core.Utils;
using SF.Common.Env;
using SF.Common.Network;
using SF.Common.UI;
using SF.Common.View;
using BRITEVEX.Clans.Arena.Config;
using BRITEVEX.DynamicAssets.API;
using XLog;

namespace BRITEVEX.Clans.Arena.Commands
{
    public class ClanSharingInviteCommand
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("ClanSharingInviteCommand");

        private readonly IOverlayFactory _overlayFactory;
        private readonly WebImageLoader _webImageLoader;
        private readonly IDirectory _imageDirectory;
        private readonly IShareCommunicator _shareCommunicator;
        private readonly IDynamicAssetsService _dynamicAssetsService;
        private readonly IClanConfig _clanConfig;
        private readonly CacheManager _cacheManager;

        public ClanSharingInviteCommand(IOverlayFactory overlayFactory, WebImageLoader webImageLoader,
            IDirectory imageDirectory, IShareCommunicator shareCommunicator, IDynamicAssetsService dynamicAssetsService,
            IClanConfig clanConfig, CacheManager cacheManager)
        {
            _overlayFactory = overlayFactory;
            _webImageLoader = webImageLoader;
            _imageDirectory = imageDirectory;
            _shareCommunicator = shareCommunicator;
            _dynamicAssetsService = dynamicAssetsService;
            _clanConfig = clanConfig;
            _cacheManager = cacheManager;
        }

        /// <summary>
        /// Returns true when cancelled or the view is gone, false only when the logo image cannot
        /// be loaded, and otherwise whatever the share communicator reports.
        /// </summary>
        public async Task<bool> ShareToOtherApplication(string inviteLink, IViewContext viewContext,
            CancellationToken stopToken)
        {
            Log.Info($"Start sharing link {inviteLink}.");

            if (stopToken.IsCancellationRequested || !viewContext.IsAlive)
                return true;

            // The object returned by Show is disposed on every exit from this block, including the
            // early returns and exceptions thrown by the awaits.
            using (_overlayFactory.Show(viewContext))
            {
                // The logo URL is the "clanSharingLogo" asset looked up under the single clans
                // assets id.
                var logoUrl = await _dynamicAssetsService.GetAssetWithCache<string>(
                    new[] {_clanConfig.ClansAssetsId}, "clanSharingLogo", stopToken);

                // Cancellation is checked again after each await because the token can fire while
                // the asset lookup or the image load is pending.
                if (stopToken.IsCancellationRequested)
                    return true;

                var imageData = await _webImageLoader.Load(logoUrl, stopToken);

                if (stopToken.IsCancellationRequested)
                    return true;

                if (imageData == null)
                {
                    Log.Error("Can't load clan sharing logo.");

                    return false;
                }

                // The file name is derived from the logo URL, so the same URL always gives the
                // same name.
                var fileName = _cacheManager.CreateHash(logoUrl);
                // The link fills the placeholder in the localized text; for example a text "Join:
                // {0}" with link "x" gives "Join: x".
                var textWithLink = string.Format(TextResources.AppResources.ClanSharingLinkText, inviteLink);

                return await TaskUtils.Run(() =>
                {
                    return _shareCommunicator.ShareTextWithImage(TextResources.AppResources.ClanSharingLinkSubject,
                        textWithLink, _imageDirectory.Path, fileName);
                }, stopToken);
            }
        }

        /// <summary>
        /// Mirrors the share communicator's own ability to share.
        /// </summary>
        public bool CanExecute => _shareCommunicator.CanShare;
    }
}
