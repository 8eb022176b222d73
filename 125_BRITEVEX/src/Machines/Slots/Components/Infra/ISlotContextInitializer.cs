/*
 * Creates a SlotContext; hasExternalBonus defaults to false, so a plain call gets the non-external
 * case.
 */
using SF.Common.Util.Threading;
using Monosyne;
using BRITEVEX.Machines.Slots.Components.FakeReels;
using BRITEVEX.Machines.Slots.FreeSpin.SlotsContext;

namespace BRITEVEX.Machines.Slots.Components.Infra
{
    public interface ISlotContextInitializer
    {
        SlotContext Create(bool hasExternalBonus = false);
    }
}
