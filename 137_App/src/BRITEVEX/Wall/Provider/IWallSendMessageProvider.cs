// Posts a status to a wall (with or without the unread counter), for other features.
using System.Threading.Tasks;

namespace BRITEVEX.Wall.Provider
{
    public interface IWallSendMessageProvider
    {
        Task SendStatusMessage(string wallId, string assetId);

        Task SendStatusMessageWithoutUnreadCounter(string wallId, string assetId);
    }
}
