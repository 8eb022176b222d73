/*
 * Data the slot preloader strategy hands back once a machine has loaded: the start response,
 * environment and config, the ids, a pending contest-info task and the elapsed loading time.
 */
using ReelsEngine.BaseGame.Config;
using SF.Common.Networking;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.Infra;
using BRITEVEX.Tournamania.API.Contest.Dto;
using System;
using System.Threading.Tasks;

namespace BRITEVEX.Machines.Controllers.PreloaderResults
{
    public class SlotPreloaderResult
    {
        public StartGameResponseEx Response;
        public GameEnvironment GameEnvironment;
        public IGameConfig GameConfig;
        public int GameId;
        public int ResourceId;
        public long ContestId;
        public Task<ContestInfoResponse> ContestInfoTask;
        public TimeSpan LoadingTime;
    }
}
