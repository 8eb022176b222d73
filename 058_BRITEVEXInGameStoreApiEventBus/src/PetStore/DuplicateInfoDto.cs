/*
 * Reads one page's id, size and progress from a payload dictionary, using direct casts for each
 * value.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.InGameStore.Api.EventBus.PetStore
{
    public class DuplicateInfoDto : IFastDeserializable
    {
        public string PageId;
        public int Size;
        public int Progress;

        public void Deserialize(IDictionary<string, object> data)
        {
            PageId = (string)data["PageId"];
            // Unboxing with (int) needs a value boxed as exactly int, so a boxed long or double
            // here throws InvalidCastException.
            Size = (int)data["Size"];
            Progress = (int)data["Progress"];
        }
    }
}
