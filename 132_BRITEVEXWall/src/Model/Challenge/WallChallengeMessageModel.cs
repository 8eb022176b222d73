/*
 * Holds a wall message that refers to a challenge, with the challenge id, assets and two
 * timestamps. Each time State is read, it derives the challenge state by comparing those
 * timestamps with the current UTC time in milliseconds.
 */
using System;
using Monosyne.Ext;
using BRITEVEX.ClansChallenges.API.Public.Model;
using BRITEVEX.Wall.API.Models;
using BRITEVEX.Wall.Model.Challenge;

namespace BRITEVEX.Wall.Model.Challenge
{
    public class WallChallengeMessageModel : WallMessageModel
    {        
        /// <summary>
        /// These are public fields, so unlike the get-only id and timestamps they can be reassigned
        /// after construction.
        /// </summary>
        public ChallengeAssetsModel ChallengeAssetsModel;
        public WallMessageAssetsModel MessageAssetsModel;
        public string ChallengeId { get; }
        public long ChallengeEndTimestampMs { get; }
        public long ChallengeExpireTimestampMs { get; }

        public WallChallengeMessageModel(string channelName, long timestampMs, string messageId,
            WallUserModel userModel, string challengeId, long challengeEndTimestampMs, long challengeExpireTimestampMs,
            ChallengeAssetsModel challengeAssetsModel, WallMessageAssetsModel messageAssetsModel) : base(channelName,
            timestampMs, messageId, userModel)
        {
            ChallengeId = challengeId;
            ChallengeEndTimestampMs = challengeEndTimestampMs;
            ChallengeExpireTimestampMs = challengeExpireTimestampMs;
            ChallengeAssetsModel = challengeAssetsModel;
            MessageAssetsModel = messageAssetsModel;
        }

        public virtual WallInteractiveItemState State
        {
            get
            {
                var now = DateTime.UtcNow.ToUnixTimeTotalMilliseconds();
                // Expiry is checked first, so Expired wins over Ended, and reaching a timestamp
                // exactly counts as passed. With end 1000 and expire 2000, now 500 gives Active,
                // 1500 gives Ended and 2500 gives Expired.
                if (ChallengeExpireTimestampMs <= now)
                    return WallInteractiveItemState.Expired;
                if (ChallengeEndTimestampMs <= now)
                    return WallInteractiveItemState.Ended;
                return WallInteractiveItemState.Active;
            }
        }

        /// <summary>
        /// Both timestamps are zero, so State reads Expired for this instance.
        /// </summary>
        public static readonly WallChallengeMessageModel Empty = new WallChallengeMessageModel(String.Empty, 0, String.Empty, WallUserModel.Empty, string.Empty, 0, 0, 
            ChallengeAssetsModel.Empty, WallMessageAssetsModel.Empty);
    }
}
