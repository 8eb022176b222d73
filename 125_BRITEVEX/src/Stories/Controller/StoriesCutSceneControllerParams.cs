/*
 * Carries the per-step inputs the cut scene controller reads in its constructor: the step model,
 * the service that decides when the popup may appear, and the provider of scene assets and the
 * presenter.
 */
using BRITEVEX.Stories.Model.CutScene;
using BRITEVEX.Stories.SceneProvider;
using BRITEVEX.Stories.Service;

namespace BRITEVEX.Stories.Controller
{
    public class StoriesCutSceneControllerParams
    {
        public readonly StoryCutSceneModel        CutSceneModel;
        public readonly IStoriesSceneProvider     SceneProvider;
        public readonly IStoriesSlotActivitiesPopupAllowable SlotActivityService;

        public StoriesCutSceneControllerParams(StoryCutSceneModel cutSceneModel, IStoriesSlotActivitiesPopupAllowable slotActivityService, IStoriesSceneProvider sceneProvider)
        {
            CutSceneModel     = cutSceneModel;
            SlotActivityService = slotActivityService;
            SceneProvider         = sceneProvider;
        }
    }
}
