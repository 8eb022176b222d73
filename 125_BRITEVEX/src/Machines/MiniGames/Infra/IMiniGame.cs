/*
 * A disposable minigame with a settable game id, started by Start and reporting its outcome
 * through the Result task.
 */
using System;
using System.Threading.Tasks;
using BRITEVEX.Utils;

namespace BRITEVEX.Machines.MiniGames.Infra
{
    public interface IMiniGame : IDisposable
    {
        int GameId { get; set; } 
        Task<MiniGameResult> Result { get; }
        void Start();
    }
}
