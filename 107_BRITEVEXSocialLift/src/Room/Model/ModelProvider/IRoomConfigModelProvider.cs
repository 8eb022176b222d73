/*
 * Supplies a RoomModel asynchronously for an integer machine id.
 */
using System.Threading.Tasks;

namespace BRITEVEX.SocialLift.Room.Model.ModelProvider
{
    public interface IRoomConfigModelProvider
    {
        Task<RoomModel> GetModel(int machineId);
    }
}
