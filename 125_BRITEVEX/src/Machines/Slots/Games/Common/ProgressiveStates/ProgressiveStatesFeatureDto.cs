/*
 * Holds the changed progressive states of one spin; the given array reference is stored as is.
 */
namespace BRITEVEX.Machines.Slots.Games.Common.ProgressiveStates
{
    public class ProgressiveStatesFeatureDto
    {
        public readonly ProgressiveStateFeatureInfo[] ProgressiveStateFeatureInfos;

        public ProgressiveStatesFeatureDto(ProgressiveStateFeatureInfo[] progressiveStateFeatureInfos)
        {
            ProgressiveStateFeatureInfos = progressiveStateFeatureInfos;
        }
    }
}
