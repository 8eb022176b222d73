// Stand-in for the in-app API's command contract (BRITEVEX.InApp.API.Interfaces.ISendInAppUserActionRequestCommand),
// implemented by 056: report the player's action on an in-app message.
using System.Threading.Tasks;
using BRITEVEX.InApp.API.Model;

namespace BRITEVEX.InApp.API.Interfaces
{
    public interface ISendInAppUserActionRequestCommand
    {
        Task Execute(long inAppId, long ctaId, MessageAction actionId);
    }
}
