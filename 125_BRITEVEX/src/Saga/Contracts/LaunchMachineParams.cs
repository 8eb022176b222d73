/*
 * Outgoing-only event bus payload. It writes the numeric machine id and launch source, plus the
 * optional context and origin ids, each under its field name.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.Saga.Contracts {

  public class LaunchMachineParams : IFastSerializable {
    public int MachineId;
    public int MachineLaunchSource;
    public string? ContextId;
    public string? OriginId;

    public IDictionary<string, object?> Serialize() => new Dictionary<string, object?> {
      { "MachineId", MachineId},
      { "MachineLaunchSource", MachineLaunchSource },
      { "ContextId", ContextId },
      { "OriginId", OriginId },
    };
  }

}
