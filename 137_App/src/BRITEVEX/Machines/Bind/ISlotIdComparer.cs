// Written from the program's callers: BRITEVEX.Machines.Bind.ISlotIdComparer, the game-id equality the machine and mini-game
// tables key their dictionaries with (DefaultGameIdComparer, SMGameIdComparer implement it as EqualityComparer<int>).
using System.Collections.Generic;

namespace BRITEVEX.Machines.Bind
{
    public interface ISlotIdComparer : IEqualityComparer<int>
    {
    }
}
