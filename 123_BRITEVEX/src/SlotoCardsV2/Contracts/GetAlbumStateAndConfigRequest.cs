/*
 * Reads an album id and a Force flag from a dictionary. Both must be present, as a boxed int and a
 * boxed bool.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.SlotoCardsV2.Contracts
{
    public class GetAlbumStateAndConfigRequest : IFastDeserializable
    {
        public int AlbumId;
        public bool Force;

        public void Deserialize(IDictionary<string, object> data)
        {
            AlbumId = (int)data["AlbumId"];
            Force = (bool)data["Force"];
        }
    }
}
