// Stand-in for the framework's purchase result (BRITEVEX.Payments.API.Model.Result.BuyResultBase): what a bought
// payment page option gave, as the page's result popups read it.
namespace BRITEVEX.Payments.API.Model.Result
{
    public abstract class BuyResultBase
    {
        public bool IsSuccess { get; set; }

        public string TransactionId { get; set; }

        public int PaymentOptionId { get; set; }

        /// <summary>The promo mode of the card bought (PromoModes.NoPromo: none).</summary>
        public int CardTypeId { get; set; }

        public double Cost { get; set; }

        public long SrPoints { get; set; }

        public double ClubPoints { get; set; }

        public double SlotoBucks { get; set; }

        public int HintsOffer { get; set; }

        public long ExtraPicks { get; set; }

        public long DoorsExtraTickets { get; set; }
        public int AdditionalGiftCards { get; set; }
    }
}
