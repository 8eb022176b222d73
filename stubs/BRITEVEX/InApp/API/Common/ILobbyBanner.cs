// Stand-in for the in-app API's lobby banner (BRITEVEX.InApp.API.Common.ILobbyBanner): a banner node the lobby shows
// for an in-app message once the banner has initialised.
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.InApp.API.Model;
using Monosyne.Scene.V3;

namespace BRITEVEX.InApp.API.Common
{
    public interface ILobbyBanner
    {
        AbstractNode Node { get; }
        Task<bool> InitBanner(UserMessageModel message, CancellationToken cancellationToken);
    }
}
