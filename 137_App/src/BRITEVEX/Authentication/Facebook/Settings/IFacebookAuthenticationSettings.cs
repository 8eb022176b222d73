namespace BRITEVEX.Authentication.Facebook.Settings
{
    /// <summary>
    /// The Facebook sign-in's settings: the application configuration the register and connect calls name, how
    /// often a social login is retried, and whether the login is a limited one (an OpenID token, not an access
    /// token).
    /// </summary>
    public interface IFacebookAuthenticationSettings
    {
        string ApplicationConfiguration { get; }

        int RetriesAmount { get; }

        bool IsLimited { get; set; }
    }
}
