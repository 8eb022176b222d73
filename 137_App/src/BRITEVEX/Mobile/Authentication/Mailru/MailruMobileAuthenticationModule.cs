using Autofac;
using Autofac.Core;
using BRITEVEX.Authentication.Mailru;
using BRITEVEX.Authentication.Mailru.Connect;
using BRITEVEX.Authentication.Mailru.Registration;
using BRITEVEX.Mobile.Authentication.Mailru.Connect;
using BRITEVEX.Mobile.Authentication.Mailru.Registration;

namespace BRITEVEX.Mobile.Authentication.Mailru
{
    /// <summary>
    /// The shared Mail.ru module with the calls to the server added, as 071 adds them for Odnoklassniki: the register
    /// and connect calls, sent with the sign-in 078 keeps (IMailruAuthenticationMobileDataProvider).
    /// </summary>
    public class MailruMobileAuthenticationModule : MailruAuthenticationModule
    {
        public override void Register(ContainerBuilder builder)
        {
            base.Register(builder);

            builder.RegisterType<MailruRegistrationServiceApi>().As<IMailruRegistrationServiceApi>()
                .WithParameter(ResolvedParameter.ForNamed<ApiCommunication.API.Infra.Conveyor.IRequestConveyor>("Unwired"));
            builder.RegisterType<MailruConnectServiceApi>().As<IMailruConnectServiceApi>()
                .WithParameter(ResolvedParameter.ForNamed<ApiCommunication.API.Infra.Conveyor.IRequestConveyor>("Unwired"));
        }
    }
}
