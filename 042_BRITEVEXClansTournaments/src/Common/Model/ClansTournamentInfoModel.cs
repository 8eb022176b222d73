/*
 * Holds one tournament's full details as built from server data: the clan group, the participant
 * standings, the reward tiers and an optional reward waiting to be collected. Identity and timing
 * come from the base class. The pending reward is kept private and is exposed only through a
 * presence check and a try-get accessor.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using BRITEVEX.ClansTournaments.ClansTournamentsWinPopup.Model;

namespace BRITEVEX.ClansTournaments.Common.Model
{
    public class ClansTournamentInfoModel : ClansTournamentsInfoModelBase
    {
        public string ClansGroupId { get; }

        public ClansTournamentParticipantsModel[] TournamentParticipantsModels { get; }

        public ClansTournamentRewardModel[] RewardModels { get; }

        [SuppressMessage("ReSharper", "UnusedParameter.Local", Justification = "Maybe use TournamentId in the future")]
        public ClansTournamentInfoModel(
            string tournamentId,
            string assetId,
            long expirationTimestampMs,
            string clansGroupId,
            ClansTournamentParticipantsModel[] tournamentParticipantsModels,
            ClansTournamentRewardModel[] rewardModels,
            ClansTournamentsWinModel availableReward)
            : base(tournamentId, assetId, expirationTimestampMs)
        {
            ClansGroupId = clansGroupId;
            TournamentParticipantsModels = tournamentParticipantsModels;
            RewardModels = rewardModels;
            _availableReward = availableReward;
        }
        
        private readonly ClansTournamentsWinModel _availableReward;
        
        /// <summary>
        /// A null pending reward means there is nothing to collect, and any non-null win model
        /// counts as collectable.
        /// </summary>
        public bool HasRewardToCollect => _availableReward != null;

        /// <summary>
        /// The out value is always assigned, so on false the caller receives null rather than an
        /// unset variable.
        /// </summary>
        public bool TryGetRewardForCollect(out ClansTournamentsWinModel winModel)
        {
            winModel = _availableReward;
            return HasRewardToCollect;
        }

        /// <summary>
        /// Placeholder with empty strings, zero expiry, empty arrays and no pending reward, so both
        /// HasRewardToCollect and IsActiveTimer read false for it.
        /// </summary>
        public static ClansTournamentInfoModel Empty = new ClansTournamentInfoModel(String.Empty, String.Empty, 0, 
            string.Empty, Array.Empty<ClansTournamentParticipantsModel>(), Array.Empty<ClansTournamentRewardModel>(), null);
    }
}
