/*
 * Wires the authentication module into an Autofac container: login request, response and API
 * services, a chain of authentication flows, the connect flow, and the token and login-mode
 * stores. Each flow is registered under a name and receives the flow it wraps through a named
 * parameter, so resolving the outermost flow builds the whole chain. LoginSettings and the stores
 * live once per lifetime scope, so the stores that take LoginSettings share one instance of it
 * within a scope.
 */
using Autofac;
using Autofac.Core;

using global::ApiCommunication.API.Infra.Conveyor;
using global::BRITEVEX.AutofacExtensions;
using global::BRITEVEX.Authentication.Connect.Flow;
using global::BRITEVEX.Authentication.Flow;
using global::BRITEVEX.Authentication.Login;
using global::BRITEVEX.Authentication.Login.Api;
using global::BRITEVEX.Authentication.Login.Model;
using global::BRITEVEX.Authentication.Model;
using global::BRITEVEX.Contracts.Session;

namespace BRITEVEX.Authentication
{
  public class AuthenticationModule : IModuleBootstrapper
  {
    /// <summary>
    /// Name of the outermost flow; resolving IAuthenticationFlow by this name yields
    /// SaveSessionAuthenticationFlow wrapping the rest of the chain.
    /// </summary>
    public const string AuthFlowServiceName = "auth-flow";
    /// <summary>
    /// LoginServiceApi asks for the IRequestConveyor registered under this name, so the container
    /// needs a conveyor registered with it or LoginServiceApi cannot be resolved.
    /// </summary>
    public const string UnwiredRequestConveyor = "Unwired";

    /// <summary>
    /// These names are used only to link each flow to the one it wraps.
    /// </summary>
    private const string RefreshAuthFlow = "refresh-auth";
    private const string InvalidateRefreshFlowOnChangedLoginTargetAuthFlow = "invalidate-refresh-on-changed-target-auth";
    private const string CommonAuthFlow = "standalone-auth";
    private const string AnalyticsAuthFlow = "analytics-auth-flow";

    public virtual void Register(ContainerBuilder builder)
    {
      RegisterLoginServices(builder);
      RegisterAuthenticationFlows(builder);
      RegisterConnectFlows(builder);
      // One instance per scope serves both interfaces, so the mode written through the storage is
      // the one the provider reads.
      builder.RegisterType<LastRegistrationModeStorage>().As<ILastRegistrationModeStorage>().As<ILastRegistrationModeProvider>().InstancePerLifetimeScope();
      builder.RegisterType<RefreshTokenStorage>().As<IRefreshTokenStorage>().InstancePerLifetimeScope();
      builder.RegisterType<SessionTokenStorage>().As<ISessionTokenStorage>().As<ISessionTokenProvider>().InstancePerLifetimeScope();
      builder.RegisterType<TargetLoginModeProvider>().As<ITargetLoginModeProvider>().InstancePerLifetimeScope();
      builder.RegisterType<ClientTypeNameProvider>().As<IClientTypeNameProvider>();
    }

    private static void RegisterLoginServices(ContainerBuilder builder)
    {
      builder.RegisterType<LoginRequestFactory>().As<ILoginRequestFactory>();
      // Registered as its concrete type only, so consumers must depend on RefreshRequestFactory
      // itself.
      builder.RegisterType<RefreshRequestFactory>();
      builder.RegisterType<LoginResponseProcessor>().As<ILoginResponseProcessor>();
      builder.RegisterType<RefreshResponseProcessor>().As<IRefreshResponseProcessor>();
      builder.RegisterType<MeResponseProcessor>().As<IMeResponseProcessor>();
      builder.RegisterType<LoginHostResolver>().As<ILoginHostResolver>();
      builder.RegisterType<LoginServiceApi>()
             .As<ILoginServiceApi>()
             .WithParameter(ResolvedParameter.ForNamed<IRequestConveyor>(UnwiredRequestConveyor));
      // Shared per scope because the token and mode stores all read and write through the same
      // settings object.
      builder.RegisterType<LoginSettings>().InstancePerLifetimeScope();
      builder.RegisterType<LoginService>().As<ILoginService>();
    }

    private static void RegisterAuthenticationFlows(ContainerBuilder builder)
    {
      // Innermost flow. It is also exposed as the unnamed IAuthenticationFlow, but
      // SaveSessionAuthenticationFlow is registered that way later and Autofac returns the last
      // registration for a plain resolve, so this one shows up there only when all implementations
      // are enumerated.
      builder.RegisterType<AuthenticationThroughRegistrationFlow>().Named<IAuthenticationFlow>(CommonAuthFlow).As<IAuthenticationFlow>();
      // Chain from outside in: SaveSession,
      // InvalidateRefreshFlowForChangedTargetLoginDuringAuthentication, Analytics, Refresh, then
      // the registration-based flow; changing a named parameter changes which flow wraps which.
      builder.RegisterType<RefreshAuthenticationFlow>().Named<IAuthenticationFlow>(RefreshAuthFlow)
             .WithParameter(ResolvedParameter.ForNamed<IAuthenticationFlow>(CommonAuthFlow));
      builder.RegisterType<AnalyticsAuthenticationFlow>().Named<IAuthenticationFlow>(AnalyticsAuthFlow)
             .WithParameter(ResolvedParameter.ForNamed<IAuthenticationFlow>(RefreshAuthFlow));
      builder.RegisterType<InvalidateRefreshFlowForChangedTargetLoginDuringAuthenticationFlow>().Named<IAuthenticationFlow>(InvalidateRefreshFlowOnChangedLoginTargetAuthFlow)
             .WithParameter(ResolvedParameter.ForNamed<IAuthenticationFlow>(AnalyticsAuthFlow));
      builder.RegisterType<SaveSessionAuthenticationFlow>().Named<IAuthenticationFlow>(AuthFlowServiceName)
             .WithParameter(ResolvedParameter.ForNamed<IAuthenticationFlow>(InvalidateRefreshFlowOnChangedLoginTargetAuthFlow)).As<IAuthenticationFlow>();
    }

    private static void RegisterConnectFlows(ContainerBuilder builder)
    {
      builder.RegisterType<ConnectFlow>().As<IConnectFlow>();
    }
  }
}
