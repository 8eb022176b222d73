/*
 * Mutable competition state for one game field: its points, its prize before and after, its
 * scoring steps, its flags and its multiplier.
 */
using System.Collections.Generic;

namespace BRITEVEX.Machines.Slots.Games.Common.Features.FsCompetition
{
    public class FsCompetitionGameFieldStatus
    {
        public int GameFieldId;
        public int Points;
        public double OldPrize;
        public double Prize;
        public List<CompetitionStep> Steps;
        public bool Active;
        public bool Chosen;
        public int Multiplier;
    }
}
