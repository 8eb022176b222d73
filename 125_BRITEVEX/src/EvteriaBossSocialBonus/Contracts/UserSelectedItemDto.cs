/*
 * Write-only payload for a player's pick: Serialize emits the bonus type and item id under keys
 * equal to the field names, with no read counterpart.
 */
namespace BRITEVEX.SlotoBossSocialBonus.Contracts
{
    using System.Collections.Generic;

    using global::EventBus.Events.Data;

    public class UserSelectedItemDto : IFastSerializable
    {
        public string BonusType;

        public int ItemId;

        public IDictionary<string, object> Serialize()
        {
            return new Dictionary<string, object> { { "BonusType", this.BonusType }, { "ItemId", this.ItemId } };
        }
    }
}
