/*
 * Holds per-jackpot statuses keyed by jackpot id, and serves as both the model and the view DTO,
 * so no conversion between the two is needed.
 */
using System;
using System.Collections.Generic;

using BRITEVEX.Machines.Slots.Games.Common.Features.Dto;

namespace BRITEVEX.Machines.Slots.Games.Common.Features.JackpotIndication.Obsoleted
{
    [Obsolete("use JackpotIndicationModelDto instead")]
    public class JackpotIndicationModelDtoOld : IFeatureModelDto, IFeatureViewDto
    {
        public readonly IReadOnlyDictionary<int, JackpotStatus> Jackpots;

        public JackpotIndicationModelDtoOld(IReadOnlyDictionary<int, JackpotStatus> jackpotsStatuses)
        {
            Jackpots = jackpotsStatuses;
        }
    }
}
