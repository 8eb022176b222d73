/*
 * Event-bus parameters for updating machines by type, turned into a dictionary and back by their
 * field names.
 */
namespace BRITEVEX.Games.Contracts
{
using System;
using System.Collections.Generic;
using EventBus.Events.Data;

/// <summary>
/// Params for the UpdateMachinesByType command
/// </summary>
public class UpdateMachinesByTypeCommandParams : IFastDeserializable, IFastSerializable
{
    public string MachineType;
    public bool WithRetry;
    public int TimeoutSeconds;        

    /// <summary>
    /// The keys must match the ones Serialize writes. A missing key throws. Each value is unboxed
    /// to its exact type, so a boxed long, for example, fails the Int32 unboxing.
    /// </summary>
    public void Deserialize(IDictionary<string, object> data)
    {
        MachineType = (String)data["MachineType"];
        WithRetry = (Boolean)data["WithRetry"];
        TimeoutSeconds = (Int32)data["TimeoutSeconds"];
    }

    public IDictionary<string, object> Serialize()
    {
        return new Dictionary<string, object> 
        {
            {"MachineType", MachineType},
            {"WithRetry", WithRetry},
            {"TimeoutSeconds", TimeoutSeconds}
        };
    }
}
}
