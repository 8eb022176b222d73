// Stand-in for the framework's screen settings (SF.Common.Screen.ScreenSettings): the screen the game is drawn for,
// from the engine's game view. The game is laid out in landscape, so its resolution height (the assets' resolution
// folder) is the view's shorter side.
using System;
using Autofac;
using BRITEVEX.AutofacExtensions;
using Monosyne;

namespace SF.Common.Screen
{
    public class ScreenSettings : IScreenSettings
    {
        private readonly Game _game;

        public ScreenSettings(Game game)
        {
            _game = game;
        }

        public int ResolutionHeight
        {
            get
            {
                var mode = _game.GameView.CurrentDisplayMode;
                return Math.Min(mode.Width, mode.Height);
            }
        }

        /// <summary>The landscape screen as a rectangle from the top left corner, in pixels.</summary>
        public Rectangle LandscapeCoordinateSystem => new Rectangle(0, 0, LandscapeSize.Width, LandscapeSize.Height);

        /// <summary>The view's aspect ratio in landscape: its longer side over its shorter one.</summary>
        public AspectRatio ScreenRatio
        {
            get
            {
                var size = LandscapeSize;
                return new AspectRatio((float)size.Width / size.Height);
            }
        }

        /// <summary>As ScreenRatio.</summary>
        public AspectRatio AspectRatio => ScreenRatio;

        /// <summary>The view's size in landscape, in pixels: the longer side across, the shorter one down.</summary>
        public Size LandscapeSize
        {
            get
            {
                var mode = _game.GameView.CurrentDisplayMode;
                return new Size(Math.Max(mode.Width, mode.Height), Math.Min(mode.Width, mode.Height));
            }
        }
    }

    /// <summary>A screen's width over its height.</summary>
    public class AspectRatio
    {
        public AspectRatio(float ratio)
        {
            Ratio = ratio;
        }

        public float Ratio { get; }

        /// <summary>The screen's kind: up to about 4:3, 16:10, 16:9, or longer (21:9 and the like).</summary>
        public AspectType Type =>
            Ratio <= 0 ? AspectType.Unknown :
            Ratio < 1.47f ? AspectType._4_3 :
            Ratio < 1.69f ? AspectType._16x10 :
            Ratio < 1.9f ? AspectType.LowLongScreen16x9 :
            AspectType.LongScreen21x9;

        /// <summary>A 5:3 screen.</summary>
        public static readonly AspectRatio Aspect5X3 = new AspectRatio(5f / 3f);

        /// <summary>A 4:3 screen.</summary>
        public static readonly AspectRatio Aspect4X3 = new AspectRatio(4f / 3f);

        /// <summary>An 18:9 screen.</summary>
        public static readonly AspectRatio Aspect18X9 = new AspectRatio(18f / 9f);

        /// <summary>A 3:2 screen.</summary>
        public static readonly AspectRatio Aspect3X2 = new AspectRatio(3f / 2f);
    }

    /// <summary>Registers the program's one screen settings.</summary>
    public class ScreenSettingsModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<ScreenSettings>().AsSelf().As<IScreenSettings>().SingleInstance();
        }
    }
}
