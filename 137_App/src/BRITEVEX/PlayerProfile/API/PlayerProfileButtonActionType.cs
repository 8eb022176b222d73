namespace BRITEVEX.PlayerProfile.API
{
    /// <summary>
    /// The actions of the buttons on the profile's home page, which the home controller carries out.
    /// </summary>
    public enum PlayerProfileButtonActionType
    {
        TotalRewardsSocial,
        EnterPromocode,
        ConnectionFacebook,
        InnerCircleBenefits,
        Support,
        PushNotifications
    }
}
