/*
 * Builds wall messages of type "TournamentsEvent" from message DTOs. Provide validates the DTO,
 * loads the message's text assets and the tournament icon URL in parallel, and returns
 * WallMessageModel.Empty if validation or loading fails. The server's end and expiration
 * timestamps are moved onto the local clock by adding their distance from the server timestamp to
 * the local UTC now, so countdowns follow the server even when the device clock differs.
 */
using SF.Common.Time;
using System.Collections.Generic;
using System.Threading.Tasks;
using Monosyne.Ext;
using BRITEVEX.DynamicAssets.API;
using XLog;
using BRITEVEX.Wall.API.Models;
using BRITEVEX.Wall.Model;
using BRITEVEX.Wall.Model.Dto;
using BRITEVEX.Wall.Model.Tournament.Model;
using BRITEVEX.Wall.Tournament.Constant;

namespace BRITEVEX.Wall.Tournament.Provider
{
    public class WallTournamentModelProvider : IWallMessageModelProvider
    {
        private readonly IDynamicAssetsService _dynamicAssetsService;
        private readonly IDateTimeService _dateTimeService;

        public WallTournamentModelProvider(IDynamicAssetsService dynamicAssetsService, IDateTimeService dateTimeService)
        {
            _dynamicAssetsService = dynamicAssetsService;
            _dateTimeService = dateTimeService;
        }

        public string MessageType => "TournamentsEvent";

        public async Task<IWallMessageModel> Provide(Dictionary<string, WallUserModel> usersInfo, GettingWallMessageDto messageDto, long serverTimestampMs)
        {
            if (!IsDtoValid(messageDto))
            {
                return WallMessageModel.Empty;
            }

            WallMessageAssetsModel assets = await PrepareAssets(messageDto);
            if (assets == WallMessageAssetsModel.Empty)
            {
                return WallMessageModel.Empty;
            }

            // All of these values are milliseconds. For example, with endTs 1,000,000 and a server
            // time of 940,000, 60,000 ms are left; with a local now of 2,000,000, the model's end
            // time is 2,060,000.
            var nowLocalTimeMs = _dateTimeService.UtcNow().ToUnixTimeTotalMilliseconds();

            // Value is read without a check because IsDtoValid has already rejected DTOs whose
            // endTs or expirationTs is missing.
            var tournamentDurationSecondsLeft = messageDto.payload.endTs.Value - serverTimestampMs;
            var tournamentDurationEndingMs = nowLocalTimeMs + tournamentDurationSecondsLeft;

            var tournamentExpirationSecondsLeft = messageDto.payload.expirationTs.Value - serverTimestampMs;
            var tournamentExpirationEndingSec = nowLocalTimeMs + tournamentExpirationSecondsLeft;

            return new WallTournamentMessageModel(channel: messageDto.channel,
                timestampMs: messageDto.timestampMs,
                messageId: messageDto.messageId,
                userModel: WallUserModel.Empty,
                tournamentId: messageDto.payload.tournamentId,
                tournamentEndTimestampMs: tournamentDurationEndingMs,
                tournamentExpireTimestampMs: tournamentExpirationEndingSec,
                messageAssetsModel: assets);
        }

        /// <summary>
        /// Checks run in order and stop at the first failure, logging which field was missing;
        /// tournamentId must be non-empty, while the numeric fields only need a value.
        /// </summary>
        private bool IsDtoValid(GettingWallMessageDto messageDto)
        {
            if (messageDto == null)
            {
                Log.Error("Failed to build Model. messageDto is null");
                return false;
            }

            if (messageDto.payload == null)
            {
                Log.Error("Failed to build Model. messageDto.payload is null");
                return false;
            }

            if (string.IsNullOrEmpty(messageDto.payload.tournamentId))
            {
                Log.Error("Failed to build Model. GettingWallMessageDto payload.tournamentId IsNullOrEmpty.");
                return false;
            }

            if (!messageDto.payload.assetId.HasValue)
            {
                Log.Error("Failed to build Model. GettingWallMessageDto payload.assetId is missed.");
                return false;
            }

            if (!messageDto.payload.endTs.HasValue)
            {
                Log.Error("Failed to build Model. GettingWallMessageDto payload.endTs is missed.");
                return false;
            }

            if (!messageDto.payload.expirationTs.HasValue)
            {
                Log.Error("Failed to build Model. GettingWallMessageDto payload.expirationTs is missed.");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Makes two lookups: the common text set for the message's own assetId under the
        /// tournament asset group, and the icon URL for the payload's assetId.
        /// </summary>
        private async Task<WallMessageAssetsModel> PrepareAssets(GettingWallMessageDto messageDto)
        {
            Task<Dictionary<string, string>> commonTextAssets =
                _dynamicAssetsService.GetTextAssetsWithCache(messageDto.assetId, WallAssetsConst.WallTournamentAssets);

            Task<string> tournamentTextAsset =
                _dynamicAssetsService.GetTextAssetWithCache(messageDto.payload.assetId.ToString(),
                    WallTournamentsAssetsConst.ClanTournamentIconImageUrl);

            // Both lookups start before this await, so they run concurrently, and the Result reads
            // below do not block. A faulted task makes this await throw out of Provide.
            await Task.WhenAll(commonTextAssets, tournamentTextAsset);

            Dictionary<string, string> commonAssets = commonTextAssets.Result;
            string clanTournamentLinkToIconUrl = tournamentTextAsset.Result;

            // Either an empty text set or an empty icon URL makes the whole message unusable.
            if (commonAssets.IsNullOrEmpty())
            {
                Log.Error("Failed to provide WallMessageAssetsModel, commonAssets for " + messageDto.assetId + " IsNullOrEmpty");
                return WallMessageAssetsModel.Empty;
            }

            if (string.IsNullOrEmpty(clanTournamentLinkToIconUrl))
            {
                Log.Error($"Failed to provide WallMessageAssetsModel, tournamentAsset for {messageDto.payload.assetId} IsNullOrEmpty");
                return WallMessageAssetsModel.Empty;
            }

            // Puts the URL into the text set under the key the presenter reads it by;
            // Dictionary.Add throws if the set already holds that key.
            commonAssets.Add(WallTournamentsAssetsConst.ClanTournamentIconImageUrl, clanTournamentLinkToIconUrl);

            return new WallMessageAssetsModel(commonAssets);
        }

        private static readonly XLog.Logger Log = LogManager.Default.GetLogger(nameof(WallTournamentModelProvider));
    }
}
