/*
 * Read-only flag that tells callers whether autospins are on.
 */
using BRITEVEX.Machines.Utils.Runtime;

namespace BRITEVEX.Machines.Slots.Components.Infra.Interfaces
{
    public interface IAutoSpinGetStatus
    {
        bool IsAutospins { get; }
    }
}
