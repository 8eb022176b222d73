/*
 * Maps a TrophiesStateDto into a TrophiesStateModel. Each trophy entry is converted through
 * BuildTrophies, and the status and per-trophy state and type fields go through their parse or
 * convert helpers.
 */
using System.Linq;
using BRITEVEX.Trophies.Common.Model;
using BRITEVEX.Trophies.Services.Dto;

namespace BRITEVEX.Trophies.Common.Builder
{
    public class TrophiesStateModelBuilder : ITrophiesStateModelBuilder
    {
        public TrophiesStateModel Build(TrophiesStateDto dto)
        {
            // A null DTO yields the shared Empty model instead of a new instance.
            if (dto == null)
                return TrophiesStateModel.Empty;

            // The trophy list keeps the DTO order, because Select followed by ToList preserves
            // sequence.
            var model = new TrophiesStateModel
            {
                TrophiesInfos = dto.trophies
                    .Select(BuildTrophies)
                    .ToList(),
                Group = dto.group,
                Status = TrophiesStatusUtils.Parse(dto.status),
                Earned = dto.earned,
                Total = dto.total
            };

            return model;
        }

        /// <summary>
        /// Copies one trophy entry field by field; only state and type are converted, and every
        /// other value passes through unchanged.
        /// </summary>
        private static TrophiesModel BuildTrophies(TrophiesDto dto)
        {
            return new TrophiesModel
            {
                Index = dto.index,
                State = TrophiesStateEnum.Convert(dto.state),
                Type = Api.Model.TrophiesTypeEnum.Convert(dto.type),
                Progress = dto.progress,
                EarnedTimes = dto.earnedTimes,
                EarnedTs = dto.earnedTs,
                BundleId = dto.bundleId
            };
        }
    }
}
