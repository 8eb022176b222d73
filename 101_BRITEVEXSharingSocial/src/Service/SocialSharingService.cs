/*
 * Posts shareable content to the user's social network wall through the network's own dialog and
 * turns the outcome into a ShareOperationResult. Share converts the request to its social form,
 * checks that the network can post messages, builds the link with BuildUrlLink and then awaits the
 * dialog. The link starts from the configured redirector URL and carries the content's own
 * parameters plus a platform preference taken from the session's login mode.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using SF.Common.Logging;
using BRITEVEX.Analytics;
using BRITEVEX.Contracts.Session;
using BRITEVEX.Sharing.API.Command;
using BRITEVEX.Sharing.API.Model;
using BRITEVEX.Sharing.API.Model.Social;
using BRITEVEX.Sharing.Service;
using BRITEVEX.Sharing.Social.Settings;
using SF.Common.SocialNetwork;
using SocialNetwork;
using SocialNetwork.Features;

namespace BRITEVEX.Sharing.Social.Service
{
    public class SocialSharingService : ISharingService
    {
        private static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger("SocialSharingService");

        private readonly ISocialNetwork _socialNetwork;
        private readonly SlotomaniaAnalytics _analytics;
        private readonly SocialSharingSettings _sharingSettings;
        private readonly IGameSession _gameSession;

        public SocialSharingService(ISocialNetwork socialNetwork, SlotomaniaAnalytics analytics, SocialSharingSettings sharingSettings, IGameSession gameSession)
        {
            _socialNetwork = socialNetwork;
            _analytics = analytics;
            _sharingSettings = sharingSettings;
            _gameSession = gameSession;
        }

        public bool IsSharingProhibited => false;

        public async Task<ShareOperationResult> Share(ISharing sharing, CancellationToken cancellationToken)
        {
            Log.Info(LogCategory.Feature | LogCategory.Social, "Make Social sharing via dialog.");
            try
            {
                // A request that does not implement ISocialSharingContentProvider throws
                // InvalidCastException here, and neither catch below handles it, so it reaches the
                // caller.
                var socialSharing = ((ISocialSharingContentProvider)sharing).AsSocialSharing();

                IPostMessageFeature postMessageFeature;
                // A network without the post-message capability returns NotSupported before any
                // link is built or dialog shown.
                if (!_socialNetwork.TryGetFeature(out postMessageFeature))
                    return ShareOperationResult.NotSupported;

                var postMessage = new SocialPostMessage
                {
                    Title = socialSharing.Title,
                    Description = socialSharing.Description,
                    LinkUrl = BuildUrlLink(socialSharing)
                };

                await postMessageFeature.PostToWallViaDialog(postMessage);

                // The token is not passed to the dialog and is checked only after it finishes, so
                // a cancellation during the dialog still lets the post go through but reports
                // Interrupted.
                if (cancellationToken.IsCancellationRequested)
                    return ShareOperationResult.Interrupted;

                return ShareOperationResult.Success;
            }
            catch (TaskCanceledException)
            {
                // A cancelled dialog task counts as an interruption rather than an error.
                Log.Info(LogCategory.Feature | LogCategory.Social, "Social sharing task was cancelled.");
                return ShareOperationResult.Interrupted;
            }
            catch (SocialNetworkException ex)
            {
                // The user closing the dialog is Interrupted; every other social network error is
                // logged and returned as Error.
                if (ex.ErrorType == SocialErrorType.UserCanceled)
                {
                    Log.Info(LogCategory.Feature | LogCategory.Social, "Social sharing was cancelled.", ex);
                    return ShareOperationResult.Interrupted;
                }
                Log.Error(LogCategory.Feature | LogCategory.Social, "Error occured during social sharing", ex);
                return ShareOperationResult.Error;
            }
        }
        

        /// <summary>
        /// Appends each content parameter in its order, then prefer; for parameters {id=7} the
        /// query becomes id=7 then prefer=0, and the builder is disposed once the string is built.
        /// </summary>
        private string BuildUrlLink(SocialSharing sharing)
        {
            using (var uriQueryBuilder = new Core.Http.UriQueryBuilder(_sharingSettings.RedirectorUrl, false))
            {
                foreach (var urlParameter in sharing.UrlParameters)
                {
                    uriQueryBuilder.AppendArgument(urlParameter.Key, urlParameter.Value);
                }
                uriQueryBuilder.AppendArgument("prefer", RedirectorSocialPlatform.ResolveSocialPlatform(_gameSession.LoginMode));

                return uriQueryBuilder.Build();
            }
        }
    }
}
