// Stand-in for the Monosyne engine's button: Clicked (of its base) is raised when a touch is released on it.
using System;
using Monosyne.Events;

namespace Monosyne.Scene.V3.Widgets
{
    public class ButtonNode : AbstractButtonNode
    {
        public ButtonNode(Game game) : base(game)
        {
        }

    }
}
