// "BRITEVEX.Wall"/"SendStatusMessageWithoutUnreadCounter": posts another feature's status (its asset) to the given wall,
// leaving the wall's unread counter as it is.
using System.Threading;
using System.Threading.Tasks;
using EventBus.Events.Data;
using BRITEVEX.EventBusExtensions.RequestCommands;
using BRITEVEX.Wall.Contracts;
using BRITEVEX.Wall.Provider;

namespace BRITEVEX.Wall.Main.Command
{
    /// <summary>
    /// Has the same shape as the plain status command and shares its request type, so one payload
    /// works on either event; only the provider method called differs.
    /// </summary>
    public class SendStatusMessageWithoutUnreadCounterEventBusCommand : IEventBusRequestCommand<SendStatusMessageEventBusRequestDto, UnitSerializable>
    {
        private readonly IWallSendMessageProvider _sendMessageProvider;

        public SendStatusMessageWithoutUnreadCounterEventBusCommand(IWallSendMessageProvider sendMessageProvider)
        {
            _sendMessageProvider = sendMessageProvider;
        }

        /// <summary>
        /// Awaiting the send lets a provider failure reach the bus caller as a faulted task; the
        /// reply is the Nothing unit value because the request has no result.
        /// </summary>
        public async Task<UnitSerializable> Execute(SendStatusMessageEventBusRequestDto arg, CancellationTokenSource cancellationTokenSource)
        {
            await _sendMessageProvider.SendStatusMessageWithoutUnreadCounter(arg.WallId, arg.AssetId);
            return UnitSerializable.Nothing;
        }
    }
}
