// Stand-in for the framework's web image loader (SF.Common.Network.WebImageLoader): loads a picture's file from its URL
// through the web loader (no image is decoded here).
using System.IO;
using System.Threading;
using System.Threading.Tasks;

namespace SF.Common.Network
{
    public class WebImageLoader : IWebImageLoader
    {
        private readonly IWebLoader _webLoader;

        public WebImageLoader(IWebLoader webLoader)
        {
            _webLoader = webLoader;
        }

        public Task<Stream> LoadInQueue(string url, CancellationToken token) => _webLoader.LoadInQueue(url, token);
    }
}
