/*
 * Gives a logo width and height as integers, serialized as a dictionary keyed by field name.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.SlotoCardsV2.Contracts
{
    public class ClanLogoSizeDto : IFastSerializable
    {
        public int Width;
        public int Height;

        public IDictionary<string, object> Serialize() => new Dictionary<string, object>
        {
            { "Width", Width },
            { "Height", Height },
        };
    }
}
