// Stand-in for the in-app API's lobby banner providers (BRITEVEX.InApp.API.Common.ILobbyBannerProvider): a feature
// that builds the lobby banner of the in-app messages it can show.
using System.Threading.Tasks;
using BRITEVEX.InApp.API.Model;

namespace BRITEVEX.InApp.API.Common
{
    public interface ILobbyBannerProvider
    {
        Task<bool> CanProvideBanner(UserMessageModel message);
        Task<ILobbyBanner> CreateBanner(UserMessageModel message);
    }
}
