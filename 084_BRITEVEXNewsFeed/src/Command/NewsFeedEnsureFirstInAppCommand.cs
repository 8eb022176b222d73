/*
 * Reports whether the feed's top-priority message is ready to show. It takes the message with the
 * highest Priority from the repository; if there is none it logs an error and returns false.
 * Remote image and bundle messages need their Url image in storage, so the result is what the
 * storage monitor's wait returns; other content types return true at once.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.InApp.API.Common;
using BRITEVEX.InApp.API.UserMessages;
using BRITEVEX.InApp.API.Model;
using BRITEVEX.NewsFeed.API.Contracts;
using XLog;

namespace BRITEVEX.NewsFeed.Command
{
    public class NewsFeedEnsureFirstInAppCommand : INewsFeedEnsureFirstInAppCommand
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("NewsFeedEnsureFirstInAppCommand");

        private readonly INewsFeedImagesStorageMonitor _imagesStorageMonitor;
        private readonly IUserMessagesRepository _inAppsRepository;

        public NewsFeedEnsureFirstInAppCommand(
            INewsFeedImagesStorageMonitor imagesStorageMonitor,
            IUserMessagesRepository inAppsRepository)
        {
            _imagesStorageMonitor = imagesStorageMonitor;
            _inAppsRepository = inAppsRepository;
        }

        public async Task<bool> Execute(CancellationToken stopToken)
        {
            UserMessageModel firstInApp;
            if (!TryGetFirstInApp(out firstInApp))
            {
                return false;
            }

            return !HasRemoteImage(firstInApp) || await _imagesStorageMonitor.WaitImageInStorage(firstInApp.Url, stopToken).ConfigureAwait(false);
        }

        private bool TryGetFirstInApp(out UserMessageModel firstInApp)
        {
            // OrderByDescending keeps the original order among equal priorities, so the first such
            // message in the repository wins a tie.
            firstInApp = _inAppsRepository.NewsFeed
                .OrderByDescending(inApp => inApp.Priority)
                .FirstOrDefault();

            if (firstInApp == null)
            {
                Log.Error("There no any News Feed inApps");
                return false;
            }

            return true;
        }

        private static bool HasRemoteImage(UserMessageModel inApp)
        {
            // Bundle messages are waited on the same way as remote images.
            return inApp.ContentType == MessageContentType.RemoteImage || inApp.ContentType == MessageContentType.Bundle;
        }
    }

}
