/*
 * Holds a user's pick in a bonus game as a bonus type and an item id. IsEmpty is true only for the
 * shared Empty instance, not for a model that merely has an empty type and item 0.
 */
namespace BRITEVEX.SocialLift.Api.Models.BonusGame
{
    public class SocialBonusUserChoiceModel
    {
        public string BonusType;
        public int ItemId;

        public SocialBonusUserChoiceModel(string bonusType, int itemId)
        {
            BonusType = bonusType;
            ItemId = itemId;
        }
        
        public bool IsEmpty { get { return this == Empty; } }
        public static SocialBonusUserChoiceModel Empty = new SocialBonusUserChoiceModel(string.Empty, 0);

    }
}
