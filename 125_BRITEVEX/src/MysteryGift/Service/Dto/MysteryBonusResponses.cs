/*
 * Response data objects for the mystery bonus service: a play result holding the bonus id, options
 * and win type, the per-option amount data, and the settings.
 */
namespace BRITEVEX.MysteryGift.Service.Dto
{
    public class PlayMysteryBonusResponseDto
    {
        public string bonusId;
        public MysteryBonusOptionDto[] options;
        public string winType;
    }

    public class MysteryBonusOptionDto
    {
        public double baseAmount;
        public int index;
        public bool joker;
        public float multiplier;
    }

    public class MysteryGiftBonusSettingsDto
    {
        public long maxWinAmount;
    }
}
