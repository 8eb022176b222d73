/*
 * Registers the migration feature's services in an Autofac container. Most of them are linked
 * through registrations named by one shared key, so each consumer receives the migration variant
 * of a login, registration or authentication type rather than a default one. Register is the only
 * entry point and runs the helpers in turn. The login chain runs from the client type name
 * provider through the request factory, login API, login service and authentication flows to
 * MigrationLoginService, and the abstract hook supplies the target authentication flow that closes
 * it. The migration command reaches its inner command through a logging decorator.
 */
namespace BRITEVEX.Migration.Bootstrapper
{
    using Autofac;
    using Autofac.Builder;
    using Autofac.Core;

    using BRITEVEX.AutofacExtensions;
    using BRITEVEX.Analytics;
    using BRITEVEX.Authentication.Login;
    using BRITEVEX.Authentication.Login.Api;
    using BRITEVEX.Authentication.Login.Model;
    using BRITEVEX.Authentication.Model;
    using BRITEVEX.Authentication.Registration;
    using BRITEVEX.Migration.API;
    using BRITEVEX.Migration.Base.Command;
    using BRITEVEX.Migration.Base.Controller;
    using BRITEVEX.Migration.Base.Starter;
    using BRITEVEX.Migration.Command;
    using BRITEVEX.Migration.Config;
    using BRITEVEX.Migration.Login;
    using BRITEVEX.Migration.Login.HostResolver;
    using BRITEVEX.Migration.Logging;
    using BRITEVEX.Migration.Migration.Api;
    using BRITEVEX.Migration.Migration.Service;
    using BRITEVEX.Migration.View;
    using BRITEVEX.Orchestrator.Registration;
    using ApiCommunication.API.Infra.Conveyor;
    using BRITEVEX.Authentication.Flow;
    using BRITEVEX.Authentication.Standalone.Flow;
    using BRITEVEX.Authentication.Standalone.Registration;
    using BRITEVEX.Migration.Controller;
    using BRITEVEX.Migration.Presenter;

    /// <summary> Class that used to declare dependencies to Autofac container. </summary>
    public abstract class MigrationModule : IModuleBootstrapper
    {
        /// <summary>
        /// Each Named&lt;T&gt;(Migration) registration can be resolved only by this name, and each
        /// ResolvedParameter.ForNamed&lt;T&gt;(Migration) supplies that instance for the
        /// constructor parameter of type T, so the value must match on both sides.
        /// </summary>
        protected const string Migration = "migration";

        public void Register(ContainerBuilder builder)
        {
            this.RegisterMigrationCommands(builder);

            this.RegisterMigrationLoginTypes(builder);

            builder.RegisterType<MigrationService>().As<IMigrationService>();

            // SourceMigrationApi and LoginServiceApi both take the conveyor registered under the
            // name "Unwired"; TargetMigrationApi has no override, so its dependencies come from
            // default registrations.
            builder.RegisterType<SourceMigrationApi>()
                .WithParameter(ResolvedParameter.ForNamed<IRequestConveyor>("Unwired")).As<ISourceMigrationApi>();
            
            builder.RegisterType<TargetMigrationApi>().As<ITargetMigrationApi>();

            this.RegisterMigrationBonusTypes(builder);

            this.RegisterViews(builder);

            this.RegisterLoggerDecorators(builder);
        }

        /// <summary>
        /// Must register an ITargetAuthenticationFlow under Migration, because
        /// MigrationLoginService asks for exactly that; StandaloneMigrationModule builds it on the
        /// named flow from RegisterAuthenticationFlows.
        /// </summary>
        protected abstract void RegisterMigrationRegistrationTypes(ContainerBuilder builder);

        /// <summary>
        /// An override that does not call the base leaves IMigrationCommand and the named inner
        /// command unregistered, so the decorator in RegisterLoggerDecorators has nothing to wrap.
        /// </summary>
        protected virtual void RegisterMigrationCommands(ContainerBuilder builder)
        {
            builder.RegisterType<MigrationCommand>().As<IMigrationCommand>();

            // Registered only by name, so nothing receives this class directly as
            // IMigrationWithLoginToSourceCommand; the name must equal the key given to
            // RegisterDecorator.
            builder.RegisterType<MigrationWithLoginToSourceCommand>().Named<IMigrationWithLoginToSourceCommand>(nameof(IMigrationWithLoginToSourceCommand));
        }
        
        private void RegisterMigrationLoginService(ContainerBuilder builder)
        {
            // Its unnamed IMigrationLoginService registration is what
            // MigrationWithLoginToSourceCommand receives.
            builder.RegisterType<MigrationLoginService>()
                .WithParameter(ResolvedParameter.ForNamed<ITargetAuthenticationFlow>(Migration))
                .WithParameter(ResolvedParameter.ForNamed<ILoginService>(Migration))
                .As<IMigrationLoginService>();  
        }

