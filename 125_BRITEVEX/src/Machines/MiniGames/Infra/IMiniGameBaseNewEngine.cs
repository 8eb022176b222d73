/*
 * Awaitable lifecycle hooks for a minigame, with start and restore each paired with a preload
 * hook, plus the read-only IsShare flag.
 */
using System;
using System.Threading.Tasks;
using BRITEVEX.Utils;

namespace BRITEVEX.Machines.MiniGames.Infra
{
    public interface IMiniGameBaseNewEngine : IDisposable
    {
        bool IsShare { get; }
        Task OnStart();
        Task OnRestore();
        Task OnStartPreload();
        Task OnRestorePreload();
    }
}
