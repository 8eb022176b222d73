/*
 * Shows a fixed title row in the trophies scroll; the layout comes from the SceneResource scene
 * and nothing in it depends on data.
 */
using Monosyne.Content;
using Monosyne.Scene.V3;
using SF.Common.UI;
using SF.Common.UI.ModelView;
using SF.Common.UI.ModelView.V3;
using BRITEVEX.PlayerProfile.Trophies.Model.Scroll;

namespace BRITEVEX.PlayerProfile.Trophies.UI.View
{
    /// <summary>The trophies page's title row; it shows no data.</summary>
    [SceneResource("PlayersProfile/Popup/Trophies/sceneTrophiesHeader.object")]
    public class TrophiesHeaderView : ScrollItemNode, IDataView<TrophiesHeaderModel>
    {
        public TrophiesHeaderView(AbstractNode node, IHierarchicContentManager contentManager) : base(node, contentManager)
        {
        }

        /// <summary>
        /// Both model and tag are ignored, so binding any model changes nothing.
        /// </summary>
        public void SetData(TrophiesHeaderModel model, int tag)
        {
        }
    }
}
