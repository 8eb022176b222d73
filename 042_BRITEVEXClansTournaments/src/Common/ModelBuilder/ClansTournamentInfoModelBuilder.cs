/*
 * Turns server tournament DTOs into ClansTournamentInfoModel instances and drops anything that
 * fails validation. BuildModels checks each DTO's ids and turns its relative end time into an
 * absolute timestamp using the injected clock. It then builds participants and rewards through
 * private helpers. A tournament is kept only if at least one valid participant remains, and only
 * then is the win model builder asked for its pending reward. Invalid entries are logged and
 * skipped instead of throwing, so one bad record does not discard the rest of the response.
 */
using SF.Common.Time;
using System.Collections.Generic;
using System.Linq;
using Monosyne.Ext;
using BRITEVEX.ClansTournaments.ClansTournamentsWinPopup.Model;
using BRITEVEX.ClansTournaments.Common.Dto;
using BRITEVEX.ClansTournaments.Common.Model;
using XLog;

namespace BRITEVEX.ClansTournaments.Common.ModelBuilder
{
    public class ClansTournamentInfoModelBuilder : IClansTournamentInfoModelBuilder
    {
        private readonly IClansTournamentsWinModelBuilder _winModelBuilder;
        private readonly IDateTimeService _dateTimeService;

        public ClansTournamentInfoModelBuilder(IClansTournamentsWinModelBuilder winModelBuilder, IDateTimeService dateTimeService)
        {
            _winModelBuilder = winModelBuilder;
            _dateTimeService = dateTimeService;
        }

        private static readonly Logger Log = LogManager.Default.GetLogger("ClansTournamentInfoModelBuilder");

        /// <summary>
        /// Null input yields an empty array after logging. Otherwise the result keeps input order
        /// but may be shorter than the input, because invalid tournaments are filtered out.
        /// </summary>
        public ClansTournamentInfoModel[] BuildModels(ClansTournamentInfoDto[] infoDtos)
        {
            if (infoDtos == null)
            {
                Log.Error($"Can not build {nameof(ClansTournamentInfoModel)}s because {nameof(infoDtos)} == null");
                return Core.Utils.Array<ClansTournamentInfoModel>.Empty;
            }

            var resultList = new List<ClansTournamentInfoModel>(infoDtos.Length);
            foreach (ClansTournamentInfoDto dto in infoDtos)
            {
                if (IsDtoValid(dto))
                {
                    // The server sends a remaining duration, so the expiry is fixed at build time.
                    // With now at 1,000,000 ms and 60,000 ms remaining, the expiry becomes
                    // 1,060,000. The base class later compares this value against DateTime.UtcNow
                    // directly.
                    long expirationTimestampMs = _dateTimeService.UtcNow().ToUnixTimeTotalMilliseconds() + dto.tournamentEndsInMillis;
                    ClansTournamentParticipantsModel[] participantsModels = BuildParticipantsModels(dto.participants);
                    ClansTournamentRewardModel[] rewardModels = BuildRewardsModels(dto.rewards);
                    
                    // A tournament with no valid participants is dropped entirely, but one with an
                    // empty rewards array is still kept.
                    if (!participantsModels.IsNullOrEmpty())
                    {
                        // Whatever the win builder returns, including null, becomes the pending
                        // reward that HasRewardToCollect tests.
                        ClansTournamentsWinModel availableReward = _winModelBuilder.BuildModel(dto.availableReward, dto.tournamentId, dto.clansGroupId);
                        var tournamentsInfoModel = new ClansTournamentInfoModel(dto.tournamentId, dto.assetId, 
                            expirationTimestampMs, dto.clansGroupId, participantsModels, rewardModels, availableReward);
                        resultList.Add(tournamentsInfoModel);
                    }
                }
            }

            return resultList.ToArray();
        }

