/*
 * Creates the level map popup and its children asynchronously, each call taking a
 * CancellationToken: milestone and simple level items, the avatar, the tutorial, the finish map,
 * and SlotoCity gate and back views.
 */
using System.Threading;
using System.Threading.Tasks;
using ContentSystem.Scenes;
using BRITEVEX.LevelMap.MapPopup.ScenesFactory;

namespace BRITEVEX.LevelMap.MapPopup.Contract
{
    public interface ILevelMapPopupScenesFactory
    {
        Task<ILevelMapPopup> CreatePopup(CancellationToken token);
        Task<ILevelMapMilestoneItemView> CreateMilestone(CancellationToken token);
        Task<ILevelMapLevelItemView> CreateSimpleLevel(CancellationToken token);
        Task<ILevelMapAvatarView> CreateUserItem(CancellationToken token);
        Task<ILevelMapOnBoardingView> CreateTutorial(CancellationToken token);
        Task<ILevelMapFinishView> CreateFinishMap(CancellationToken token);
        Task<ILevelMapSlotoCityView> CreateSlotoCityGate(CancellationToken token);
        Task<ILevelMapSlotoCityView> CreateSlotoCityBack(CancellationToken token);
        /// <summary>
        /// Unlike every other member, container creation is synchronous and takes no token.
        /// </summary>
        ILevelMapScrollContainer CreateContainer();
    }
}
