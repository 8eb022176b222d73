// Stand-in for the social framework's permission re-authorization command (BRITEVEX.Social.Commands): asks the social
// network again for the permissions the player granted once and that have lapsed.
using System.Threading.Tasks;

namespace BRITEVEX.Social.Commands
{
    public interface ITryReauthorizePermissionCommand
    {
        Task Execute();
    }
}
