/*
 * Registers the age consent service, controllers and popups with Autofac. The service's
 * IRequestConveyor constructor parameter receives the named "Unwired" conveyor. The controllers
 * and popups are externally owned, so the container does not dispose them and whoever resolves
 * them must do so.
 */
using Autofac;
using Autofac.Core;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.AgeConsent.Service;
using BRITEVEX.AgeConsent.View;
using BRITEVEX.AgeConsent.Controller;
using ApiCommunication.API.Infra.Conveyor;

namespace BRITEVEX.AgeConsent.Registration
{
    public class AgeConsentModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<AgeConsentService>().As<IAgeConsentService>()
                .WithParameter(ResolvedParameter.ForNamed<IRequestConveyor>("Unwired"));

            builder.RegisterType<AgeConsentDeclinedController>().ExternallyOwned();
            builder.RegisterType<AgeConsentRequiredController>().ExternallyOwned();

            builder.RegisterType<AgeConsentDeclinedPopup>().ExternallyOwned();
            builder.RegisterType<AgeConsentRequiredPopup>().ExternallyOwned();
        }
    }
}
