/*
 * Declares a machine popup with no behavior of its own, whose constructor only forwards the root
 * node and content manager to UIControlV3.
 */
namespace BRITEVEX.Machines.UI.Popups
{
    #region

    using Monosyne;
    using Monosyne.Content;
    using SF.Common.UI;

    #endregion

    /// <summary>
    /// The simple machine popup.
    /// </summary>
    [MachinesSceneResource]
    public class SimpleMachinePopup : UIControlV3
    {
        public SimpleMachinePopup(Monosyne.Scene.V3.ContainerNode rootNode, IHierarchicContentManager contentManager)
            : base(rootNode, contentManager)
        {
        }
    }
}
