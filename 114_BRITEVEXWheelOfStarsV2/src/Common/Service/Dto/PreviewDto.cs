namespace BRITEVEX.WheelOfStarsV2.Common.Service.Dto
{
    /// <summary>
    /// Preview reply, turned into the card, wheel and balance models.
    /// </summary>
    public class PreviewDto
    {
        /// <summary>
        /// Current inventory state
        /// </summary> 
        public CardDto[] cards;
        
        /// <summary>
        /// Current wheel state
        /// </summary> 
        public WheelDto[] wheels;
        
        /// <summary>
        /// Last balance, which was used to determine current state
        /// </summary> 
        public BalanceDto[] previousBalance;
        /// <summary>
        /// These flags become GameStateModel.ShowTitle and ShowIntro.
        /// </summary>
        public bool showInitialTitle;
        public bool showIntroTooltip;
        
        public ChooseForMeDto[] chooseForMeCards;
    }
}
