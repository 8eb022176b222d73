using System.Threading;
using System.Threading.Tasks;
using SF.Common.UI;

namespace BRITEVEX.Profile.Common
{
    /// <summary>Loads the profile's assets; true once they are ready.</summary>
    public interface IProfileAssetsLoader
    {
        Task<bool> LoadAssets(IViewContext viewContext, CancellationToken stopToken);
    }
}
