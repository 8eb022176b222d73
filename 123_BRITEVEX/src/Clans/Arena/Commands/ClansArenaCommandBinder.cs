using EventBus;
using BRITEVEX.Clans.API.Events;
using BRITEVEX.EventBusExtensions.Commands;

namespace BRITEVEX.Clans.Arena.Commands
{
    public class ClansArenaCommandBinder : GenericCommandBinder
    {
        /// <summary>
        /// Binds commands under the "BRITEVEX.Clan" prefix; the command names must match what senders
        /// use, including their spelling.
        /// </summary>
        public ClansArenaCommandBinder(IEventBusSubscriber subscriber) : base(subscriber, "BRITEVEX.Clan")
        {
            Bind("JoinClanDeeplinkProccesing")
                .To<ProcessJoinClanDeeplinkCommand>()
                .Build();
            
            Bind("ClanSearch")
                .To<OpenClanArenaSearchingPopupBusCommand>()
                .Build();

            Bind(ClanEventBusEvents.OpenClanArena)
                .To<OpenClanArenaBusCommand>()
                .Build();
        }
    }
}
