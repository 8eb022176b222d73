/*
 * Holds a bonus game's type and its untyped data. IsEmpty is true only for the shared Empty
 * instance, because it compares references.
 */
namespace BRITEVEX.SocialLift.Api.Models.BonusGame
{
    public class SocialBonusPlayModel
    {
        public string Type;
        public object Data;

        public SocialBonusPlayModel(string type, object data)
        {
            Type = type;
            Data = data;
        }
        public bool IsEmpty { get { return this == Empty; } }
        public static SocialBonusPlayModel Empty = new SocialBonusPlayModel(string.Empty, new object());
    }
}
