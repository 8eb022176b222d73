// "BRITEVEX.Wall"/"SendStatusMessage": posts another feature's status (its asset) to the given wall.
using System.Threading;
using System.Threading.Tasks;
using EventBus.Events.Data;
using BRITEVEX.EventBusExtensions.RequestCommands;
using BRITEVEX.Wall.Contracts;
using BRITEVEX.Wall.Provider;

namespace BRITEVEX.Wall.Main.Command
{
    /// <summary>
    /// Adapts the event bus request to the send provider, passing the request's WallId and AssetId
    /// unchanged; either may be null when the bus data lacked its key.
    /// </summary>
    public class SendStatusMessageEventBusCommand : IEventBusRequestCommand<SendStatusMessageEventBusRequestDto, UnitSerializable>
    {
        private readonly IWallSendMessageProvider _sendMessageProvider;

        public SendStatusMessageEventBusCommand(IWallSendMessageProvider sendMessageProvider)
        {
            _sendMessageProvider = sendMessageProvider;
        }

        /// <summary>
        /// Awaiting the send lets a provider failure reach the bus caller as a faulted task; the
        /// reply is the Nothing unit value because the request has no result.
        /// </summary>
        public async Task<UnitSerializable> Execute(SendStatusMessageEventBusRequestDto arg, CancellationTokenSource cancellationTokenSource)
        {
            await _sendMessageProvider.SendStatusMessage(arg.WallId, arg.AssetId);
            return UnitSerializable.Nothing;
        }
    }
}
