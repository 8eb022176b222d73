/*
 * Turns a SocialLiftBigMegaWinOccurredDto into a SocialLiftBigMegaWinOccurredModel after checking,
 * in order, that the dto exists, that userId and type are non-empty, and that type is one of
 * BigWinTypes.AllTypes. The first check that fails logs an error under LogCategory.Feature and
 * returns SocialLiftBigMegaWinOccurredModel.Empty, so a caller never gets null here and must
 * compare with Empty to tell a rejected dto from a valid one.
 */
using System.Linq;
using SF.Common.Logging;
using BRITEVEX.SocialLift.Api.Dtos.Compatible;
using BRITEVEX.SocialLift.Character.Model;
using XLog;
using LogManager = XLog.LogManager;
using Linq.Extras;

namespace BRITEVEX.SocialLift.Api.Models.BigMegaWin
{
    public class SocialLiftBigMegaWinOccurredModelBuilder
    {
        /// <summary>
        /// Expression-bodied, so the logger is fetched from LogManager.Default on every access
        /// rather than stored once.
        /// </summary>
        private Logger Log => LogManager.Default.GetLogger(nameof(SocialLiftBigMegaWinOccurredModelBuilder));

        public SocialLiftBigMegaWinOccurredModel Build(SocialLiftBigMegaWinOccurredDto dto)
        {
            if (dto == null)
            {
                Log.Error(LogCategory.Feature, "Dto is null.");

                return SocialLiftBigMegaWinOccurredModel.Empty;
            }

            if (dto.userId.IsNullOrEmpty())
            {
                Log.Error(LogCategory.Feature, "UserId is null or empty.");

                return SocialLiftBigMegaWinOccurredModel.Empty;
            }

            if (dto.type.IsNullOrEmpty())
            {
                Log.Error(LogCategory.Feature, "type is null or empty.");

                return SocialLiftBigMegaWinOccurredModel.Empty;
            }

            // Reached only after the empty check, so a null type never gets to Contains; a type
            // outside AllTypes is logged with its value and rejected.
            if (!BigWinTypes.AllTypes.Contains(dto.type))
            {
                Log.Error(LogCategory.Feature, $"type:{dto.type} is not correct.");

                return SocialLiftBigMegaWinOccurredModel.Empty;
            }

            return new SocialLiftBigMegaWinOccurredModel(dto.userId, dto.type);
        }
    }
}
