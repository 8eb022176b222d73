// Stand-in for the framework's current-login-mode contract (BRITEVEX.Contracts.Session.ILoginModeProvider): the mode the
// player is signed in with, which is the mode the sign-in last registered (030's LastRegistrationModeProvider).
using Autofac;
using BRITEVEX.Authentication.Model;
using BRITEVEX.AutofacExtensions;

namespace BRITEVEX.Contracts.Session
{
    public interface ILoginModeProvider
    {
        LoginMode Current { get; }
    }

    public class LoginModeProvider : ILoginModeProvider
    {
        private readonly ILastRegistrationModeProvider _lastRegistrationModeProvider;

        public LoginModeProvider(ILastRegistrationModeProvider lastRegistrationModeProvider)
        {
            _lastRegistrationModeProvider = lastRegistrationModeProvider;
        }

        public LoginMode Current => _lastRegistrationModeProvider.LastRegistrationMode;
    }

    public class LoginModeProviderModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<LoginModeProvider>().As<ILoginModeProvider>().SingleInstance();
        }
    }
}
