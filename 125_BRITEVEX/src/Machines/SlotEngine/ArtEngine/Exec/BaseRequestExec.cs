/*
 * Gives request executors a shared helper that checks the outcome of a bonus-start request and an
 * optional mini-game request. It writes a trace line for each cancelled or invalid result and
 * reports whether any of them occurred. The game id and the clicked item number are used only in
 * the log text.
 */
using ArtEngine.Base.ArtEngine.Exec;
using ArtEngine.Base.ArtEngine.Implementation;
using NGC_to_NRE_facad.ApiCommunication.Handlers;
using NGC_to_NRE_facad.Common.Helpers.Core;
using BRITEVEX.GameNRE.API;
using BRITEVEX.GameNRE.Model;
using BRITEVEX.Machines.MAAS.Adapters;
using BRITEVEX.Machines.Networking.Common;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Networking.Services.Requests;

namespace BRITEVEX.Machines.SlotEngine.ArtEngine.Exec
{
    using BRITEVEX.Machines.Logging;

    public class BaseRequestExec : BaseExec
    {
        public BaseRequestExec(ExecInitContext initContext) : base(initContext)
        {
        }

        /// <summary>
        /// Each of the four checks runs on its own, so one call can log up to four lines. A null
        /// result skips its checks, and the mini-game result defaults to null for callers that only
        /// have the bonus request. Returns true if any check matched.
        /// </summary>
        protected bool LogCancelled(int clickItem, MachinesRequestResult<CommonResponse> requestTask,
            int gameId, MachinesRequestResult<SpinMiniGameWinResponse> requestTaskMG = null)
        {
            var result = false;

            // Startbonus
            if (requestTask != null && requestTask.IsCancelled)
            {
                LogTrace($"Choosing BonusGame #{clickItem} in game #{gameId} was cancelled");
                result = true;
            }

            if (requestTask != null && requestTask.IsInvalid)
            {
                LogTrace($"BonusGame has choosen in game #{gameId} successfully");
                result = true;
            }

            // MiniGame
            if (requestTaskMG != null && requestTaskMG.IsCancelled)
            {
                LogTrace($"Choosing MiniGame #{clickItem} in game #{gameId} was cancelled");
                result = true;
            }

            if (requestTaskMG != null && requestTaskMG.IsInvalid)
            {
                LogTrace($"MiniGame has choosen in game #{gameId} successfully");
                result = true;
            }

            return result;
        }
    }
}
