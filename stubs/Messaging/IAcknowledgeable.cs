// Stand-in for the messaging library's contract of a raw message that can be acknowledged to the server.
using System.Threading.Tasks;

namespace Messaging
{
    public interface IAcknowledgeable
    {
        bool Acknowledged { get; }

        /// <summary>Sends the acknowledgement unless it has already been sent.</summary>
        Task TryAcknowledgeOnce();
    }
}
