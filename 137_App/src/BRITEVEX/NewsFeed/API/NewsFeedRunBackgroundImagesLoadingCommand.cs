// The program's own background loading of the news feed's images: each news feed message's image (an image or bundle
// message's url) not yet stored is loaded through the web image loader into the image cache, and the storage monitor
// told when it is stored or failed.
using System;
using System.Linq;
using System.Threading;
using BRITEVEX.InApp.API.Model;
using BRITEVEX.InApp.API.UserMessages;
using BRITEVEX.NewsFeed.API.Contracts;
using SF.Common.Network;
using XLog;

namespace BRITEVEX.NewsFeed.API
{
    public class NewsFeedRunBackgroundImagesLoadingCommand : INewsFeedRunBackgroundImagesLoadingCommand
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("NewsFeedRunBackgroundImagesLoadingCommand");

        private readonly IUserMessagesRepository _messagesRepository;
        private readonly NewsFeedImagesStorageMonitor _storageMonitor;
        private readonly WebImageLoader _imageLoader;

        public NewsFeedRunBackgroundImagesLoadingCommand(IUserMessagesRepository messagesRepository,
            NewsFeedImagesStorageMonitor storageMonitor, WebImageLoader imageLoader)
        {
            _messagesRepository = messagesRepository;
            _storageMonitor = storageMonitor;
            _imageLoader = imageLoader;
        }

        public void Execute()
        {
            var urls = _messagesRepository.NewsFeed
                .Where(m => m.ContentType != MessageContentType.Video && !string.IsNullOrEmpty(m.Url))
                .Select(m => m.Url).Distinct();
            foreach (var url in urls.Where(_storageMonitor.LoadStarted).ToArray())
                LoadImage(url);
        }

        private async void LoadImage(string url)
        {
            var stored = false;
            try
            {
                using (var image = await _imageLoader.Load(url, CancellationToken.None).ConfigureAwait(false))
                    stored = image != null;
            }
            catch (Exception e)
            {
                Log.Error("News feed image " + url + " not loaded: " + e.Message);
            }
            _storageMonitor.LoadEnded(url, stored);
        }
    }
}
