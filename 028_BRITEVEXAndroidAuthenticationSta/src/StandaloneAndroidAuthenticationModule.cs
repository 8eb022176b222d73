/*
 * Adds the Android request factory and the Android service implementations to the shared
 * standalone authentication registrations.
 */
using Autofac;
using Autofac.Core;
using BRITEVEX.Android.Authentication.Standalone.Connect;
using BRITEVEX.Android.Authentication.Standalone.Registration;
using BRITEVEX.Android.Authentication.Standalone.Registration.Model;
using BRITEVEX.Authentication.Standalone;
using BRITEVEX.Authentication.Standalone.Connect;
using BRITEVEX.Authentication.Standalone.Registration;

namespace BRITEVEX.Android.Authentication.Standalone
{
  public class StandaloneAndroidAuthenticationModule : StandaloneAuthenticationModule
  {
    public override void Register(ContainerBuilder builder)
    {
      // The base runs first, so under Autofac's rule that the last registration wins, these
      // Android types become the defaults for the two service interfaces.
      base.Register(builder);
      builder.RegisterType<AndroidRegisterRequestFactory>();
      // The constructor's IRequestConveyor comes from the registration named "Unwired", while its
      // other parameters resolve as usual.
      builder.RegisterType<StandaloneAndroidRegistrationServiceApi>()
        .As<IStandaloneRegistrationServiceApi>()
        .WithParameter(ResolvedParameter.ForNamed<ApiCommunication.API.Infra.Conveyor.IRequestConveyor>("Unwired"));
      
      builder.RegisterType<StandaloneAndroidConnectServiceApi>()
        .As<IStandaloneConnectServiceApi>()
        .WithParameter(ResolvedParameter.ForNamed<ApiCommunication.API.Infra.Conveyor.IRequestConveyor>("Unwired"));
    }
  }
}
