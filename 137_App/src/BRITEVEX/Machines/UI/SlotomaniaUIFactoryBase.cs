// The machines' UI factory base (BRITEVEX.Machines.UI.SlotomaniaUIFactoryBase), written from its callers: the framework's
// UI factory (controls built from scenes found by path or by the type's resource attribute) over the engine's game, with
// the path-and-version forms the machines call and the scope the controls are built in.
using System.Threading;
using System.Threading.Tasks;
using Autofac;
using ContentSystem;
using ContentSystem.Scenes;
using Monosyne;
using SF.Common.View;

namespace BRITEVEX.Machines.UI
{
    public class SlotomaniaUIFactoryBase : UIFactory
    {
        protected readonly Game Game;

        public SlotomaniaUIFactoryBase(IUiControlSceneMetadataResolver uiControlSceneMetadataResolver, IUIFactoryImplementor uiFactoryImplementor, Game game)
            : base(uiFactoryImplementor, uiControlSceneMetadataResolver)
        {
            Game = game;
        }

        /// <summary>Controls made from now on are built in this scope.</summary>
        public void WithScope(ILifetimeScope scope)
        {
            Scope = scope;
        }

        public T Create<T>(string path, bool initialize = false) where T : IDisposableOwner
        {
            return Create<T>(path, SceneVersion.V3, initialize);
        }

        public Task<T> CreateAndInitializeAsync<T>(string path, SceneVersion version, CancellationToken token = default(CancellationToken))
            where T : IDisposableOwner
        {
            if (token.IsCancellationRequested)
                return Task.FromResult(default(T));
            return Task.FromResult(CreateAndInitialize<T>(path, version));
        }
    }
}
