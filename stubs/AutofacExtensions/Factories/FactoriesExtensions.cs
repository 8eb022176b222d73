// Stand-in written from the program's callers: AutofacExtensions.Factories.FactoriesExtensions is used here but not held by this program.

namespace AutofacExtensions.Factories
{
    public static partial class FactoriesExtensions
    {
        public static void ProccessMultiEngine(this global::BRITEVEX.Machines.Games.Game477.Slot.RubyVsPearlStateMachineComponent self, global::BRITEVEX.Machines.Networking.Model.SpinResponseEx currentResponse, dynamic mode3X5) { }
    }
}
