using BRITEVEX.UserBonuses.API.Model.UserBonuses;

namespace BRITEVEX.XHunt.Api.Model
{
    /// <summary>A hunt bonus of the player with the picture and text of what it gives.</summary>
    public class XHuntUserBonusInfo
    {
        public UserBonus Bonus { get; set; }
        public string ImageUrl { get; set; }
        public string SkuText { get; set; }
    }
}
