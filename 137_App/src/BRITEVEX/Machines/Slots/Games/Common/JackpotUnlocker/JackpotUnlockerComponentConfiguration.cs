// Written from the program's callers: the jackpot unlocker's configuration (machines 411, 428 and 443 hand one to their unlocker). The callers
// show none of its members, so it holds none.

namespace BRITEVEX.Machines.Slots.Games.Common.JackpotUnlocker
{
    public class JackpotUnlockerComponentConfiguration
    {
    }
}
