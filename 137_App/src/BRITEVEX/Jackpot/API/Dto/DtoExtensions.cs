// Stand-in written from the program's callers: BRITEVEX.Jackpot.API.Dto.DtoExtensions is used here but not held by this program.

namespace BRITEVEX.Jackpot.API.Dto
{
    public static partial class DtoExtensions
    {
        public static bool TryGetSimpleEventData(this global::Core.Controllers.Infra.Events.IEvent self, string bonusGameJackpotWin, out dynamic jackpotWin) { jackpotWin = default; return default; }
    }
}
