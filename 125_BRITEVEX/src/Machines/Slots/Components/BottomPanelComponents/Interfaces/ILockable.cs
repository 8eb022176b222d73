/*
 * Read-only lock state that is true when the implementer is unlocked.
 */
namespace BRITEVEX.Machines.Slots.Components.BottomPanelComponents.Interfaces
{
    public interface ILockable
    {
        bool IsUnlocked { get; }
    }
}
