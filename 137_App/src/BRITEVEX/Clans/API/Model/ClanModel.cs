// A clan as the clans service gives it (123's ClansService): its server fields, logo, type, lowest tier that may join,
// the player's join state and its place in a list. Empty (no clan), ClanNotFound and WithError (the server failed or
// sent a clan that does not validate) are not correct.
using BRITEVEX.Clans.API.Model.Dto;
using BRITEVEX.Trs.API.Model.Loyalty;

namespace BRITEVEX.Clans.API.Model
{
    public class ClanModel
    {
        public static readonly ClanModel Empty = new ClanModel(null, ClanLogo.Empty, false);

        public static readonly ClanModel ClanNotFound = new ClanModel(null, ClanLogo.Empty, false);

        public static readonly ClanModel WithError = new ClanModel(null, ClanLogo.Empty, false);

        public ClanModel(string id, ClanLogo logo, bool isCorrect = true)
        {
            Id = id;
            Logo = logo;
            IsCorrect = isCorrect;
        }

        public ClanModel(ClanDto dto, ClanLogo logo, ClanType type, LoyaltyStatus minTierToJoin, JoinClanState joinState, int position)
            : this(dto.clanId, logo)
        {
            Name = dto.name;
            Description = dto.description;
            AvatarId = dto.avatarId;
            Type = type;
            MinTierToJoin = minTierToJoin;
            MemberCapacity = dto.memberCapacity;
            MemberCount = dto.memberCount;
            CreationTsMs = dto.creationTsMs;
            JoinState = joinState;
            Position = position;
        }

        public string Id { get; }

        public string Name { get; }

        public string Description { get; }

        public string AvatarId { get; }

        public ClanLogo Logo { get; }

        public bool IsCorrect { get; }

        public ClanType Type { get; }

        public LoyaltyStatus MinTierToJoin { get; }

        public int MemberCapacity { get; }

        public int MemberCount { get; }

        public bool IsClanFull => MemberCount >= MemberCapacity;

        public long CreationTsMs { get; }

        public JoinClanState JoinState { get; }

        public int Position { get; }

        /// <summary>The name as sent to content moderation.</summary>
        public string ModerateName => Name;
    }
}
