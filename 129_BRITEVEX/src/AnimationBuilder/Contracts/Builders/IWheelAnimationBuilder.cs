/*
 * Fluent wheel steps by object id: start, stop on a sector index, or init.
 */
namespace BRITEVEX.AnimationBuilder.Contracts.Builders
{
    public interface IWheelAnimationBuilder
    {
        IAnimationBuilder Start(string objectId);
        IAnimationBuilder Stop(string objectId, int sectorIndex);

        IAnimationBuilder Init(string objectId, int startSectorIndex);
    }
}
