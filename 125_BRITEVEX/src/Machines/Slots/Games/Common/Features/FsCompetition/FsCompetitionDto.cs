/*
 * Carries the free-spins competition state as read-only data: one status per game field, plus
 * flags for all fields having been active, for the last free-spins round and for alternate mode.
 * It implements both the model and the view DTO interfaces, so one object serves both roles.
 */
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto;
using System.Collections.Generic;

namespace BRITEVEX.Machines.Slots.Games.Common.Features.FsCompetition
{
    public class FsCompetitionDto : IFeatureModelDto, IFeatureViewDto
    {
        public readonly IReadOnlyList<FsCompetitionGameFieldStatus> GameFieldsStatuses;
        public readonly bool AllGameFieldsWasActive;
        public readonly bool FreeSpinsLastRound;
        public readonly bool IsAlternateMode;

        public FsCompetitionDto(IReadOnlyList<FsCompetitionGameFieldStatus> gameFieldsStatuses, bool allGameFieldsWasActive, bool freeSpinsLastRound, bool isAlternateMode)
        {
            GameFieldsStatuses = gameFieldsStatuses;
            AllGameFieldsWasActive = allGameFieldsWasActive;
            FreeSpinsLastRound = freeSpinsLastRound;
            IsAlternateMode = isAlternateMode;
        }
    }
}
