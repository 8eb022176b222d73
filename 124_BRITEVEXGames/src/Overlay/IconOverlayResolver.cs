/*
 * Picks, from a set of icon overlays, those whose needed scene components are all registered, and
 * initializes each one it picks. Overlays that are missing a component, or that raise an app
 * exception while initializing, are logged and left out. The remaining overlays are returned in
 * their original order.
 */
namespace BRITEVEX.Games.Overlay
{
    using System.Collections.Generic;
    using API.Overlay;
    using Core;
    using Monosyne.Scene.V3;
    using XLog;

    public class IconOverlayResolver<T> where T : IIconOverlay
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(IconOverlayResolver<T>));

        private readonly IEnumerable<T> _iconOverlays;

        protected IconOverlayResolver(IEnumerable<T> iconOverlays)
        {
            _iconOverlays = iconOverlays;
        }

        /// <summary>
        /// The overlays are enumerated again on each call, and Initialize runs again for every
        /// overlay that qualifies.
        /// </summary>
        public T[] GetValidOverlays(Dictionary<string, ContainerNode> registeredComponents)
        {
            var validOverlays = new List<T>();

            foreach (var iconOverlay in _iconOverlays)
            {
                try
                {
                    var neededComponentNames = iconOverlay.GetNeededComponentNames();
                    var neededComponents = new Dictionary<string, ContainerNode>();

                    foreach (var componentName in neededComponentNames)
                    {
                        if (registeredComponents.ContainsKey(componentName))
                        {
                            neededComponents.Add(componentName, registeredComponents[componentName]);
                        }
                        else
                        {
                            // A single missing name fails the whole overlay. The catch below skips
                            // it before Initialize is ever called.
                            throw new AppException($"Registred components don't contain needed element {componentName} for icon overlay element {iconOverlay.GetType()}");
                        }
                    }

                    // Initialize receives only the components the overlay asked for. A component
                    // name listed twice makes Add throw ArgumentException, which this catch does
                    // not handle.
                    iconOverlay.Initialize(neededComponents);
                    validOverlays.Add(iconOverlay);
                }
                catch (AppException exc)
                {
                    Log.Error("Icon overlay initialization failed", exc);
                }
            }

            return validOverlays.ToArray();
        }
    }
}
