// A clan as the creation and edit popup fills it in (BRITEVEX.Clans.API.Model.ClanEditableModel, which 123's
// ClansModelBuilder makes empty or from a clan and turns into the ClanDto that POST / PUT public/v2/clans sends).
// ModerateName is the name as content moderation passed it (the name itself until moderation sets it). A clan not yet
// created has an empty id.
using BRITEVEX.Trs.API.Model.Loyalty;

namespace BRITEVEX.Clans.API.Model
{
    public class ClanEditableModel
    {
        private string _moderateName;

        public string Id { get; set; } = string.Empty;

        public string Name { get; set; }

        public string Description { get; set; }

        public string AvatarId { get; set; }

        public ClanType Type { get; set; }

        public LoyaltyStatus MinTierToJoin { get; set; }

        public int MemberCapacity { get; set; }

        public int MemberCount { get; set; }

        public string ModerateName
        {
            get => _moderateName ?? Name;
            set => _moderateName = value;
        }
    }
}
