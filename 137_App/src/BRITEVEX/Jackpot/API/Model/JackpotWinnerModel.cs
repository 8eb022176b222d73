// Written from the program's callers: BRITEVEX.Jackpot.API.Model.JackpotWinnerModel, a jackpot winner as the announcements show it: the
// winner's name and avatar (the social picture's address, or the standalone avatar made on demand), whether it is the player,
// the game and jackpot won, the prize, the kind of jackpot and when it was won.
using System;
using BRITEVEX.Jackpot.API.Dto;
using Monosyne.Sprite;

namespace BRITEVEX.Jackpot.API.Model
{
    public class JackpotWinnerModel
    {
        public JackpotWinnerModel(JackpotWinnerDto dto, string picture, string fullName, string gameName, bool isMe, JackpotKind jackpotKind,
            Func<SpriteFrameSheet> standaloneAvatarFactory)
        {
            Name = fullName;
            AvatarUrl = picture;
            Game = gameName;
            IsMe = isMe;
            Kind = jackpotKind;
            StandaloneAvatarFactory = standaloneAvatarFactory;
            Prize = dto.prize;
            Timestamp = dto.timestamp;
            JackpotName = dto.jackpot_name;
        }

        public string Name { get; }

        public string AvatarUrl { get; }

        public Func<SpriteFrameSheet> StandaloneAvatarFactory { get; }

        public bool IsMe { get; }

        public string Game { get; }

        public string JackpotName { get; }

        public double Prize { get; }

        public JackpotKind Kind { get; }

        /// <summary>When the jackpot was won (the server's time stamp).</summary>
        public long Timestamp { get; }
    }
}
