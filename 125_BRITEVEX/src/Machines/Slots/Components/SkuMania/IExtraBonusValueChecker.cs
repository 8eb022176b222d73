/*
 * An enabled flag with a Disabled event, and a Task that callers await for initialization to
 * complete.
 */
namespace BRITEVEX.Machines.Slots.Components.SkuMania
{
    public interface ISkuManiaActivation
    {
        bool IsEnabled { get; }

        event System.Action Disabled;
    }

    public interface ISkuManiaInitializeCompletionSource
    {
        System.Threading.Tasks.Task Task { get; }
    }
}
