/*
 * Builds the wall model for a challenge event message. It loads the challenge assets by the
 * payload's asset id and the message's wall assets in parallel, then turns the server end and
 * expiration timestamps into client-clock timestamps. An invalid payload, an Empty challenge
 * assets model or Empty message assets all yield WallMessageModel.Empty. The bonus provider calls
 * this class and wraps its result, so changes here also change bonus messages.
 */
using BRITEVEX.ClansChallenges.API.Public;
using BRITEVEX.ClansChallenges.API.Public.Model;
using BRITEVEX.Wall.API.Models;
using BRITEVEX.Wall.Model;
using BRITEVEX.Wall.Model.Challenge;
using BRITEVEX.Wall.Model.Dto;
using BRITEVEX.Wall.Provider;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using XLog;
using Monosyne.Ext;

namespace BRITEVEX.Wall.Challenge.Model
{
    public class WallChallengeModelProvider : IWallMessageModelProvider
    {
        /// <summary>
        /// Null when no injected provider supports the arena feature; Provide checks it before
        /// anything else.
        /// </summary>
        private readonly IClanChallengesAssetsProvider _challengesAssetsProvider;
        private readonly IWallMessageAssetsProvider _assetsProvider;

        public WallChallengeModelProvider(IEnumerable<IClanChallengesAssetsProvider> assetsProviders, 
            IWallMessageAssetsProvider assetsProvider)
        {
            _assetsProvider = assetsProvider;
            // The first provider that supports the clan arena's challenges is used; if none does, every
            // Provide call returns Empty.
            _challengesAssetsProvider = assetsProviders.FirstOrDefault(provider => 
                provider.CanProvide(ClanChallengesFeatureType.Arena));
        }

        public string MessageType
        {
            get { return "ChallengesEvent";
            }
        }

        /// <summary>
        /// serverTimestampMs is subtracted from the payload times, so it must use the same clock
        /// and millisecond unit as endTs and expirationTs.
        /// </summary>
        public async Task<IWallMessageModel> Provide(Dictionary<string, WallUserModel> usersInfo, GettingWallMessageDto messageDto,
            long serverTimestampMs)
        {
            if (_challengesAssetsProvider == null)
            {
                Log.Error($"No assets provider for feature:{ClanChallengesFeatureType.Arena}");
                return WallMessageModel.Empty;
            }

            if (!IsDtoValid(messageDto))
                return WallMessageModel.Empty;

            // assetId is nullable, and IsDtoValid has rejected null, so ToString yields the id's
            // value as text.
            Task<ChallengeAssetsModel> challengeAssetsModelTask =
                _challengesAssetsProvider.Provide(messageDto.payload.assetId.ToString());

            Task<WallMessageAssetsModel> messageAssetsModelTask =
                _assetsProvider.PrepareAssets(messageDto, WallAssetsConst.WallChallengeAssets, true);
            // Both loads run concurrently; an exception from either one comes out of this await
            // before any result is checked.
            await Task.WhenAll(challengeAssetsModelTask, messageAssetsModelTask);

            if (challengeAssetsModelTask.Result == ChallengeAssetsModel.Empty)
            {
                Log.Error("Failed to provide Model. ChallengeAssetsModel is Empty");
                return WallMessageModel.Empty;
            }

            if (messageAssetsModelTask.Result == WallMessageAssetsModel.Empty)
                return WallMessageModel.Empty;

            // Each server timestamp becomes a remaining duration that is added to the client's
            // clock, so a skew between the two clocks does not shift the countdown. Example: endTs
            // 1,000,000 with server time 400,000 leaves 600,000 ms; with client time 5,000,000 the
            // end becomes 5,600,000.
            long currentClientTime = DateTime.UtcNow.ToUnixTimeTotalMilliseconds();
            
            // A challenge that is already past its end gives a negative duration, which puts the
            // end timestamp before the client's current time.
            long challengeTimeTillEndMs = (long)messageDto.payload.endTs - serverTimestampMs;
            long challengeEndTimestampMs = currentClientTime + challengeTimeTillEndMs;
            
            // Same conversion for expiration: expirationTs 1,300,000 with server time 400,000 and
            // client time 5,000,000 gives 5,900,000.
            long challengeExpireTimeTillEndMs = (long)messageDto.payload.expirationTs - serverTimestampMs;
            long challengeExpireTimestampMs = currentClientTime + challengeExpireTimeTillEndMs;
            
            // The user slot always gets WallUserModel.Empty; the sender id, timestamp and channel
            // come straight from the dto.
            return new WallChallengeMessageModel(
                messageDto.channel,
                messageDto.timestampMs,
                messageDto.messageId,
                WallUserModel.Empty,
                messageDto.payload.challengeId,
                challengeEndTimestampMs,
                challengeExpireTimestampMs,
                challengeAssetsModelTask.Result,
                messageAssetsModelTask.Result
            );
        }

        /// <summary>
        /// Requires every value that Provide reads, including both timestamps, so the nullable
        /// casts in Provide never meet null.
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

            if (string.IsNullOrEmpty(messageDto.payload.challengeId))
            {
                Log.Error($"Failed to build Model. GettingWallMessageDto payload.challengeId IsNullOrEmpty.");
                return false;
            }

            if (messageDto.payload.assetId == null)
            {
                Log.Error($"Failed to build Model. GettingWallMessageDto payload.assetId is missed.");
                return false;
            }

            if (messageDto.payload.endTs == null)
            {
                Log.Error($"Failed to build Model. GettingWallMessageDto payload.challengeEndTs is missed.");
                return false;
            }

            if (messageDto.payload.expirationTs == null)
            {
                Log.Error($"Failed to build Model. GettingWallMessageDto payload.expirationTs is missed.");
                return false;
            }
            
            return true;
        }


        
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(WallChallengeModelProvider));
    }
}
