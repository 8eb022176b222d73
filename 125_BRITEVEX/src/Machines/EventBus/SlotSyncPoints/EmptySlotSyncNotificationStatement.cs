/*
 * A statement that ignores its argument and does nothing.
 */
using BRITEVEX.Shared.Dev.Infrastructure.Common;

namespace BRITEVEX.Machines.EventBus.SlotSyncPoints
{
    public class EmptySlotSyncNotificationStatement<TArgType> : ISingleArgStatement<TArgType>
    {
        public void Execute(TArgType args)
        {}
    }
}
