/*
 * Wraps the set container scene and exposes its linear layout group, found by id in
 * InitializeComponents, as LayoutNode for callers to fill.
 */
using JetBrains.Annotations;
using Monosyne.Content;
using Monosyne.Renderers;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using SF.Common.UI;
using BRITEVEX.SlotoCardsV2.Album.AlbumSet.View.ItemView;
using BRITEVEX.Viper.Extensions;

namespace BRITEVEX.SlotoCardsV2.Album.AlbumSet.View.ItemsView
{
	[SceneResource("SlotoCardsVer2/Album/SetContainer/sceneSCSetContainer.object")]
	public class AlbumSetItemsView : UIControlV3
	{

		public LinearLayoutGroupNode _placeBenefitsItem;
		
		public AlbumSetItemsView(
			[NotNull] ContainerNode rootNode,
			[CanBeNull] IHierarchicContentManager contentManager) : 
				base(rootNode, contentManager)
		{

		}

		/// <summary>
		/// Returns null until InitializeComponents has run.
		/// </summary>
		public LinearLayoutGroupNode LayoutNode => _placeBenefitsItem;

		protected override void Dispose(bool disposing)
		{
		    // Detaching from the parent happens only on the disposing path; base.Dispose always
		    // runs.
		    if (disposing)
		    {
                this.DetachFromParent();
            }

			base.Dispose(disposing);
		}

		protected override void InitializeComponents()
		{
			_placeBenefitsItem = _sceneObject.FindById<LinearLayoutGroupNode>("placeBenefitsItem");

			base.InitializeComponents();
		}
	}
}
