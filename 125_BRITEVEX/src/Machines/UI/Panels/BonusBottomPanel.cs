/*
 * Ties the bonus game's bottom panel scene resource to a plain UI control that adds no behaviour
 * of its own to the base control.
 */
using ContentSystem.Components;
using Monosyne.Content;
using Monosyne.Scene.V3;
using SF.Common.UI;
using System.Collections.Concurrent;

namespace BRITEVEX.Machines.UI.Panels
{
    [SceneResource("Panels/BottomInSlot/sceneBonusGamePanel@.object")]
    public class BonusBottomPanel : UIControlV3
    { 
        public BonusBottomPanel(ContainerNode rootSceneObject, IHierarchicContentManager contentManager) : base(rootSceneObject, contentManager)
        {
        }
    }
}
