// Stand-in for the framework's web loader contract (SF.Common.Network.IWebLoader): downloads a URL's content.
using System.IO;
using System.Threading;
using System.Threading.Tasks;

namespace SF.Common.Network
{
    public interface IWebLoader
    {
        Task<Stream> LoadInQueue(string url, CancellationToken token);

        /// <summary>Downloads at once, outside the queue.</summary>
        Task<Stream> Load(string url, CancellationToken token);
    }
}
