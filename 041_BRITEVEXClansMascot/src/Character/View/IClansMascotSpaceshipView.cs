/*
 * Spaceship view that exposes its scene node and a message button click event.
 */
using System;
using Monosyne.Scene.V3;

namespace BRITEVEX.ClansMascot.Character.View
{
    public interface IClansMascotSpaceshipView
    {
        event Action MessageButtonClicked;

        AbstractNode GetView { get; }
    }
}
