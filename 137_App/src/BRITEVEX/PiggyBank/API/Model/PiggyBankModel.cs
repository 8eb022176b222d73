// The program's own model: one piggy's state as the server told it (125/PiggyBank's PiggyBankModelBuilder fills it).
namespace BRITEVEX.PiggyBank.API.Model
{
    public class PiggyBankModel
    {
        /// <summary>A piggy the server sent nothing for.</summary>
        public static PiggyBankModel Empty => new PiggyBankModel();

        public double Balance { get; set; }

        /// <summary>The coins the player gets on a break (the balance when no promotion is on).</summary>
        public double PromotionBalance { get; set; }

        /// <summary>The promo code bonus in percent.</summary>
        public double PromoCodeMultiplier { get; set; }

        public double Goal { get; set; }

        /// <summary>The cap of the piggy; 0 while no cap applies.</summary>
        public double Capacity { get; set; }

        /// <summary>True once a capped piggy holds its cap.</summary>
        public bool IsFull => Capacity > 0 && Balance >= Capacity;
    }
}
