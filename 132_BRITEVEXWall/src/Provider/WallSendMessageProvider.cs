/*
 * Thin adapter that forwards status-message sends to the sending service and returns the service's
 * task without awaiting it.
 */
using System.Threading.Tasks;
using BRITEVEX.Wall.Model;
using BRITEVEX.Wall.Model.Dto;
using BRITEVEX.Wall.Service;

namespace BRITEVEX.Wall.Provider
{
    /// <summary>
    /// Sends status messages to a wall through the sending service
    /// </summary>
    public class WallSendMessageProvider : IWallSendMessageProvider
    {
        private readonly ISendingWallMessageService _wallMessageService;
        
        public WallSendMessageProvider(ISendingWallMessageService wallMessageService)
        {
            _wallMessageService = wallMessageService;
        }

        /// <summary>
        /// This method takes wallId first, but the service takes assetId first. The arguments are
        /// swapped on purpose, and the swap must be kept if either signature changes.
        /// </summary>
        public Task SendStatusMessage(string wallId, string assetId) 
            => _wallMessageService.SendStatusMessage(assetId, wallId);

        public Task SendStatusMessageWithoutUnreadCounter(string wallId, string assetId) 
            => _wallMessageService.SendStatusMessageWithoutUnreadCounter(assetId, wallId);
    }
}
