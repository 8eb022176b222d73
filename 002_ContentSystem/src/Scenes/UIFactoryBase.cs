using ContentSystem.Resources;
using Autofac;
using XLog;

namespace ContentSystem.Scenes
{
	/// <summary>
	/// Creates UI controls from scenes found directly by path or through metadata resolved by type
	/// and optional tag.
	/// </summary>
	public class UIFactoryBase
	{
		private static readonly Logger Log = LogManager.Default.GetLogger(nameof(UIFactoryBase));

		private readonly IUIFactoryImplementor _uiFactoryImplementor;
		private readonly IUiControlSceneMetadataResolver _uiControlSceneMetadataResolver;
		/// <summary>
		/// When set, it replaces the implementor's scope before every Create, and the implementor
		/// keeps it for later calls.
		/// </summary>
		public ILifetimeScope Scope;

		public UIFactoryBase(IUIFactoryImplementor uiFactoryImplementor,
			IUiControlSceneMetadataResolver uiControlSceneMetadataResolver)
		{
			_uiFactoryImplementor = uiFactoryImplementor;
			_uiControlSceneMetadataResolver = uiControlSceneMetadataResolver;
		}

		public bool TryCreateAndInitialize<T>(out T obj, object tag = null)
			where T : IDisposableOwner
		{
			try
			{
				obj = CreateAndInitialize<T>(tag);
				return true;
			}
			catch (ContentException)
			{
				obj = default(T);
				return false;
			}
		}

		public bool TryCreateAndInitializeWithPath<T>(string path, out T obj, SceneVersion version = SceneVersion.V3)
			where T : IDisposableOwner
		{
			try
			{
				obj = Create<T>(path, version, true);
				return true;
			}
			catch (ContentException)
			{
				obj = default(T);
				return false;
			}
		}

		/// <summary>
		/// Creates and initialize given component
		/// </summary>
		public T CreateAndInitialize<T>()
			where T : IDisposableOwner
		{
			return CreateAndInitialize<T>(tag: null);
		}

		public T CreateAndInitialize<T>(object tag)
			where T : IDisposableOwner
		{
			return Create<T>(true, tag);
		}

		/// <summary>
		/// The type and tag decide the scene path and version through the metadata resolver.
		/// </summary>
		public virtual T Create<T>(bool initialize = false, object tag = null)
			where T : IDisposableOwner
		{
			var metadata = _uiControlSceneMetadataResolver.Resolve(typeof(T), tag);
			return Create<T>(metadata.Path, metadata.Version, initialize);
		}

		/// <summary>
		/// Creates and initialize given component
		/// </summary>
		/// <param name="path">Path to the scene</param>
		/// <param name="version">Specifies the version of scene</param>
		public T CreateAndInitialize<T>(string path, SceneVersion version = SceneVersion.V3)
			where T : IDisposableOwner
		{
			return Create<T>(path, version, true);
		}

		/// <summary>
		/// Creates given component
		/// </summary>
		/// <param name="path">Path to the scene</param>
		/// <param name="version">Specifies the version of scene</param>
		/// <param name="initialize">If set to <c>true</c> object will be initialized</param>
		public T Create<T>(string path, SceneVersion version, bool initialize = false)
			where T : IDisposableOwner
		{
			Log.Trace($"Creating {version} scene '{path}'");

			// The implementor is shared state, so one scope set here stays in effect for all its
			// later callers.
			if (Scope != null)
				_uiFactoryImplementor.WithScope(Scope);

			return _uiFactoryImplementor.Create<T>(path, version, initialize);
		}
	}
}
