/*
 * Creates wheel actions by object id: start, stop on a sector index, or init at a start sector.
 */
using Monosyne.Actions.Interval;

namespace BRITEVEX.AnimationBuilder.Contracts.ActionFactories
{
    public interface IWheelActionFactory
    {
        AbstractIntervalAction Start(string objectId);
        AbstractIntervalAction Stop(string objectId, int sectorIndex);
        AbstractIntervalAction Init(string objectId, int startSectorIndex);
    }
}
