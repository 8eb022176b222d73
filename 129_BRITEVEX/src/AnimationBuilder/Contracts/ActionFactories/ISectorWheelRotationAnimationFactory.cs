/*
 * Builds a SectorWheelRotationAnimation over a resource provider, starting from sector index zero
 * unless another start index is passed.
 */
using BRITEVEX.AnimationActions.SectorWheelRotationAnimation;
using BRITEVEX.AnimationBuilder.Contracts.ResourceProvider;

namespace BRITEVEX.AnimationBuilder.Contracts.ActionFactories
{
    public interface ISectorWheelRotationAnimationFactory
    {
        SectorWheelRotationAnimation Create(IResourceProvider provider, int startSectorIndex = 0);
    }
}
