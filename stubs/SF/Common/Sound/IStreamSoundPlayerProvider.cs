// Stand-in for the framework's streamed sound player provider (SF.Common.Sound): gives the player of the sound at a URL.
using System.Threading;
using System.Threading.Tasks;

namespace SF.Common.Sound
{
    public interface IStreamSoundPlayerProvider
    {
        Task<IStreamSoundPlayer> GetPlayer(string url, CancellationToken token);
    }
}
