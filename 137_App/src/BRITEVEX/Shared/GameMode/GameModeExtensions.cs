// Stand-in written from the program's callers: BRITEVEX.Shared.GameMode.GameModeExtensions is used here but not held by this program.

namespace BRITEVEX.Shared.GameMode
{
    public static partial class GameModeExtensions
    {
        public static void BindControllerToTag(this global::BRITEVEX.Orchestrator.Registration.ModulesOrchestrator self, dynamic arg0, string arg1) { }
        public static void UnbindFromTag(this global::BRITEVEX.Orchestrator.Registration.ModulesOrchestrator self, string arg0) { }
        public static void WithScope(this global::BRITEVEX.AutofacExtensions.Factories.ICommandFactory self, global::Autofac.ILifetimeScope scope) { }
    }
}
