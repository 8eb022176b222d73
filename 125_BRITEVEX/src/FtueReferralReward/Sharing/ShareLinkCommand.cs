/*
 * Shares a referral invite link together with a logo image. ShareLink reads the logo URL, text
 * format and subject from cached dynamic assets in the "referralInvite" group. It loads the logo
 * to confirm it is available. It then passes the subject, the formatted text, the image directory
 * path and a file name to the share communicator through TaskUtils.Run. It returns false when
 * cancellation is seen after the URL or logo step, or when the logo fails to load.
 */
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Core.Cache;
using Core.Storage;
using Core.Utils;
using SF.Common.Env;
using SF.Common.Network;
using BRITEVEX.DynamicAssets.API;
using XLog;

namespace BRITEVEX.FtueReferralReward.Sharing
{
	public class ShareLinkCommand : IShareLinkCommand
	{
		private static readonly Logger Log = LogManager.Default.GetLogger("ShareLinkCommand");

		private const string ReferralInviteLogoAssetName = "referralInviteLogo";
		private const string ReferralInviteSubjectAssetName = "referralInviteSubject";
		private const string ReferralInviteTextFormatAssetName = "referralInviteText";

		private readonly IWebImageLoader _webImageLoader;
		private readonly IDirectory _imageDirectory;
		private readonly IShareCommunicator _shareCommunicator;
		private readonly IDynamicAssetsService _dynamicAssetsService;
		private readonly CacheManager _cacheManager;

		public ShareLinkCommand(IWebImageLoader webImageLoader, IDirectory imageDirectory, IShareCommunicator shareCommunicator,
			IDynamicAssetsService dynamicAssetsService, CacheManager cacheManager)
		{
			_webImageLoader = webImageLoader;
			_imageDirectory = imageDirectory;
			_shareCommunicator = shareCommunicator;
			_dynamicAssetsService = dynamicAssetsService;
			_cacheManager = cacheManager;
		}

		/// <summary>
		/// Reflects only whether the communicator can share; ShareLink itself does not check it.
		/// </summary>
		public bool CanExecute
		{
			get { return _shareCommunicator.CanShare; }
		}

		public async Task<bool> ShareLink(string oneLink, CancellationToken cancellationToken)
		{
			string logoUrl = await _dynamicAssetsService.GetAssetWithCache<string>(new string[] { "referralInvite" }, ReferralInviteLogoAssetName, cancellationToken);
			if (cancellationToken.IsCancellationRequested)
				return false;
			Stream imageStream = await _webImageLoader.Load(logoUrl, cancellationToken);
			if (cancellationToken.IsCancellationRequested)
			{
				// A stream that arrived despite cancellation is still disposed before returning.
				if (imageStream != null)
					imageStream.Dispose();
				return false;
			}
			if (imageStream == null)
			{
				Log.Error("Can't load referral invite logo.");
				return false;
			}
			// The stream only proves the logo loaded and is released here; the share call names
			// the image by directory path and file name instead.
			imageStream.Dispose();
			// The file name is the cache manager's hash of the logo URL.
			string fileName = _cacheManager.CreateHash(logoUrl);
			string textFormat = await _dynamicAssetsService.GetAssetWithCache<string>(new string[] { "referralInvite" }, ReferralInviteTextFormatAssetName, cancellationToken);
			// The format takes the link as {0}: "Join me: {0}" with link L gives "Join me: L". A
			// placeholder beyond {0} makes string.Format throw FormatException.
			string textWithLink = string.Format(textFormat, oneLink);
			string inviteSubject = await _dynamicAssetsService.GetAssetWithCache<string>(
				new string[] { "referralInvite" }, ReferralInviteSubjectAssetName, cancellationToken);

			return await TaskUtils.Run(() => _shareCommunicator.ShareTextWithImage(inviteSubject, textWithLink, _imageDirectory.Path, fileName), cancellationToken);
		}
	}
}
