namespace BRITEVEX.Authentication.Vkontakte.Registration
{
    /// <summary>Where the Vkontakte registration service is: the config key of its address.</summary>
    public interface IVkontakteRegistrationHostResolver
    {
        string Host { get; }
    }
}
