/*
 * Exposes a control node and a view node and plays a named animation state as a task.
 */
using System.Threading.Tasks;
using Monosyne.Scene.V3;

namespace BRITEVEX.Machines.Slots.Games.Common.PrecogAnimations.View
{
    public interface IPrecogAnimationView
    {
        ControlNode PrecogControl { get; }
        AbstractNode PrecogView { get; }
        Task ShowAnimation(string state);
    }
}
