/*
 * Handles an incoming clan mascot XP message. Execute first asks the Clans module over the event
 * bus whether the clan lobby is open. If the lobby is open, it refreshes the mascot challenge
 * model for the clan and shows no popup. Otherwise it builds the popup presentation from the
 * message's title, amount and clan id and starts observing it.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using XLog;
using BRITEVEX.ClansMascot.ShowXPReceived.Context;
using EventBus;
using EventBus.Events.Data;
using BRITEVEX.ClansMascot.Common.Provider;
using BRITEVEX.ClansMascot.Contracts;
using BRITEVEX.ClansMascot.ShowXPReceived.Bootstrap;

namespace BRITEVEX.ClansMascot.ShowXPReceived.Command
{
    public class MascotXpReceivedRootCommand: IMascotXpReceivedRootCommand
    {
        private readonly IMascotShowXpReceivedBuilder _builder;
        private readonly IEventBusService _eventBusService;
        private static readonly Logger Log = LogManager.Default.GetLogger("MascotXpReceivedRootCommand");
        private readonly IMascotChallengeInfoProvider _challengeInfoProvider;

        public MascotXpReceivedRootCommand(IMascotShowXpReceivedBuilder builder, IEventBusService eventBusService, IMascotChallengeInfoProvider challengeInfoProvider)
        {
            _builder = builder;
            _eventBusService = eventBusService;
            _challengeInfoProvider = challengeInfoProvider;
        }

        public async Task Execute(ClansMascotXpMessageInfo info, CancellationToken stopToken)
        {
            // Starts as false, so a failed or throwing request still leads to the popup being
            // shown.
            var isClanLobbyOpened = false;
            try
            {
                var response = await _eventBusService.PublishRequest<IsClanLobbyOpenedResponseDto>(
                    "BRITEVEX.Clans",
                    "IsClanLobbyOpened",
                    UnitSerializable.Nothing).Task;

                isClanLobbyOpened = response.IsOpened;
            }
            catch (Exception ex)
            {
                Log.Error("Exception during execution EventBusContractsEvents.IsClanLobbyOpenedNotification", ex);
            }
            
            // Cancellation is checked only after the lobby request, so a stop during that request
            // prevents both the refresh and the popup.
            if (stopToken.IsCancellationRequested)
            {
                return;
            }
            
            if (isClanLobbyOpened)
            {
                Log.Info("No need to show Mascot XP received popup, because Clan Lobby is opened. " +
                         "Refreshing mascot challenge model to actualize lobby");
                // Each refresh gets a fresh GUID string as its event id.
                _challengeInfoProvider.UpdateMascotChallengeModel(info.ClanId, Guid.NewGuid().ToString(), stopToken);
                return;
            }

            var context = new MascotShowXpReceivedContext(info.Title, info.Amount, info.ClanId);
            var presentation = _builder.Build(context);
            // The result of Observe is not awaited, so Execute does not wait for the popup to
            // finish.
            presentation.Observe();
        }
    }
}
