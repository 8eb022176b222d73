/*
 * Flattens one bonus game's values into a new dictionary on each call, keyed by each field's own
 * name, for the EventBus serialization interface. The two int fields go in boxed as object.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.PetBook.API.Dto
{
    public class BonusGameDataDto : IFastSerializable
    {
        public string Guid;
        public int SkinId;
        public string Type;
        public int LaunchMode;

        public IDictionary<string, object> Serialize()
        {
            return new Dictionary<string, object>
            {
                    {"Guid", Guid},
                    {"SkinId", SkinId},
                    {"Type", Type},
                    {"LaunchMode", LaunchMode}
            };
        }
    }
}
