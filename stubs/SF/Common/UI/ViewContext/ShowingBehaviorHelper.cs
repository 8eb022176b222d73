// Stand-in for the framework's showing behaviour helper (SF.Common.UI.ViewContext.ShowingBehaviorHelper): sets up the
// fade or the scale of a showing behaviour (also as an extension of the behaviour) and gives the behaviour back.
using System;

namespace SF.Common.UI.ViewContext
{
    public static class ShowingBehaviorHelper
    {
        public static GenericShowingBehavior<T> ConfigureFade<T>(this GenericShowingBehavior<T> behavior, Action<FadeSettings> configure)
        {
            var settings = behavior.Fade ?? new FadeSettings();
            configure(settings);
            behavior.Fade = settings;
            return behavior;
        }

        public static GenericShowingBehavior<T> ConfigureScale<T>(this GenericShowingBehavior<T> behavior, Action<ScaleSettings> configure)
        {
            var settings = behavior.Scale ?? new ScaleSettings();
            configure(settings);
            behavior.Scale = settings;
            return behavior;
        }
    }
}
