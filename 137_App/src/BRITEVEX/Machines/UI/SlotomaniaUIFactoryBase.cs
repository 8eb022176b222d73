// Written from the program's callers: BRITEVEX.Machines.UI.SlotomaniaUIFactoryBase is used here but not held by this program.
// The program's UI factory base: the framework's UI factory, made with the game, building in the scope it is handed;
// scenes are also built from a path alone (as V3 scenes) and awaited by path and scene version.
using System.Threading;
using System.Threading.Tasks;
using Autofac;
using ContentSystem;
using ContentSystem.Scenes;

namespace BRITEVEX.Machines.UI
{
    public class SlotomaniaUIFactoryBase : global::SF.Common.View.UIFactory
    {
        protected readonly Monosyne.Game Game;

        public SlotomaniaUIFactoryBase(IUiControlSceneMetadataResolver uiControlSceneMetadataResolver, IUIFactoryImplementor uiFactoryImplementor, Monosyne.Game game)
            : base(uiFactoryImplementor, uiControlSceneMetadataResolver)
        {
            Game = game;
        }

        public void WithScope(ILifetimeScope scope)
        {
            Scope = scope;
        }

        public T Create<T>(string path, bool initialize = false) where T : IDisposableOwner => Create<T>(path, SceneVersion.V3, initialize);

        public Task<T> CreateAndInitializeAsync<T>(string path, SceneVersion version, CancellationToken cancellationToken = default(CancellationToken))
            where T : IDisposableOwner
        {
            cancellationToken.ThrowIfCancellationRequested();
            return Task.FromResult(CreateAndInitialize<T>(path, version));
        }
    }
}
