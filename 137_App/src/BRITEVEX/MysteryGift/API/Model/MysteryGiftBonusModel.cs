namespace BRITEVEX.MysteryGift.API.Model
{
    /// <summary>A mystery gift bonus waiting for the player, by the token it is played with.</summary>
    public class MysteryGiftBonusModel
    {
        public MysteryGiftBonusModel(string token)
        {
            Token = token;
        }

        public string Token { get; }
    }
}
