// Stand-in for the Monosyne engine's node helpers (Monosyne.Ext.NodeExtensions), which 130's OnBoardingSpinIntroView
// imports as a static class, and through which 125's Lucy casino map popup sends its nodes' state machine events.
namespace Monosyne.Ext
{
    public static class NodeExtensions
    {
        /// <summary>Sends the event to the node's state machine, as the node's own method does.</summary>
        public static void PostStateMachineEvent(this Monosyne.Scene.V3.ContainerNode node, string eventName)
        {
            node.PostStateMachineEvent(eventName);
        }
    }
}
