/*
 * Opens the ace machine screen for an album. It fetches the album's info and treats the album as
 * current only when its state is Opened. It then passes a context with the view, id, name and
 * current flag to the event-bus proxy under the module and command names shown.
 */
using System.Threading;
using System.Threading.Tasks;
using EventBus.Extensions.RemoteApi;
using Monosyne;
using SF.Common.UI;
using BRITEVEX.EventBusExtensions.Commands;

namespace BRITEVEX.SlotoCardsV2.AceMachine.Command
{
    public class ShowAceMachineCommand : IShowAceMachineCommand
    {
        private readonly Album.Common.Command.IGetAlbumInfoCommand _getAlbumInfoCommand;
        private readonly GenericCommandProxy _commandProxy;

        public ShowAceMachineCommand(
            Album.Common.Command.IGetAlbumInfoCommand getAlbumInfoCommand,
            GenericCommandProxy commandProxy)
        {
            _getAlbumInfoCommand = getAlbumInfoCommand;
            _commandProxy = commandProxy;
        }

        public async Task<Unit> Execute(IViewContext viewContext, int albumId, CancellationToken cancellationToken)
        {
            var albumInfo = await _getAlbumInfoCommand.Execute(albumId, cancellationToken);
            // Returns before anything is sent if cancellation arrived during the album lookup. The
            // proxy call gets no token, so a cancel after this point does not stop the open.
            if (cancellationToken.IsCancellationRequested) { return Unit.Nothing; }

            var isCurrentAlbum = albumInfo.State == Album.Common.Model.AlbumInfoState.Opened;

            var acemachineParams = new global::BRITEVEX.AceMachine.API.Context.AceMachineContext(viewContext, albumId, albumInfo.Name, isCurrentAlbum);
            // The injected GenericCommandProxy must really be an EventBusCommandsProxy<object,
            // object>, or this cast throws InvalidCastException.
            await ((EventBusCommandsProxy<object, object>)_commandProxy).Execute("BRITEVEX.AceMachine", "OpenAceMachine", acemachineParams);

            return Unit.Nothing;
        }
    }
}
