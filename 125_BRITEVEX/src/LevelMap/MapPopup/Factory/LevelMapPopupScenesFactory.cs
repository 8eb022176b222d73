/*
 * Creates the level map popup and each of its child views asynchronously. Each method pairs a view
 * interface with the concrete view type to build and a string key, and all of them go through the
 * base class's CreateGeneric with the caller's cancellation token. The popup, milestone, simple
 * level and avatar use "level_map", the tutorial and both sloto city views use
 * "level_map_tutorial", and the finish view uses "level_map_finish_map". Only the scroll container
 * is built synchronously, directly from the Game instance.
 */
using System.Threading;
using System.Threading.Tasks;
using SF.Common.View;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.LevelMap.Factory;
using BRITEVEX.LevelMap.MapPopup.Contract;
using BRITEVEX.LevelMap.MapPopup.View;
using Monosyne;

namespace BRITEVEX.LevelMap.MapPopup.Factory
{
    public class LevelMapPopupScenesFactory : LevelMapScenesFactoryBase, ILevelMapPopupScenesFactory
    {
        /// <summary>
        /// Used only by CreateContainer, which passes it to each new container node.
        /// </summary>
        private readonly Game _game;
        
        public LevelMapPopupScenesFactory(IUIFactory uiFactory, ICommandFactory commandFactory, Game game) : base(uiFactory, commandFactory)
        {
            _game = game;
        }

        public Task < ILevelMapPopup > CreatePopup(CancellationToken token)
        {
            return CreateGeneric < ILevelMapPopup, LevelMapPopup >("level_map", token);
        }

        public Task < ILevelMapMilestoneItemView > CreateMilestone(CancellationToken token)
        {
            return CreateGeneric < ILevelMapMilestoneItemView, LevelMapItemMilestoneView >("level_map", token);
        }

        public Task < ILevelMapLevelItemView > CreateSimpleLevel(CancellationToken token)
        {
            return CreateGeneric < ILevelMapLevelItemView, LevelMapItemLevelView >("level_map", token);
        }

        public Task<ILevelMapAvatarView> CreateUserItem(CancellationToken token)
        {
            return CreateGeneric < ILevelMapAvatarView, LevelMapAvatarView >("level_map", token);
        }

        public Task<ILevelMapOnBoardingView> CreateTutorial(CancellationToken token)
        {
            return CreateGeneric < ILevelMapOnBoardingView, LevelMapOnBoardingView >("level_map_tutorial", token);
        }

        public Task<ILevelMapFinishView> CreateFinishMap(CancellationToken token)
        {
            return CreateGeneric < ILevelMapFinishView, LevelMapFinishView >("level_map_finish_map", token);
        }

        public Task<ILevelMapSlotoCityView> CreateSlotoCityGate(CancellationToken token)
        {
            // The gate and back views share the ILevelMapSlotoCityView interface, so callers tell
            // them apart only by which method they call.
            return CreateGeneric < ILevelMapSlotoCityView, LevelMapSlotoCityGateView >("level_map_tutorial", token);
        }

        public Task<ILevelMapSlotoCityView> CreateSlotoCityBack(CancellationToken token)
        {
            return CreateGeneric < ILevelMapSlotoCityView, LevelMapSlotoCityBackView >("level_map_tutorial", token);
        }

        /// <summary>
        /// Unlike the other methods, this one takes no token, returns at once and makes a new node
        /// on every call.
        /// </summary>
        public ILevelMapScrollContainer CreateContainer()
        {
            return new LevelMapContainerNode(_game);
        }
    }
}
