// Stand-in written from the program's callers: BRITEVEX.Contracts.Slots.SlotsExtensions is used here but not held by this program.

namespace BRITEVEX.Contracts.Slots
{
    public static partial class SlotsExtensions
    {
        public static bool IsSupported(this global::BRITEVEX.Machines.Bind.IPririTix self, int gameId) => default;
        public static void RemoveAndAdd(this global::SF.Common.Controllers.Infra.ControllerBase self, global::SF.Common.Controllers.Infra.ControllerBase controller, dynamic bonusGame) { }
        public static void ResetDeltaSilent(this global::BRITEVEX.Contracts.Balance.IBalance self) { }
        public static global::System.Threading.Tasks.Task StartAsync(this global::BRITEVEX.Machine.SSFF.SlotCompositeController self) => default;
        public static global::System.Threading.Tasks.Task StopAsync(this global::BRITEVEX.Machine.SSFF.SlotCompositeController self) => default;
        public static void WaitForResult(this global::SF.Common.Controllers.Infra.ControllerBase self, dynamic preloaderResult1, global::System.Func<global::BRITEVEX.Machine.SSFF.SlotCompositeController.ResultBase, global::System.Threading.Tasks.Task> redirect) { }
    }
}
