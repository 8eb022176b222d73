/*
 * Maps each command name on the feature's bus topic to the handler type resolved for it.
 */
using EventBus;
using BRITEVEX.SlotoCardsBingo.Indication.Lobby.Bootstrap.Command;
using BRITEVEX.SlotoCardsBingo.Indication.Widget.Bootstrap.Command;
using EventBusExtensionsCommandsBinder = BRITEVEX.EventBusExtensions.Commands.GenericCommandBinder;

namespace BRITEVEX.SlotoCardsBingo.Bootstrap.Command
{
    /// <summary>
    /// The bingo feature's commands on "BRITEVEX.SlotoCardsBingo".
    /// </summary>
    public class SlotoCardsBingoCommandsBinder : EventBusExtensionsCommandsBinder
    {
        public SlotoCardsBingoCommandsBinder(IEventBusSubscriber subscriber)
            : base(subscriber, "BRITEVEX.SlotoCardsBingo")
        {
            // The names are matched against the strings senders post. The last two go to handlers
            // in the widget and lobby indication namespaces, whose bootstrappers register them.
            Bind("OpenSlotoCardsBingo").To<OpenSlotoCardsBingoEventBusCommand>().Build();
            Bind("CloseSlotoCardsBingo").To<CloseSlotoCardsBingoEventBusCommand>().Build();
            Bind("GetBingoCards").To<GetBingoCardsEventBusCommand>().Build();
            Bind("ShowBingoWidget").To<ShowBingoWidgetCommand>().Build();
            Bind("ShowBingoLobbyIndication").To<ShowBingoLobbyIndicationCommand>().Build();
        }
    }
}
