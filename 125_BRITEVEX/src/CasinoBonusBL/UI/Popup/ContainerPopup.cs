/*
 * A popup view for a container node, typed on Unit; it only forwards the node and content manager
 * to PopupV3.
 */
using SF.Common.UI;
using Monosyne;
using Monosyne.Content;
using Monosyne.Scene.V3;

namespace BRITEVEX.CasinoBonusBL.UI.Popup
{
    /// <summary>
    /// Represents Casino Bonus container Popup view.
    /// </summary>
    public class ContainerPopup : PopupV3<Unit>
    {
        #region -- Ctor ---------------------

        public ContainerPopup(ContainerNode node, IHierarchicContentManager contentManager)
            : base(node, contentManager)
        {
            // empty
        }

        #endregion
    }
}