        private void RegisterMigrationLoginTypes(ContainerBuilder builder)
        {
            builder.RegisterType<TargetLoginModeProvider>().Named<ITargetLoginModeProvider>(Migration);
            
            builder.RegisterType<MigrationLoginHostResolver>().Named<ILoginHostResolver>(Migration);
            builder.RegisterType<PlatformsClientTypeNameProvider>().Named<IClientTypeNameProvider>(Migration);

            // Passes the migration-named PlatformsClientTypeNameProvider, so the request factory
            // and the standalone registration service share one source of client type names.
            builder.RegisterType<LoginRequestFactory>()
                .WithParameter(ResolvedParameter.ForNamed<IClientTypeNameProvider>(Migration)).Named<ILoginRequestFactory>(Migration);
            
            builder.RegisterType<LoginServiceApi>()
                .WithParameter(ResolvedParameter.ForNamed<IRequestConveyor>("Unwired"))
                .WithParameter(ResolvedParameter.ForNamed<ILoginHostResolver>(Migration))
                .WithParameter(ResolvedParameter.ForNamed<ILoginRequestFactory>(Migration))
                .Named<ILoginServiceApi>(Migration);

            builder.RegisterType<LoginService>()
                .WithParameter(ResolvedParameter.ForNamed<ILoginServiceApi>(Migration))
                .Named<ILoginService>(Migration);
            
            RegisterAuthenticationFlows(builder);
            this.RegisterMigrationRegistrationTypes(builder);
            this.RegisterMigrationLoginService(builder);
        }
        
        private static void RegisterAuthenticationFlows(ContainerBuilder builder)
        {
            builder.RegisterType<AuthenticationThroughRegistrationFlow>()
                .WithParameter(ResolvedParameter.ForNamed<ILoginService>(Migration))
                .Named<IAuthenticationFlow>(Migration);
        }

        private void RegisterMigrationBonusTypes(ContainerBuilder builder)
        {
            builder.RegisterType<MigrationModuleStarter>().As<IFeatureModuleStartable>();
            // ExternallyOwned means the container never disposes these controllers or the views
            // and presenters below; whoever creates them owns their disposal.
            builder.RegisterType<MigrationRootController>().ExternallyOwned();
            builder.RegisterType<MigrationIntroController>().ExternallyOwned();
            builder.RegisterType<CheckMigrationIntroCommand>().As<ICheckMigrationIntroCommand>();
        }

        private void RegisterViews(ContainerBuilder builder)
        {
            builder.RegisterType<MigrationWelcomePopup>().ExternallyOwned();
            builder.RegisterType<MigrationEnjoyPopup>().ExternallyOwned();
            builder.RegisterType<MigrationWelcomePopupPresenter>().ExternallyOwned();
            builder.RegisterType<MigrationEnjoyPopupPresenter>().ExternallyOwned();
        }

        private void RegisterLoggerDecorators(ContainerBuilder builder)
        {
            // With no target key given, the lambda's result becomes the default
            // IMigrationWithLoginToSourceCommand, so MigrationCommand gets a
            // MigrationCommandLoggerDecorator around the instance registered under the interface
            // name.
            builder.RegisterDecorator<IMigrationWithLoginToSourceCommand>(
                (c, inner) =>
                    new MigrationCommandLoggerDecorator(inner, c.Resolve<ISlotomaniaAnalytics>()),
                nameof(IMigrationWithLoginToSourceCommand));
        }
    }
    
    public class StandaloneMigrationModule : MigrationModule
    {
        protected override void RegisterMigrationRegistrationTypes(ContainerBuilder builder)
        {
            builder.RegisterType<MigrationStandaloneRegistrationHostResolver>().Named<IStandaloneRegistrationHostResolver>(Migration);
            
            builder.RegisterType<StandaloneRegistrationService>()
                .WithParameter(ResolvedParameter.ForNamed<IStandaloneRegistrationHostResolver>(Migration))
                .WithParameter(ResolvedParameter.ForNamed<IClientTypeNameProvider>(Migration))
                .Named<IRegistrationService>(Migration);
            
            // Combines the named registration service, the base class's
            // AuthenticationThroughRegistrationFlow and the named login mode provider into the
            // flow that MigrationLoginService requires.
            builder.RegisterType<StandaloneAuthenticationFlow>()
                .WithParameter(ResolvedParameter.ForNamed<IRegistrationService>(Migration))
                .WithParameter(ResolvedParameter.ForNamed<IAuthenticationFlow>(Migration))
                .WithParameter(ResolvedParameter.ForNamed<ITargetLoginModeProvider>(Migration))
                .Named<ITargetAuthenticationFlow>(Migration);
        }
    }
}
