namespace BRITEVEX.Authentication.Adapter
{
    /// <summary>
    /// The shared sign-in registrations that a platform's composition of the authentication modules builds on
    /// (027's AndroidAdapterAuthenticationModule): the login service, the sign-in chain, the connect flow and the
    /// token storages of 030's AuthenticationModule. The platform module adds its device ids and its networks'
    /// modules after them.
    /// </summary>
    public abstract class AdapterAuthenticationModule : AuthenticationModule
    {
    }
}
