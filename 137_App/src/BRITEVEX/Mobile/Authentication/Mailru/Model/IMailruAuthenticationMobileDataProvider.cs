namespace BRITEVEX.Mobile.Authentication.Mailru.Model
{
    /// <summary>
    /// The Mail.ru sign-in the device holds (the last access token and the player's Mail.ru id, vid), which the
    /// Mail.ru sign-in's server calls send; 078's MailruCachingStorage keeps it.
    /// </summary>
    public interface IMailruAuthenticationMobileDataProvider
    {
        string AccessToken { get; }

        string Vid { get; }
    }
}
