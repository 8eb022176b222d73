// A tutorial step view placed to fit the screen: each bound node, paired by index with the action that turns the view
// to that side.
using System;
using Monosyne.Scene.V3;

namespace BRITEVEX.Tutorial.Api.Handler.View
{
    public interface IFittedTutorial
    {
        AbstractNode[] FitterBoundNodes { get; }

        Action[] FitterShowPosition { get; }
    }
}
