/*
 * Holder for the six container nodes of a slot screen: the reel scene and its container, the
 * bottom panel, the feature top-most layer, popups and the game wrapper. Its references cannot
 * change after construction. Each read-only property returns the node stored by the constructor,
 * so every consumer sees the same instances for the holder's lifetime.
 */
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Src.Utils;
using SF.Common.Controllers.Infra;
using SF.Common.Logging;
using BRITEVEX.Machines.Networking.API;
using BRITEVEX.Machines.Controllers.PreloaderStrategy;
using BRITEVEX.Games.API;

namespace BRITEVEX.Machines.Controllers
{
    public class SlotScenes
    {
        private readonly ContainerNode _reelSceneContainer;
        private readonly ContainerNode _reelScene;
        private readonly ContainerNode _bottomPanelScene;
        private readonly ContainerNode _featureTopMost;
        private readonly ContainerNode _popupsScene;
        private readonly ContainerNode _gameWrapperScene;

        /// <summary>
        /// Arguments are stored as given, with no null checks, and returned later unchanged.
        /// </summary>
        public SlotScenes(ContainerNode reelSceneContainer,
            ContainerNode reelScene,
            ContainerNode bottomPanelScene,
            ContainerNode featureTopMost,
            ContainerNode popupsScene,
            ContainerNode gameWrapperScene)
        {
            _reelSceneContainer = reelSceneContainer;
            _reelScene = reelScene;
            _bottomPanelScene = bottomPanelScene;
            _featureTopMost = featureTopMost;
            _popupsScene = popupsScene;
            _gameWrapperScene = gameWrapperScene;
        }


        public ContainerNode ReelSceneContainer => _reelSceneContainer;

        public ContainerNode ReelScene => _reelScene;

        public ContainerNode BottomPanelScene => _bottomPanelScene;

        public ContainerNode FeatureTopMost => _featureTopMost;

        public ContainerNode PopupsScene => _popupsScene;

        public ContainerNode GameWrapperScene => _gameWrapperScene;
    }
}
