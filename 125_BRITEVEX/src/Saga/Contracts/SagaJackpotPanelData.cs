using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.Saga.Contracts {

  /// <summary>
  /// Describes where a jackpot panel is placed and whether it can minimize.
  /// </summary>
  public class SagaJackpotPanelData : IFastDeserializable, IFastSerializable {
    public string? ViewContextId;
    public string? PanelContainerId;
    public bool IsMinimizable;

    public int Source;
    public int MachineId;

    /// <summary>
    /// Where the panel is shown (Source). The saga jackpot reads a source of 1 as a machine's
    /// (LockOwnerType.Machine), so an island's popup is 0.
    /// </summary>
    public static class SourceType {
      public const int IslandPopup = 0;
    }

    public void Deserialize(IDictionary<string, object> data) {
      ViewContextId = (string)data["ViewContextId"];
      PanelContainerId = (string)data["PanelContainerId"];
      IsMinimizable = (bool)data["IsMinimizable"];

      // Unboxing casts require these values to arrive as boxed ints; a long or double would throw.
      Source = (int)data["Source"];
      MachineId = (int)data["MachineId"];
    }

    public IDictionary<string, object> Serialize() => new Dictionary<string, object> {
      { "ViewContextId", ViewContextId },
      { "PanelContainerId", PanelContainerId },
      { "IsMinimizable", IsMinimizable },

      { "Source"   , Source },
      { "MachineId", MachineId },
    };
  }

}
