/*
 * Declares the service layer over the API; it returns model types rather than DTOs, and its
 * machine update also takes a games repository.
 */
using BRITEVEX.Games.API.Games;
using BRITEVEX.Games.API.Model;
using BRITEVEX.MfeSlot.API;
using BRITEVEX.MfeSlot.API.Models;
using BRITEVEX.MfeSlot.Dto;
using System.Threading.Tasks;

namespace BRITEVEX.MfeSlot.Service
{
    public interface IMfeSlotService
    {
        Task<MfeStatusModel> SendMfeStatus(MfeSlotSocketDto data, MfeSlotStatus status);

        Task<MachineModel> UpdateMfeMachines(int machineId, IGamesRepository gamesRepository);

        Task<MachineModel> GetMfeMachine(int machineId);
    }
}
