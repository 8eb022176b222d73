using Autofac;
using BRITEVEX.AutofacExtensions;

namespace BRITEVEX.Arena
{
    /// <summary>
    /// The app's screens that the start-up flow switches between; so far the splash screen, which the login shows while
    /// it signs in silently and hides once the login screen is up.
    /// </summary>
    public class Navigator
    {
        public ApplicationSplashScreenController ApplicationSplashScreenController { get; } = new ApplicationSplashScreenController();
    }

    /// <summary>
    /// The splash screen: up from the app's start until a screen (the login screen) takes its place.
    /// </summary>
    public class ApplicationSplashScreenController
    {
        public bool IsSplashScreenShown { get; private set; } = true;

        public void ShowSplashScreen()
        {
            IsSplashScreenShown = true;
        }

        public void HideSplashScreen()
        {
            IsSplashScreenShown = false;
        }
    }

    public class NavigatorModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<Navigator>().AsSelf().SingleInstance();
        }
    }
}
