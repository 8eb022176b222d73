/*
 * Event bus payload for the saga lobby icon: a TTL, an asset id, image and title asset keys, timer
 * visibility and a navigation target. Each field round-trips under a key equal to its name.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.Saga.Contracts {

  public class SagaLobbyIconParameters : IFastDeserializable, IFastSerializable {
    public long TTL;
    public string? AssetId;
    public string? ImageAssetKey;
    public string? TitleAssetKey;
    public bool IsTimerVisible;
    public int NavigationTarget;

    public void Deserialize(IDictionary<string, object> data) {
      // Unboxing needs exact types, so TTL must arrive as a boxed long and NavigationTarget as a
      // boxed int. An int TTL throws InvalidCastException.
      TTL = (long)data["TTL"];
      AssetId = (string)data["AssetId"];
      ImageAssetKey = (string)data["ImageAssetKey"];
      TitleAssetKey = (string)data["TitleAssetKey"];
      IsTimerVisible = (bool)data["IsTimerVisible"];
      NavigationTarget = (int)data["NavigationTarget"];
    }

    public IDictionary<string, object> Serialize() => new Dictionary<string, object> {
      { "TTL", TTL },
      { "AssetId", AssetId },
      { "ImageAssetKey", ImageAssetKey },
      { "TitleAssetKey", TitleAssetKey },
      { "IsTimerVisible", IsTimerVisible },
      { "NavigationTarget", NavigationTarget },
    };
  }

}
