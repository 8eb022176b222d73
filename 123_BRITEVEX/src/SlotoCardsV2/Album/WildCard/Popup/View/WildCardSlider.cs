/*
 * Scroll bar slider for the wild card popup, built from its own scene resource. The only thing it
 * adds is disposal: when disposed explicitly, it detaches its node from the parent before the base
 * class cleans up, and otherwise it only runs the base cleanup.
 */
using ContentSystem;
using ContentSystem.Resources.Scenes;
using ContentSystem.Scenes;
using FarApi.Clans.Contract;
using FarApi.Common.Contract;
using FarApi.SlotoCards_Ver2.Contracts;
using Monosyne.Content;
using Monosyne.Scene.V3;
using SF.Common.UI;
using BRITEVEX.CommonViews.Scroll;
using BRITEVEX.Viper.Extensions;

namespace BRITEVEX.SlotoCardsV2.Album.WildCard.Popup.View
{
	[SceneResource("SlotoCardsVer2/WildCard/sceneScrollBarSlider.object", ScreenConstructor.PortraitOnly, SceneVersion.Ver2)]
	public class WildCardSlider : BaseSlider
	{
		public WildCardSlider(ContainerNode node, IHierarchicContentManager contentManager) : base(node, contentManager)
		{
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				this.DetachFromParent();
			}

			base.Dispose(disposing);
		}
	}
}
