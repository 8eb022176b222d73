namespace BRITEVEX.Machines.CoinsPerDollar
{
    /// <summary>
    /// Where coins per dollar was shown
    /// </summary>
    public enum CoinsPerDollarType
    {
        /// <summary>
        /// Payment page
        /// </summary>
        PaymentPage,

        /// <summary>
        /// Personal offer
        /// </summary>
        PersonalOffer,

        /// <summary>
        /// Piggy bank
        /// </summary>
        PiggyBank,
    }
}
