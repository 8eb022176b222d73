/*
 * Supplies one read-only host string, RegistrationHost, for registration.
 */
namespace BRITEVEX.Authentication.Standalone.Registration 
{
    public interface IStandaloneRegistrationHostResolver 
    {
        string RegistrationHost { get; }
    }
}
