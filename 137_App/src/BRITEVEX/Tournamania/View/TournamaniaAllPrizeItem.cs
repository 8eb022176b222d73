// Written from the program's callers (125's TournamaniaGamePanel, its all-prizes list): BRITEVEX.Tournamania.View.TournamaniaAllPrizeItem
// is used there but not held by this program. A row of the contest's prize distribution: the list's cell over its scene
// (in the tournament scenes' folder, as the panel's other items), holding the prize it shows.
using ContentSystem.Scenes;
using Monosyne.Content;
using Monosyne.Scene.V3;
using SF.Common.UI;
using SF.Common.UI.ModelView;
using SF.Common.UI.ModelView.V3;
using BRITEVEX.Tournamania.API.Model;

namespace BRITEVEX.Tournamania.View
{
    [SceneResource("IngameTournamania/sceneAllPrizeItem@.object", ScreenConstructor.BottomLayerA, SceneVersion.V3)]
    public class TournamaniaAllPrizeItem : ScrollItemNode, IDataView<ContestDistributionModel>
    {
        public TournamaniaAllPrizeItem(ContainerNode node, IHierarchicContentManager contentManager) : base(node, contentManager)
        {
        }

        /// <summary>The prize the row shows.</summary>
        public ContestDistributionModel Model { get; private set; }

        public void SetData(ContestDistributionModel model, int tag) => Model = model;
    }
}
