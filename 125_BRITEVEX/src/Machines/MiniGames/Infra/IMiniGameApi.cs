/*
 * Network calls a minigame makes: starting a bonus game, sending a bonus action and sending a
 * scatter action. Each result is wrapped in a MachinesRequestResult whose State separates a
 * completed call from a cancelled or invalid one.
 */
using System.Threading.Tasks;
using BRITEVEX.Machines.Networking.Common;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.GameNRE.Model;

namespace BRITEVEX.Machines.MiniGames.Infra
{
    public interface IMiniGameApi
    {
        Task<MachinesRequestResult<CommonResponse>> StartBonusGameRequest(int userChoise);
        Task<MachinesRequestResult<CommonResponse>> BonusActionRequest(int userChoice, string addInfo);

        Task<MachinesRequestResult<SpinMiniGameWinResponse>> ScatterActionRequest(int userChoice);
    }
}
