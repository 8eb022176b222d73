/*
 * Mini-game delivery: MiniGameReceived carries client info, TryRestore can be cancelled, and
 * Subscribe runs asynchronously.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.HeroesMiniGames.Model;

namespace BRITEVEX.HeroesMiniGames.Service {
    public interface IHeroesMiniGameService {
        event Action<MiniGameClientInfo> MiniGameReceived;

        Task TryRestore(CancellationToken cancellationToken);

        Task Subscribe();
    }
}
