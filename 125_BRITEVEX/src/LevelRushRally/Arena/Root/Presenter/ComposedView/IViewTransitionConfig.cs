/*
 * Describes one transition: source and target view types, whether to wait for enter and for exit,
 * and an object tag.
 */
using System;

namespace BRITEVEX.LevelRushRally.Arena.Root.Presenter.ComposedView
{
    public interface IViewTransitionConfig
    {
        Type FromType { get; }
        Type ToType { get; }
        bool WaitForEnter { get; }
        bool WaitForExit { get; }
        object TransitionTag { get; }
    }
}
