// A clan tournament post: the tournament's id, when it ends and when the post expires (client clock, ms), its texts.
using System;
using Monosyne.Ext;
using BRITEVEX.Wall.API.Models;

namespace BRITEVEX.Wall.Model.Tournament.Model
{
    public class WallTournamentMessageModel : WallMessageModel
    {
        public new static readonly WallTournamentMessageModel Empty = new WallTournamentMessageModel(string.Empty, 0, string.Empty,
            WallUserModel.Empty, string.Empty, 0, 0, WallMessageAssetsModel.Empty);

        public WallTournamentMessageModel(string channel, long timestampMs, string messageId, WallUserModel userModel,
            string tournamentId, long tournamentEndTimestampMs, long tournamentExpireTimestampMs,
            WallMessageAssetsModel messageAssetsModel) : base(channel, timestampMs, messageId, userModel)
        {
            TournamentId = tournamentId;
            TournamentEndTimestampMs = tournamentEndTimestampMs;
            TournamentExpireTimestampMs = tournamentExpireTimestampMs;
            MessageAssetsModel = messageAssetsModel;
        }

        public string TournamentId { get; }

        public long TournamentEndTimestampMs { get; }

        public long TournamentExpireTimestampMs { get; }

        public WallMessageAssetsModel MessageAssetsModel { get; }

        /// <summary>Expired once the post's time is over, ended once the tournament is, otherwise active.</summary>
        public WallInteractiveItemState State
        {
            get
            {
                var now = DateTime.UtcNow.ToUnixTimeTotalMilliseconds();
                if (TournamentExpireTimestampMs <= now)
                    return WallInteractiveItemState.Expired;
                return TournamentEndTimestampMs <= now ? WallInteractiveItemState.Ended : WallInteractiveItemState.Active;
            }
        }
    }
}
