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
        private readonly Monosyne.Game _game;

        public Navigator(Monosyne.Game game)
        {
            _game = game;
        }

        /// <summary>The game's root canvas, above every screen.</summary>
        public Monosyne.Scene.V3.ContainerNode Root => ((SlotomaniaGame)_game).RootCanvas;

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
