/*
 * Gives Game501 the Game418 slot components unchanged. The constructor only forwards both
 * arguments to the base.
 */
using BRITEVEX.Machines.Slots;
using BRITEVEX.Machines.Slots.Components.Infra;

namespace BRITEVEX.Machines.Games.Game501
{
    internal class SlotComponents501 : Games.Game418.SlotComponents418
    {
        public SlotComponents501(ComponentFactory controllerContext, SlotContext slotContext = null) : base(controllerContext, slotContext)
        {
        }
    }
}
