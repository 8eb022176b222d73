// The program's own contract of the news feed's image storage (084 waits on it): which message images are stored on
// the device, raised as each one is.
using System;
using System.Threading;
using System.Threading.Tasks;

namespace BRITEVEX.NewsFeed.API.Contracts
{
    public interface INewsFeedImagesStorageMonitor
    {
        /// <summary>Raised with the url of each image once it is stored.</summary>
        event Action<string> ImageStored;

        bool Contains(string url);

        /// <summary>True once the image is stored; false when it could not be loaded.</summary>
        Task<bool> WaitImageInStorage(string url, CancellationToken stopToken);
    }
}
