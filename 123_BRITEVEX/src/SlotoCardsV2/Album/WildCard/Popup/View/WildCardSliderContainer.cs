/*
 * Background container for the wild card popup's scroll slider, built from its own scene resource.
 * When disposed explicitly, it detaches itself from its parent before the base class disposes it.
 * Otherwise it only runs the base cleanup.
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
	[SceneResource("SlotoCardsVer2/WildCard/sceneScrollBarBg.object", ScreenConstructor.PortraitOnly, SceneVersion.Ver2)]
	public class WildCardSliderContainer : BaseSliderContainer
	{
		public WildCardSliderContainer(ContainerNode node, IHierarchicContentManager contentManager) : base(node, contentManager)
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
