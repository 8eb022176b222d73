/*
 * Timer view that takes ready text and exposes its container node.
 */
using Monosyne.Scene.V3;

namespace BRITEVEX.ClansMascot.Character.View
{
    public interface IClansMascotTimerView
    {
        void SetTimerText(string timerTxt);
        ContainerNode GetView { get; }
    }
}
