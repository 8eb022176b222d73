namespace BRITEVEX.Authentication.Odnoklassniki.Registration
{
    /// <summary>Where the Odnoklassniki registration service is: the config key of its address.</summary>
    public interface IOdnoklassnikiRegistrationHostResolver
    {
        string Host { get; }
    }
}
