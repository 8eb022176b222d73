// Tells other features of a wall post they follow (a challenge's state, a member's status, the mascot's XP).
using System.Threading.Tasks;
using BRITEVEX.Wall.API.Models;

namespace BRITEVEX.Wall.API
{
    public interface IWallMessageNotifyProcessor
    {
        bool CanProcess(IWallMessageModel messageModel);

        Task Process(IWallMessageModel messageModel, string wallId);
    }
}
