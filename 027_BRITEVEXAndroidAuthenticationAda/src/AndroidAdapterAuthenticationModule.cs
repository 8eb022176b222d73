/*
 * Autofac module that adds Android wiring to the base adapter authentication registrations. It
 * binds the Android device info provider to its interface and adds the standalone, Facebook, Apple
 * Sign-In and OneConnect modules. All of this happens in the single Register override.
 */
using Autofac;
using BRITEVEX.Android.Authentication.Adapter.Standalone.Model;
using BRITEVEX.Android.Authentication.Standalone;
using BRITEVEX.Android.Authentication.Standalone.Registration.Model;
using BRITEVEX.Authentication.Adapter;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.Mobile.Authentication.Adapter.Facebook;
using BRITEVEX.Mobile.Authentication.Adapter.OneConnect;
using BRITEVEX.Mobile.Authentication.Adapter.AppleSignIn;
using BRITEVEX.Mobile.Authentication.Adapter.Standalone;
using BRITEVEX.Mobile.Authentication.Facebook;
using BRITEVEX.Mobile.Authentication.AppleSignIn;

namespace BRITEVEX.Android.Authentication.Adapter
{
    public class AndroidAdapterAuthenticationModule : AdapterAuthenticationModule
    {
        public override void Register(ContainerBuilder builder)
        {
            // The base registrations run first. Where a later registration here targets the same
            // service, Autofac makes that later one the default.
            base.Register(builder);

            // No lifetime is given, so Autofac's default of a new instance per dependency applies.
            builder
                .RegisterType<AndroidDeviceInfoProvider>()
                .As<IAndroidDeviceInfoProvider>();

            builder.RegisterModule(new StandaloneAndroidAuthenticationModule());
            builder.RegisterModule(new StandaloneAdapterAuthenticationModule());
            builder.RegisterModule(new FacebookMobileAuthenticationModule());
            builder.RegisterModule(new FacebookMobileAdapterAuthenticationModule());
            builder.RegisterModule(new AppleSignInMobileAuthenticationModule());
            builder.RegisterModule(new AppleSignInMobileAdapterAuthenticationModule());
            builder.RegisterModule(new OneConnectMobileAdapterAuthenticationModule());
        }
    }
}
