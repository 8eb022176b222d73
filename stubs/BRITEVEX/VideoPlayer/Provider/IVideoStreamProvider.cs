// Stand-in for the framework's video stream source (BRITEVEX.VideoPlayer.Provider.IVideoStreamProvider).
using System.IO;
using System.Threading;
using System.Threading.Tasks;

namespace BRITEVEX.VideoPlayer.Provider
{
    public interface IVideoStreamProvider
    {
        string VideoUrl { get; }

        Task<Stream> GetVideoStream(CancellationToken stopToken);
    }
}
