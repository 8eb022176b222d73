// Stand-in written from the program's callers: BRITEVEX.Contracts.Property.PropertyExtensions is used here but not held by this program.

namespace BRITEVEX.Contracts.Property
{
    public static partial class PropertyExtensions
    {
        /// <summary>The behaviour attaches itself to the bottom panel (its owner takes it in ownership).</summary>
        public static void AttachBehavior(this global::BRITEVEX.Machines.UI.Panels.FaceliftMachineBottomPanel self, global::BRITEVEX.Machines.Utils.ISceneBehavior behavior) => behavior.AttachTo(self);
        /// <summary>The bottom panel takes every scene behaviour.</summary>
        public static bool IsBehaviorSupported<TSceneBehavior>(this global::BRITEVEX.Machines.UI.Panels.FaceliftMachineBottomPanel self)
            where TSceneBehavior : global::BRITEVEX.Machines.Utils.ISceneBehavior => true;
        public static bool IsExternalGameSuperGameMania(this string self) => default;
        /// <summary>Takes the semaphore; disposing the answer releases it.</summary>
        public static async global::System.Threading.Tasks.Task<global::System.IDisposable> WaitEx(this global::Nito.AsyncEx.AsyncSemaphore self)
        {
            await self.WaitAsync();
            return global::System.Reactive.Disposables.Disposable.Create(() => self.Release());
        }
        public static void WithScope(this global::SF.Common.View.UIFactory self, global::Autofac.ILifetimeScope scope) { }
    }
}
