// Written from the program's callers: BRITEVEX.Machines.Bind.ISlotIdComparer, the game-id equality the machine and mini-game
// tables key their dictionaries with (DefaultGameIdComparer, SMGameIdComparer implement it as EqualityComparer<int>).
using System.Collections.Generic;

namespace BRITEVEX.Machines.Bind
{
<<<<<<< HEAD
    public interface ISlotIdComparer : IEqualityComparer<int>
=======
    public partial interface ISlotIdComparer : global::System.Collections.Generic.IEqualityComparer<int>
>>>>>>> machines2
    {
    }
}
