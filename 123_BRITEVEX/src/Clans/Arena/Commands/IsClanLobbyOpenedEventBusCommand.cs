/*
 * Reports over the event bus whether the clan lobby popup is currently shown. It reads the
 * observed view context and searches its view for a container node with the id
 * "ClanNavigationPopup". The work is synchronous, and each answer is wrapped in an already
 * completed task.
 */
using System.Threading.Tasks;
using Core.UI;
using EventBus.Events.Data;
using Monosyne.Scene.V3;
using SF.Common.View.Communication;
using BRITEVEX.Clans.Arena.Contracts;
using BRITEVEX.EventBusExtensions.RequestCommands;
using XLog;

namespace BRITEVEX.Clans.Arena.Commands
{
    public class IsClanLobbyOpenedEventBusCommand : IEventBusRequestCommand<UnitSerializable, IsClanLobbyOpenedResponseDto>
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("IsClanLobbyOpenedEventBusCommand");

        private readonly IObservableViewContext _observableViewContext;

        public IsClanLobbyOpenedEventBusCommand(IObservableViewContext observableViewContext)
        {
            _observableViewContext = observableViewContext;
        }

        public Task<IsClanLobbyOpenedResponseDto> Execute(UnitSerializable arg, System.Threading.CancellationTokenSource cancellationTokenSource)
        {
            var viewContext = _observableViewContext.ViewContext;
            // A missing or dead view context counts as "not opened" rather than throwing.
            if (viewContext == null || !viewContext.IsAlive)
            {
                Log.Error("ViewContext is null or dead");
                return Task.FromResult(new IsClanLobbyOpenedResponseDto {IsOpened = false});
            }

            // The context is cast to a container node view, so a view context of another kind
            // throws an invalid cast exception here.
            var clanLobby = ((IViewContext<ContainerNode>) viewContext).View.FindById<ContainerNode>("ClanNavigationPopup");
            // Finding no node with that id is the only signal used to report the lobby as closed.
            if (clanLobby == null)
            {
                Log.Info("Clan Lobby popup is not opened now");
                return Task.FromResult(new IsClanLobbyOpenedResponseDto {IsOpened = false});
            }

            Log.Info("Clan Lobby popup is opened now");
            return Task.FromResult(new IsClanLobbyOpenedResponseDto {IsOpened = true});
        }
    }
}
