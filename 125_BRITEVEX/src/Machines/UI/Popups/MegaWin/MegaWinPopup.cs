/*
 * Mega win popup bound to its own scene, using the shared base behaviour but with a win count-up
 * duration of 5000 instead of the base 2500.
 */
using ContentSystem.Components;
using Monosyne.Content;
using Monosyne.Scene.V3;
using SF.Common.UI;
using BRITEVEX.CommonViews.Items;
using Navigator = BRITEVEX.Arena.Navigator;

namespace BRITEVEX.Machines.UI.Popups.MegaWin {
    [SceneResource("Popups/MegaWin/sceneMegaWinPopup@.object")]
    public class MegaWinPopup : MegaWinPopupBase {
        public MegaWinPopup(ContainerNode rootSceneObject, Navigator navigator, IHierarchicContentManager contentManager) : base(rootSceneObject, navigator, contentManager) { }
        protected override float DurationAccrualWin => 5000;
    }
}
