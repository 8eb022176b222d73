namespace BRITEVEX.MysteryGift.API.Model
{
    /// <summary>An option of a played mystery bonus: its base amount, place, whether it is the joker, and its multiplier.</summary>
    public class MysteryGiftBonusOptionModel
    {
        public MysteryGiftBonusOptionModel(double baseAmount, int index, bool joker, float multiplier)
        {
            BaseAmount = baseAmount;
            Index = index;
            Joker = joker;
            Multiplier = multiplier;
        }

        public double BaseAmount { get; }

        public int Index { get; }

        public bool Joker { get; }

        public float Multiplier { get; }
    }
}
