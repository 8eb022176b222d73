/*
 * Holds one collecting result and serves as both model and view DTO, so the data builder returns
 * it for both by a cast. It carries the current and previous values of progress state 0 and the
 * fly icon infos to animate, all set once in the constructor.
 */
using System.Collections.Generic;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;

namespace BRITEVEX.Machines.Games.Game488.Slot.WildCollectingFeature
{
    internal class ChasingFirefliesWildCollectingModelDto : IFeatureModelDto, IFeatureViewDto
    {
        public readonly int CurrentProgressValue;
        public readonly int PreviousProgressSize;
        public readonly IReadOnlyList<ReelLinePositionIconInfo> FlyIconInfos;

        public ChasingFirefliesWildCollectingModelDto(int currentProgressValue, int previousProgressSize, IReadOnlyList<ReelLinePositionIconInfo> flyIconInfos)
        {
            CurrentProgressValue = currentProgressValue;
            PreviousProgressSize = previousProgressSize;
            FlyIconInfos = flyIconInfos;
        }
    }
}
