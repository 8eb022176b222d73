// A status post other features ask the wall to make ("BRITEVEX.Wall"/"SendStatusMessage" and
// "SendStatusMessageWithoutUnreadCounter"): the wall (clan) and the status's asset.
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.Wall.Contracts
{
    public class SendStatusMessageEventBusRequestDto : IFastDeserializable
    {
        public string WallId;
        public string AssetId;

        public void Deserialize(IDictionary<string, object> data)
        {
            WallId = data.TryGetValue("WallId", out var wallId) ? wallId as string : null;
            AssetId = data.TryGetValue("AssetId", out var assetId) ? assetId as string : null;
        }
    }
}
