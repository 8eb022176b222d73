/*
 * Creates machine UI objects from resource paths taken from type attributes. Create reads the path
 * from T's MachinesSceneResourceAttribute by default. For a path with '@', it tries each path the
 * multi-path resolver returns, then the path with '@' removed. It falls back to the base Create
 * with the raw path only when none of them yields an object. CreateWithContentManager builds a
 * node from a named content node's manager and attaches that content node to the result.
 */
using System.Linq;
using Autofac;
using ContentSystem;
using ContentSystem.Scenes;
using Monosyne;
using SF.Common.UI;
using SF.Common.View;
using BRITEVEX.Machines.UI;

namespace BRITEVEX.Machines.Resources
{
    public class MachinesUIFactory : SlotomaniaUIFactoryBase
    {
        private readonly MachinesContentProvider _contentProvider;
        private readonly IMultiPathResolver _multiPathResolver;

        public MachinesUIFactory(
            MachinesContentProvider contentProvider,
            MachinesSceneFactory sceneFactory,
            IUIFactoryImplementor uiFactoryImplementor,
            IUiControlSceneMetadataResolver uiControlSceneMetadataResolver,
            IMultiPathResolver multiPathResolver,
            Game game,
            ILifetimeScope scope
        ) : base(uiControlSceneMetadataResolver, uiFactoryImplementor, game)
        {
            uiFactoryImplementor.WithSceneFactory(sceneFactory);
            _contentProvider = contentProvider;
            _multiPathResolver = multiPathResolver;
            WithScope(scope);
        }

        public override T Create<T>(bool initialize = false, object tag = null)
        {
            return Create<T, MachinesSceneResourceAttribute>(initialize, tag);
        }

        public T Create<T, TAttr>(bool initialize = false, object tag = null) where T : IDisposableOwner where TAttr : ResourcePathAttribute
        {
            var resourcePath = ResourceMetadataUtils.GetResourceMetadata<TAttr>(typeof(T), tag).Path;

            // A null result here means either the path had no '@' or no candidate path produced an
            // object.
            var result = HandleByMultiPathResolver<T>(resourcePath);

            if (result == null)
            {
                // The initialize flag reaches only this fallback, not the multi-path attempts.
                return Create<T>(resourcePath, initialize: initialize);
            }

            return result;
        }

        public T CreateWithContentManager<T>(string contentManagerKey, System.Func<Monosyne.Content.IHierarchicContentManager, T> factory) where T : Monosyne.Scene.V3.AbstractNode
        {
            var contentNode = _contentProvider.Get(contentManagerKey);
            var result = factory(contentNode.ContentManager);
            // The content node is attached to the result with AddOwnership after the factory
            // returns.
            result.AddOwnership(contentNode);
            return result;
        }

        private T HandleByMultiPathResolver<T>(string resourcePath) where T : IDisposableOwner
        {
            if (resourcePath.IndexOf("@", System.StringComparison.Ordinal) != -1)
            {
                var list = _multiPathResolver.Resolve(resourcePath).ToList();
                
                // The plain path is tried last, so "Popups/A/scene@.object" is tried as
                // "Popups/A/scene.object" after every resolved variant.
                list.Add(resourcePath.Replace("@", string.Empty));
                
                T result;
                foreach (var path in list)
                {
                    // The first candidate that yields a non-null object wins, and the later paths
                    // are not tried.
                    TryCreateAndInitializeWithPath(path, out result);
                    if (result != null)
                    {
                        return result;
                    }
                }
            }

            return default(T);
        }
    }
}
