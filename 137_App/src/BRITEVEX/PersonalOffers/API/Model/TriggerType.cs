namespace BRITEVEX.PersonalOffers.API.Model
{
    /// <summary>
    /// What made the client ask the personal offers service for an offer; its number is the trigger id the server
    /// and the "quick-buy.personal" push use. The three timed triggers (time in a payment page, in the piggy bank's
    /// payment page, from entering a machine: 43, 45, 46, as the quick-buy settings name them) are also started under
    /// the names of what they time (PaymentPageOpenEnd, PaymentPagesOpenedEnd, MachineEntrance).
    /// </summary>
    public enum TriggerType
    {
        ApplicationStartedEvent = 1,
        LackOfCoins = 2,
        PurchaseFailed = 3,
        TimedPackage = 4,
        OnLosingStreakEvent = 10,
        OnFirstSessionInactiveEvent = 11,
        OnDailyLimitStarted_3HoursEvent = 12,
        OnDailyLimitStarted_12HoursEvent = 13,
        OnDailyLimitStarted_24HoursEvent = 14,
        BetLimitOpenedEvent = 15,
        HelpOpenedInSlot = 16,
        AnimationRenderingEvent = 17,
        MachineBannerClickedEvent = 18,
        SlotSettingsOpenedEvent = 19,
        TimeInPaymentPage = 43,
        PaymentPageOpenEnd = TimeInPaymentPage,
        TimeInPiggyPaymentPage = 45,
        PaymentPagesOpenedEnd = TimeInPiggyPaymentPage,
        TimeFromEnterMachine = 46,
        MachineEntrance = TimeFromEnterMachine,
    }
}
