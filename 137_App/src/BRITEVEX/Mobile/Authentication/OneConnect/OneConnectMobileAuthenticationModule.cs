using Autofac;
using Autofac.Core;
using BRITEVEX.Authentication.OneConnect.Connect;
using BRITEVEX.Authentication.OneConnect.Registration;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.Mobile.Authentication.OneConnect.Connect;
using BRITEVEX.Mobile.Authentication.OneConnect.Registration;

namespace BRITEVEX.Mobile.Authentication.OneConnect
{
    /// <summary>
    /// The OneConnect sign-in's calls to the server, as 071 adds them for Odnoklassniki: the register and connect calls,
    /// sent with the token of the player's last OneConnect sign-in on the device. OneConnectAuthenticationModule (which
    /// 068's adapter composes) registers it.
    /// </summary>
    public class OneConnectMobileAuthenticationModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<OneConnectRegistrationServiceApi>().As<IOneConnectRegistrationServiceApi>()
                .WithParameter(ResolvedParameter.ForNamed<ApiCommunication.API.Infra.Conveyor.IRequestConveyor>("Unwired"));
            builder.RegisterType<OneConnectConnectServiceApi>().As<IOneConnectConnectServiceApi>()
                .WithParameter(ResolvedParameter.ForNamed<ApiCommunication.API.Infra.Conveyor.IRequestConveyor>("Unwired"));
        }
    }
}
