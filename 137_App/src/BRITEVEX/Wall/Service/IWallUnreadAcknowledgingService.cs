// Marks a wall's channels read.
using System.Threading.Tasks;

namespace BRITEVEX.Wall.Service
{
    public interface IWallUnreadAcknowledgingService
    {
        Task Acknowledge(string wallId, string[] channels);
    }
}
