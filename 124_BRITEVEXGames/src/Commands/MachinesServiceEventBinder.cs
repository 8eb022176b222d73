/*
 * Registers a single event-bus binding that sends "UpdateMachines" on the machines service topic
 * to UpdateMachinesCommand. The base binder reads it through the Bindings property.
 */
namespace BRITEVEX.Games.Commands {

using Core.Utils;
using EventBus;
using EventBus.Extensions.Commands;
using EventBus.Extensions.EventBinders;
using UpdateMachines;

/// <summary>
/// Binds to the MachinesService commands
/// </summary>
public class MachinesServiceEventBinder : BaseCommandBinder
{
    public MachinesServiceEventBinder(IEventBusSubscriber subscriber) 
        : base(subscriber)
{
    // The routing depends on the topic string, the command name and the "update_machines" key all
    // matching on the sender's side.
    _bindings.Add(new CommandBinding("BRITEVEX.Games:MachinesService", "UpdateMachines", typeof(UpdateMachinesCommand), "update_machines"));
}

    #region Override members

/// <summary>
/// Bindings collection
/// </summary>
    public override System.Collections.Generic.IEnumerable<CommandBinding> Bindings
    {
        get
        {
            return _bindings;
        }
    }

    #endregion

    #region Member variables

    /// <summary>
    /// Command bindings
    /// </summary>
    readonly System.Collections.Generic.List<CommandBinding> _bindings = new System.Collections.Generic.List<CommandBinding>();


    #endregion
}
}
