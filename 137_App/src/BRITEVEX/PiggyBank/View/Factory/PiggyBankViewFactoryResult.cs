namespace BRITEVEX.PiggyBank.View.Factory
{
    /// <summary>The buy-and-break popup and the animation that breaks its piggy.</summary>
    public class PiggyBankViewFactoryResult
    {
        public IBuyBreakPiggyBankPopup PopupView { get; set; }

        public Utils.IPigBreakAnimator BreakAnimator { get; set; }
    }
}
