/*
 * Immutable record of one clan's standing in a tournament: its clan id, its rank and its
 * accumulated progress value.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace BRITEVEX.ClansTournaments.Common.Model
{
    public class ClansTournamentParticipantsModel
    {
        public string ClanId { get; }
        
        public int Rank { get; }
        
        public long Progress { get; }

        [SuppressMessage("ReSharper", "UnusedParameter.Local", Justification = "Maybe use TournamentId in the future")]
        public ClansTournamentParticipantsModel(string clanId, int rank, long progress)
        {
            ClanId = clanId;
            Rank = rank;
            Progress = progress;
        }

        /// <summary>
        /// Shared placeholder with an empty id and rank 0. The model builder drops participants
        /// ranked 0 or below, so this rank does not match any built entry.
        /// </summary>
        public static ClansTournamentParticipantsModel Empty = new ClansTournamentParticipantsModel(String.Empty, 0, 0);
    }
}
