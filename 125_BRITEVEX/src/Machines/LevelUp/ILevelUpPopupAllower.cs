/*
 * Exposes a task named WaitForAllow that callers await before showing a level-up popup.
 */
using System.Threading.Tasks;

namespace BRITEVEX.Machines.LevelUp
{
    public interface ILevelUpPopupAllower
    {
        Task WaitForAllow { get; }
    }
}
