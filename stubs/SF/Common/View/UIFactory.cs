// Stand-in for the framework's UI factory (SF.Common.View.UIFactory): the content system's UI factory (controls are
// built in the scope the factory was resolved in) with the task forms the controllers await; a Try form tells whether
// the control's scene is in the content (Key). The engine loads scenes on the game thread, so the tasks are done when
// they are returned.
using System.Threading;
using System.Threading.Tasks;
using Autofac;
using BRITEVEX.AutofacExtensions;
using ContentSystem;
using ContentSystem.Scenes;
using SF.Common.UI;

namespace SF.Common.View
{
    public class UIFactory : UIFactoryBase, IUIFactory, ISlotomaniaUIFactoryBase
    {
        public UIFactory(IUIFactoryImplementor uiFactoryImplementor, IUiControlSceneMetadataResolver uiControlSceneMetadataResolver)
            : base(uiFactoryImplementor, uiControlSceneMetadataResolver)
        {
        }

        /// <summary>As the content system's Create; a view made to be retained by its caller (autoRetainView) is made alike.</summary>
        public T Create<T>(bool initialize = false, object tag = null, bool autoRetainView = false) where T : IDisposableOwner =>
            base.Create<T>(initialize, tag);

        public Task<T> CreateAndInitializeAsync<T>(CancellationToken cancellationToken = default(CancellationToken)) where T : IDisposableOwner
        {
            cancellationToken.ThrowIfCancellationRequested();
            return Task.FromResult(CreateAndInitialize<T>());
        }

        public Task<T> CreateAndInitializeAsync<T>(string path) where T : IDisposableOwner
        {
            return Task.FromResult(CreateAndInitialize<T>(path));
        }

        /// <summary>Key: whether the control was made (its scene is in the content); Value: the control.</summary>
        public Task<System.Collections.Generic.KeyValuePair<bool, T>> TryCreateAndInitializeAsync<T>(object tag = null) where T : IDisposableOwner
        {
            var made = TryCreateAndInitialize<T>(out var control, tag);
            return Task.FromResult(new System.Collections.Generic.KeyValuePair<bool, T>(made, control));
        }

        /// <summary>Key: whether the control was made over the scene at the path (the scene is in the content); Value: the control.</summary>
        public Task<System.Collections.Generic.KeyValuePair<bool, T>> TryCreateAndInitializeWithPathAsync<T>(string path, SceneVersion version,
            CancellationToken cancellationToken = default(CancellationToken)) where T : IDisposableOwner
        {
            var made = TryCreateAndInitializeWithPath<T>(path, out var control, version);
            return Task.FromResult(new System.Collections.Generic.KeyValuePair<bool, T>(made, control));
        }

        public T Create<T, TAttribute>(bool initialize, object tag = null)
            where T : IDisposableOwner where TAttribute : ResourcePathAttribute
        {
            var metadata = ResourceMetadataUtils.GetResourceMetadata<TAttribute>(typeof(T), tag);
            return Create<T>(metadata.Path, metadata.Version, initialize);
        }

        public Task<T> CreateAsync<T>(string path, SceneVersion version, bool initialize, CancellationToken token = default(CancellationToken))
            where T : IDisposableOwner
        {
            if (token.IsCancellationRequested)
                return Task.FromResult(default(T));
            return Task.FromResult(Create<T>(path, version, initialize));
        }

        public Task<T> CreateAsync<T, TAttribute>(params object[] resourcePathBuilderArguments)
            where T : IDisposableOwner where TAttribute : ResourcePathAttribute
        {
            var tag = resourcePathBuilderArguments == null || resourcePathBuilderArguments.Length == 0
                ? null
                : resourcePathBuilderArguments[0];
            var metadata = ResourceMetadataUtils.GetResourceMetadata<TAttribute>(typeof(T), tag);
            return Task.FromResult(Create<T>(metadata.Path, metadata.Version));
        }

        public Task<T> CreateAsync<T, TAttribute>(bool autoNestedPositioning, object args, CancellationToken token = default(CancellationToken))
            where T : IDisposableOwner where TAttribute : ResourcePathAttribute
        {
            if (token.IsCancellationRequested)
                return Task.FromResult(default(T));
            var metadata = ResourceMetadataUtils.GetResourceMetadata<TAttribute>(typeof(T), args);
            return Task.FromResult(Create<T>(metadata.Path, metadata.Version, autoNestedPositioning));
        }

        public Task<T> CreateAsync<T, TAttribute>(bool immediately, object firstArg, CancellationToken cancellationToken, params object[] otherArgs)
            where T : IDisposableOwner where TAttribute : ResourcePathAttribute
        {
            return CreateAsync<T, TAttribute>(immediately, firstArg, cancellationToken);
        }
    }

    public class UIFactoryModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<UIFactory>().AsSelf().As<IUIFactory>();
        }
    }
}
