/*
 * One mutable flag shared by reference between the main and board controllers, so both see slot
 * entry and exit.
 */
using JetBrains.Annotations;

namespace BRITEVEX.SlotSnakes.Controllers
{
    public class SlotSnakeUserPlacing
    {
        [UsedImplicitly]
        public bool InSlot;
    }
}
