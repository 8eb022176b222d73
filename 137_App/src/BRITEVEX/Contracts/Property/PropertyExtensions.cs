// Stand-in written from the program's callers: BRITEVEX.Contracts.Property.PropertyExtensions is used here but not held by this program.

namespace BRITEVEX.Contracts.Property
{
    public static partial class PropertyExtensions
    {
        public static void AttachBehavior(this global::BRITEVEX.Machines.UI.Panels.FaceliftMachineBottomPanel self, global::BRITEVEX.Machines.Utils.ISceneBehavior behavior) { }
        public static bool IsExternalGameSuperGameMania(this string self) => default;
        public static global::System.Threading.Tasks.Task<global::System.IDisposable> WaitEx(this global::Nito.AsyncEx.AsyncSemaphore self) => default;
        public static void WithScope(this global::SF.Common.View.UIFactory self, global::Autofac.ILifetimeScope scope) { }
    }
}
