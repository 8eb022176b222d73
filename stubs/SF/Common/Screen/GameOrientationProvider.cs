// Stand-in for the framework's game orientation provider (SF.Common.Screen.GameOrientationProvider): the game is laid out in
// landscape and the host never turns it, so the orientation stays landscape; Change raises OrientationChanged, as a turn would.
using System;
using Autofac;
using BRITEVEX.AutofacExtensions;

namespace SF.Common.Screen
{
    public class GameOrientationProvider : IGameOrientationProvider
    {
        public event Action<GameOrientation> OrientationChanged;

        public GameOrientation Orientation { get; private set; } = GameOrientation.Landscape;

        public void Change(GameOrientation orientation)
        {
            Orientation = orientation;
            OrientationChanged?.Invoke(orientation);
        }
    }

    /// <summary>Registers the program's one game orientation provider.</summary>
    public class GameOrientationProviderModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<GameOrientationProvider>().AsSelf().As<IGameOrientationProvider>().SingleInstance();
        }
    }
}
