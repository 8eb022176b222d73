// Stand-in written from the program's callers: BRITEVEX.Machines.MiniGames.Infra.Models.MonosyneEngine is used here but not held by this program.

namespace BRITEVEX.Machines.MiniGames.Infra.Models
{
    public partial class MonosyneEngine : global::NewMinigameEngine.Core.IMonosyneEngine
    {
        public MonosyneEngine() { }
        public MonosyneEngine(global::System.Threading.CancellationToken token) { }
    }
}
