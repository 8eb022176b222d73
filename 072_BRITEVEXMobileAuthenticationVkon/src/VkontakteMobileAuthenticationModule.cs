/*
 * Extends the shared VKontakte Autofac module with the mobile request factories and the service
 * APIs for registration and connect.
 */
using ApiCommunication.API.Infra.Conveyor;
using Autofac;
using Autofac.Core;
using BRITEVEX.Authentication.Vkontakte;
using BRITEVEX.Authentication.Vkontakte.Connect;
using BRITEVEX.Authentication.Vkontakte.Registration;
using BRITEVEX.Mobile.Authentication.Vkontakte.Connect;
using BRITEVEX.Mobile.Authentication.Vkontakte.Connect.Model;
using BRITEVEX.Mobile.Authentication.Vkontakte.Registration;
using BRITEVEX.Mobile.Authentication.Vkontakte.Registration.Model;

namespace BRITEVEX.Mobile.Authentication.Vkontakte
{
	public class VkontakteMobileAuthenticationModule : VkontakteAuthenticationModule
    {
        public override void Register(ContainerBuilder builder)
        {
            // Runs first so that the registrations below come later; Autofac resolves a service
            // from its last registration, so these override any base registration of the same
            // interfaces.
            base.Register(builder);

            builder
                .RegisterType<VkontakteRegisterRequestFactory>()
                .As<IVkontakteRegisterRequestFactory>();

            builder
                .RegisterType<VkontakteRegistrationServiceApi>()
                .As<IVkontakteRegistrationServiceApi>()
                .WithParameter(ResolvedParameter.ForNamed<IRequestConveyor>("Unwired"));
            
            builder
                .RegisterType<VkontakteConnectRequestFactory>()
                .As<IVkontakteConnectRequestFactory>();

            builder
                .RegisterType<VkontakteConnectServiceApi>()
                .As<IVkontakteConnectServiceApi>()
                .WithParameter(ResolvedParameter.ForNamed<IRequestConveyor>("Unwired"));
        }
    }
}
