/*
 * Binds a big-win popup to its own scene resource and passes the root node, navigator and content
 * manager straight to its MegaWin base, changing only the accrual duration, which is fixed at
 * 1700.
 */
using Navigator = BRITEVEX.Arena.Navigator;
namespace BRITEVEX.Machines.UI.Popups.MegaWin
{
    using ContentSystem.Scenes;
    using Monosyne.Content;
    using Monosyne.Scene.V3;
    using SF.Common.UI;
    using BRITEVEX.CommonViews.Items;


    [SceneResource("Popups/MegaWin/sceneBigWinPopup@.object", ScreenConstructor.V2, SceneVersion.V1)]
	public class BigWinPopup : MegaWinPopupBase
	{
		public BigWinPopup(ContainerNode rootSceneObject, Navigator navigator, IHierarchicContentManager contentManager) : base(rootSceneObject, navigator, contentManager)
		{

		}

		protected override float DurationAccrualWin => 1700f;

	}
}
