// Stand-in for the framework's UI factory contract (SF.Common.View.IUIFactory): makes a UI control over its scene (the
// scene its resource attribute names, for a tag or for the arguments of a path pattern), initialized or not, at
// once or as a task.
using System.Threading;
using System.Threading.Tasks;
using ContentSystem.Scenes;
using SF.Common.UI;

namespace SF.Common.View
{
    public interface IUIFactory
    {
        T Create<T>(bool initialize = false, object tag = null) where T : IDisposableOwner;

        /// <summary>The control over the scene its resource attribute of that kind names for the tag (a skin's index).</summary>
        T Create<T, TAttribute>(bool initialize, object tag = null) where T : IDisposableOwner where TAttribute : ResourcePathAttribute;

        T CreateAndInitialize<T>() where T : IDisposableOwner;

        /// <summary>As CreateAndInitialize, for a caller that holds a token (the control is made even once it is cancelled).</summary>
        T CreateAndInitialize<T>(CancellationToken token) where T : IDisposableOwner => CreateAndInitialize<T>();

        /// <summary>As CreateAndInitialize, the control placed in its parent's layout when autoNestedPositioning is set (all
        /// stand-in controls are built alike; 125/Dashes' rewards scroll items).</summary>
        T CreateAndInitialize<T>(bool autoNestedPositioning) where T : IDisposableOwner => CreateAndInitialize<T>();

        Task<T> CreateAndInitializeAsync<T>(CancellationToken cancellationToken = default(CancellationToken)) where T : IDisposableOwner;

        Task<T> CreateAndInitializeAsync<T>(string path) where T : IDisposableOwner;

        /// <summary>The control over the scene at the path, initialized when initialize is set; none (null) once the token is cancelled.</summary>
        Task<T> CreateAsync<T>(string path, SceneVersion version, bool initialize, CancellationToken token = default(CancellationToken))
            where T : IDisposableOwner;

        Task<T> CreateAsync<T, TAttribute>(params object[] resourcePathBuilderArguments)
            where T : IDisposableOwner where TAttribute : ResourcePathAttribute;

        /// <summary>The control over the scene its attribute names for the argument (args), initialized when
        /// autoNestedPositioning is set; none (null) once the token is cancelled.</summary>
        Task<T> CreateAsync<T, TAttribute>(bool autoNestedPositioning, object args, CancellationToken token = default(CancellationToken))
            where T : IDisposableOwner where TAttribute : ResourcePathAttribute;

        /// <summary>The same, the control initialized when immediately is set, for the first argument.</summary>
        Task<T> CreateAsync<T, TAttribute>(bool immediately, object firstArg, CancellationToken cancellationToken, params object[] otherArgs)
            where T : IDisposableOwner where TAttribute : ResourcePathAttribute;

        /// <summary>The control over the scene its attribute names for the version (125/Stories' characters), initialized;
        /// none (null) once the token is cancelled.</summary>
        Task<T> CreateAsync<T, TAttribute>(object version, CancellationToken token)
            where T : IDisposableOwner where TAttribute : ResourcePathAttribute =>
            CreateAsync<T, TAttribute>(true, version, token);
        /// <summary>Key: whether the control was made over the scene at the path; Value: the control.</summary>
        Task<System.Collections.Generic.KeyValuePair<bool, T>> TryCreateAndInitializeWithPathAsync<T>(string path, SceneVersion version,
            CancellationToken cancellationToken = default(CancellationToken)) where T : IDisposableOwner;

        /// <summary>As CreateAsync over the scene of the type's attribute (123's set completion popups).</summary>
        Task<T> CreateWithAttrAsync<T, TAttribute>(bool autoNestedPositioning, object args, CancellationToken token = default(CancellationToken))
            where T : IDisposableOwner where TAttribute : ResourcePathAttribute =>
            CreateAsync<T, TAttribute>(autoNestedPositioning, args, token);
    }
}
