/*
 * Extends the shared Odnoklassniki authentication module with mobile registrations in Autofac. It
 * runs the base registration first, then maps each mobile request factory and service API to its
 * interface. Both service APIs receive the IRequestConveyor registered under the name "Unwired"
 * instead of the default conveyor, while their other constructor arguments resolve normally.
 */
using Autofac;
using Autofac.Core;
using BRITEVEX.Authentication.Odnoklassniki;
using BRITEVEX.Authentication.Odnoklassniki.Connect;
using BRITEVEX.Authentication.Odnoklassniki.Registration;
using BRITEVEX.Mobile.Authentication.Odnoklassniki.Connect;
using BRITEVEX.Mobile.Authentication.Odnoklassniki.Connect.Model;
using BRITEVEX.Mobile.Authentication.Odnoklassniki.Registration;
using BRITEVEX.Mobile.Authentication.Odnoklassniki.Registration.Model;

namespace BRITEVEX.Mobile.Authentication.Odnoklassniki
{
    public class OdnoklassnikiMobileAuthenticationModule : OdnoklassnikiAuthenticationModule
    {
        public override void Register(ContainerBuilder builder)
        {
            // Base registrations run first because Autofac lets the last registration of an
            // interface win, so any base mapping of the same interfaces would be overridden by the
            // ones below.
            base.Register(builder);

            builder.RegisterType<OdnoklassnikiRegisterRequestFactory>().As<IOdnoklassnikiRegisterRequestFactory>();
            builder.RegisterType<OdnoklassnikiRegistrationServiceApi>().As<IOdnoklassnikiRegistrationServiceApi>()
                .WithParameter(ResolvedParameter.ForNamed<ApiCommunication.API.Infra.Conveyor.IRequestConveyor>("Unwired"));

            builder.RegisterType<OdnoklassnikiConnectRequestFactory>().As<IOdnoklassnikiConnectRequestFactory>();
            builder.RegisterType<OdnoklassnikiConnectServiceApi>().As<IOdnoklassnikiConnectServiceApi>()
                .WithParameter(ResolvedParameter.ForNamed<ApiCommunication.API.Infra.Conveyor.IRequestConveyor>("Unwired"));
        }
    }
}