        /// <summary>
        /// Null rewards give an empty array after logging. Each reward ranked 0 or below is
        /// skipped, and the rest keep input order without sorting, unlike participants.
        /// </summary>
        private ClansTournamentRewardModel[] BuildRewardsModels(ClansTournamentRewardDto[] dtoRewards)
        {
            if (dtoRewards == null)
            {
                Log.Error("dto.rewards == null");
                return System.Array.Empty<ClansTournamentRewardModel>();
            }
            
            var resultList = new List<ClansTournamentRewardModel>(dtoRewards.Length);
            foreach (ClansTournamentRewardDto dtoReward in dtoRewards)
            {
                // For example, ranks [1, 0, 2] yield two models, with ranks 1 and 2.
                if (dtoReward.rank <= 0)
                {
                    Log.Error("Reward rank can not be <= 0. Skipping");
                    continue;
                }
                
                resultList.Add(new ClansTournamentRewardModel(dtoReward.rank, dtoReward.bundleId, dtoReward.coinsAmount, dtoReward.assetId));
            }

            return resultList.ToArray();
        }

        /// <summary>
        /// Returns the valid participants sorted by ascending rank. It returns an empty array when
        /// the input is null or when no entry passes validation.
        /// </summary>
        private ClansTournamentParticipantsModel[] BuildParticipantsModels(ClansTournamentParticipantsDto[] tournamentParticipantsDtos)
        {
            if (tournamentParticipantsDtos == null)
            {
                Log.Error($"Can not build {nameof(ClansTournamentParticipantsModel)} because {nameof(tournamentParticipantsDtos)} == null");
                return Core.Utils.Array<ClansTournamentParticipantsModel>.Empty;
            }
            
            var resultList = new List<ClansTournamentParticipantsModel>(tournamentParticipantsDtos.Length);
            foreach (ClansTournamentParticipantsDto dto in tournamentParticipantsDtos)
            {
                if (!IsParticipantsDtoValid(dto))
                {
                    Log.Error("Skipping one participant dto. It is invalid");
                    continue;
                }
                var participantsModel = new ClansTournamentParticipantsModel(dto.clanId, dto.rank, dto.progress);
                resultList.Add(participantsModel);
            }

            // The list itself is never null here. This catches the case where every entry was
            // invalid, which makes BuildModels discard the tournament.
            if (resultList.IsNullOrEmpty())
            {
                Log.Error("participantsModel.IsNullOrEmpty.Tournament is invalid");
                return Core.Utils.Array<ClansTournamentParticipantsModel>.Empty;
            }

            // OrderBy is stable, so clans that share a rank keep their input order. For example,
            // ranks [3, 1, 2] come out as [1, 2, 3].
            return resultList.OrderBy(participants => participants.Rank).ToArray();
        }
        
        /// <summary>
        /// Requires a non-null DTO with non-empty tournament, asset and clan group ids. They are
        /// checked in that order, and only the first failure is logged.
        /// </summary>
        private bool IsDtoValid(ClansTournamentInfoDto dto)
        {
            if (dto == null)
            {
                Log.Error($"{nameof(ClansTournamentInfoDto)} == null");
                return false;
            }

            if (string.IsNullOrEmpty(dto.tournamentId))
            {
                Log.Error($"{nameof(ClansTournamentInfoDto)}.{nameof(dto.tournamentId)} IsNullOrEmpty");
                return false;
            }
            
            if (string.IsNullOrEmpty(dto.assetId))
            {
                Log.Error($"{nameof(ClansTournamentInfoDto)}.{nameof(dto.assetId)} IsNullOrEmpty");
                return false;
            }

            if (string.IsNullOrEmpty(dto.clansGroupId))
            {
                Log.Error($"{nameof(ClansTournamentInfoDto)}.{nameof(dto.clansGroupId)} IsNullOrEmpty");
                return false;
            }

            return true;
        }
        
        /// <summary>
        /// A participant needs a non-null DTO, a non-empty clan id and a rank of at least 1.
        /// Progress is not checked.
        /// </summary>
        private bool IsParticipantsDtoValid(ClansTournamentParticipantsDto dto)
        {
            if (dto == null)
            {
                Log.Error($"{nameof(ClansTournamentParticipantsDto)} == null");
                return false;
            }

            if (string.IsNullOrEmpty(dto.clanId))
            {
                Log.Error($"{nameof(ClansTournamentParticipantsDto)}.{nameof(dto.clanId)} IsNullOrEmpty");
                return false;
            }

            if (dto.rank <= 0)
            {
                Log.Error($"{nameof(ClansTournamentParticipantsDto)}.{nameof(dto.rank)} <= 0");
                return false;
            }

            return true;
        }
    }
}
