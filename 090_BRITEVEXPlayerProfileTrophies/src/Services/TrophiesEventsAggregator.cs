/*
 * Creates three async events once per instance: open a machine by id, open the trophy machine, and
 * open the info screen. The page controller subscribes to all three.
 */
using Core.Utils;

namespace BRITEVEX.PlayerProfile.Trophies.Services
{
    public class TrophiesEventsAggregator : ITrophiesEventsAggregator
    {
        public TrophiesEventsAggregator()
        {
            OpenTrophiesMachine = new AsyncEvent();
            OpenInfo = new AsyncEvent();
            OpenMachine = new AsyncEvent<int>();
        }
        
        public AsyncEvent<int> OpenMachine { get; }
        
        public AsyncEvent OpenTrophiesMachine { get; }
        
        public AsyncEvent OpenInfo { get; }
    }
}
