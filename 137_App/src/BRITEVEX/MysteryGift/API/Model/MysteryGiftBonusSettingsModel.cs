namespace BRITEVEX.MysteryGift.API.Model
{
    /// <summary>The mystery bonus settings: the most a bonus can win.</summary>
    public class MysteryGiftBonusSettingsModel
    {
        public MysteryGiftBonusSettingsModel(long maxWinAmount)
        {
            MaxWinAmount = maxWinAmount;
        }

        public long MaxWinAmount { get; }
    }
}
