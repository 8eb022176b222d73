/*
 * Reads the bonus type and selected item id. ItemId must arrive as a boxed int, or the unboxing
 * cast throws.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.SocialLift.Contracts
{
    public class UserSelectedItemDto : IFastDeserializable
    {
        public string BonusType;
        public int ItemId;
        public void Deserialize(IDictionary<string, object> data)
        {
            BonusType = (string)data[nameof(BonusType)];
            ItemId = (int)data[nameof(ItemId)];
        }
    }
}
