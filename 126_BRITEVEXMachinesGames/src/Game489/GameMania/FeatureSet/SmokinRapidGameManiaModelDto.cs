/*
 * Immutable state of the game mania for one spin, used as both model and view DTO.
 * FsProgressionCount selects the meter step to show. The action source compares the two flags to
 * tell whether the promotion has just opened or just closed.
 */
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto;

namespace BRITEVEX.Machines.Games.Game489.GameMania.FeatureSet
{
    public class SmokinRapidGameManiaModelDto : IFeatureModelDto, IFeatureViewDto
    {
        public readonly int FsProgressionCount;
        public readonly bool CurrentRespHasProgressiveFeature;
        public readonly bool PreviousRespHasProgressiveFeature;

        public SmokinRapidGameManiaModelDto(int fsProgressionCount, bool currentRespHasProgressiveFeature, bool previousRespHasProgressiveFeature)
        {
            FsProgressionCount = fsProgressionCount;
            CurrentRespHasProgressiveFeature = currentRespHasProgressiveFeature;
            PreviousRespHasProgressiveFeature = previousRespHasProgressiveFeature;
        }
    }
}
