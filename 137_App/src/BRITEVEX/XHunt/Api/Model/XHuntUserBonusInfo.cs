using BRITEVEX.UserBonuses.API.Model.UserBonuses;

namespace BRITEVEX.XHunt.Api.Model
{
    /// <summary>A hunt bonus of the player with the picture and text of what it gives.</summary>
    public class XHuntUserBonusInfo
    {
        public XHuntUserBonusInfo()
        {
        }

        public XHuntUserBonusInfo(UserBonus bonus, string imageUrl, string skuText)
        {
            Bonus = bonus;
            ImageUrl = imageUrl;
            SkuText = skuText;
        }

        public UserBonus Bonus { get; set; }
        public string ImageUrl { get; set; }
        public string SkuText { get; set; }
    }
}
