// Written from the program's callers: BRITEVEX.Machines.Slots.Components.HigherMaxBet.PromotionsSlotStopHandlerComponent is used here but not held by this program.
// The promotions' link in the end-of-spin chain: each promotion handler the machine's scope holds
// (IPromotionSlotStopHandler) runs its slot-stop work, one after the other.
using System.Collections.Generic;
using System.Threading.Tasks;
using Autofac;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.Composite;
using BRITEVEX.Machines.Slots.Components.Promotions;

namespace BRITEVEX.Machines.Slots.Components.HigherMaxBet
{
    public partial class PromotionsSlotStopHandlerComponent : global::BRITEVEX.Machines.Slots.Components.SlotComponentBase, IEventHandler
    {
        public async Task HandleEvent(SpinResponseEx current, SpinResponseEx previous)
        {
            if (Scope == null)
                return;
            foreach (var handler in Scope.Resolve<IEnumerable<IPromotionSlotStopHandler>>())
                await handler.OnSlotStop();
        }
    }
}
