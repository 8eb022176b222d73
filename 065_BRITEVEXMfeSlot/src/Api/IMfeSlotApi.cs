/*
 * Declares the two server calls the slot feature needs: posting a status tied to a socket
 * message's guid, and fetching one machine's resources.
 */
using BRITEVEX.Games.API.Model;
using BRITEVEX.MfeSlot.API;
using BRITEVEX.MfeSlot.API.Models;
using BRITEVEX.MfeSlot.Dto;
using System.Threading.Tasks;

namespace BRITEVEX.MfeSlot.Api
{
    public interface IMfeSlotApi
    {
        Task<MfeStatusDtoModel> SendMfeStatus(MfeSlotSocketDto data, MfeSlotStatus status);

        Task<MachineDto> GetMfeSlotResource(int machineId);
    }
}
