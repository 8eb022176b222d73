// Written from the program's callers: BRITEVEX.Machines.Games.Utils (the games' utilities, imported by 444, 500 and 502) is not held by this
// program; machine 444 reaches AsMachinesRequestResult through it (its "using Utils" inside the games' namespace names this one). The same
// conversion as BRITEVEX.Machines.Utils.TaskExtensions, which it hands on to.
using System.Threading.Tasks;
using BRITEVEX.Machines.Networking.Common;

namespace BRITEVEX.Machines.Games.Utils
{
    public static class GamesTaskExtensions
    {
        public static Task<MachinesRequestResult<T>> AsMachinesRequestResult<T>(this Task<T> task) =>
            BRITEVEX.Machines.Utils.TaskExtensions.AsMachinesRequestResult(task);
    }
}
